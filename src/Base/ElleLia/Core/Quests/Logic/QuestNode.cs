/*
 * Base asset for a quest step that subclasses complete. Initialize stores the player container,
 * which Enable and Disable then pass to the subclass hooks, and save and load go straight to
 * abstract handlers. Initialize must run before Enable or Disable, otherwise those hooks receive
 * null.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.Save.Logic;
using UnityEngine;

namespace ElleLia.Core.Quests.Logic
{
    public abstract class QuestNode : ScriptableObject, ISavableObjectManager
    {
        private IObjectContainer _playerContainer;

        /// <summary>
        /// Asked from the subclass again on each read.
        /// </summary>
        public string SaveRegisterID => SaveRegisterGuid();
        public bool CanSaveObject => true;

        public event Action<QuestNode> OnUpdate;
        public event Action<QuestNode> OnProcess;

        public void Initialize(IObjectContainer p_playerContainer)
        {
            _playerContainer = p_playerContainer;
            OnInitialize(p_playerContainer);
        }

        public void Enable() => OnEnabled(_playerContainer);

        public void Disable() => OnDisabled(_playerContainer);

        public void Reset() => ResetData();

        public void Save(ISaveRegisterController p_register) => OnSave(p_register);

        public void Load(ILoadRegisterController p_register)
        {
            OnLoad(p_register);
            // OnUpdate is raised after loading so listeners refresh from the restored state.
            PublishOnUpdate();
        }

        /// <summary>
        /// Subclasses raise these; the base itself raises OnUpdate only after Load.
        /// </summary>
        protected void PublishOnUpdate() => OnUpdate?.Invoke(this);

        protected void PublishOnProcess() => OnProcess?.Invoke(this);

        public abstract string GetObjectiveText();
        protected abstract void OnInitialize(IObjectContainer p_playerContainer);
        protected abstract void OnEnabled(IObjectContainer p_playerContainer);
        protected abstract void OnDisabled(IObjectContainer p_playerContainer);
        protected abstract void ResetData();
        protected abstract string SaveRegisterGuid();
        protected abstract void OnSave(ISaveRegisterController p_register);
        protected abstract void OnLoad(ILoadRegisterController p_register);
    }
}
