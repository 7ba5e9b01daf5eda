/*
 * In-memory register that implements both the save and load sides. Values are stored per key and
 * scope, and child registers are nested SaveRegister instances under fresh Guids. Callbacks
 * subscribed for a child are queued until RunPendingCallbacks, which runs this register's queue
 * and then each child's.
 */
using System;
using System.Collections.Generic;
using ElleLia.Core.Save.Data;

namespace ElleLia.Core.Save.Logic
{
    public class SaveRegister : ISaveRegisterController, ILoadRegisterController
    {
        /// <summary>
        /// The same key inside item scope and outside it are separate entries.
        /// </summary>
        private readonly Dictionary<(uint, bool), object> _values = new Dictionary<(uint, bool), object>();
        private readonly Dictionary<Guid, SaveRegister> _runtimeRegisters = new Dictionary<Guid, SaveRegister>();
        private readonly List<Action> _pendingCallbacks = new List<Action>();

        public void SetValue<T>(uint p_key, T p_value, bool p_itemScope = false)
        {
            _values[(p_key, p_itemScope)] = p_value;
        }

        public T GetValue<T>(uint p_key, bool p_itemScope = false)
        {
            // A missing entry throws KeyNotFoundException; a boxed value must be read as its exact
            // type, so an int stored and read as float throws InvalidCastException.
            return (T)_values[(p_key, p_itemScope)];
        }

        public void RemoveAllRuntimeElements()
        {
            _runtimeRegisters.Clear();
        }

        public Guid CreateRuntimeRegister(RegisterDefinitionSO p_definition)
        {
            return CreateRuntimeRegister(p_definition.Guid);
        }

        public Guid CreateRuntimeRegister(string p_definitionGuid)
        {
            // Every call makes a new empty child under a new random Guid.
            Guid runtimeGuid = Guid.NewGuid();
            _runtimeRegisters[runtimeGuid] = new SaveRegister();
            return runtimeGuid;
        }

        public void SubscribeRuntimeRegisterSaveCallback(Guid p_runtimeGuid, Action<ISaveRegisterController> p_callback)
        {
            // The child is looked up only when the callback runs, so its Guid must still be
            // present then.
            _pendingCallbacks.Add(() => p_callback(_runtimeRegisters[p_runtimeGuid]));
        }

        public void SubscribeRuntimeRegisterLoadCallback(Guid p_runtimeGuid, Action<ILoadRegisterController> p_callback)
        {
            _pendingCallbacks.Add(() => p_callback(_runtimeRegisters[p_runtimeGuid]));
        }

        public void RunPendingCallbacks()
        {
            // The queue is copied and cleared first, so callbacks queued while these run wait for
            // the next call; children run afterwards, so work queued on them here still runs in
            // this pass.
            Action[] callbacks = _pendingCallbacks.ToArray();
            _pendingCallbacks.Clear();
            foreach (Action callback in callbacks)
                callback();
            foreach (SaveRegister runtimeRegister in _runtimeRegisters.Values)
                runtimeRegister.RunPendingCallbacks();
        }
    }
}
