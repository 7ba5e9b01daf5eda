/*
 * Write side of a save register: typed values keyed by number and scope, child registers created
 * at runtime and identified by Guid, and deferred callbacks that receive a child register.
 */
using System;
using ElleLia.Core.Save.Data;

namespace ElleLia.Core.Save.Logic
{
    public interface ISaveRegisterController
    {
        void SetValue<T>(uint p_key, T p_value, bool p_itemScope = false);
        void RemoveAllRuntimeElements();
        Guid CreateRuntimeRegister(RegisterDefinitionSO p_definition);
        Guid CreateRuntimeRegister(string p_definitionGuid);
        void SubscribeRuntimeRegisterSaveCallback(Guid p_runtimeGuid, Action<ISaveRegisterController> p_callback);
    }
}
