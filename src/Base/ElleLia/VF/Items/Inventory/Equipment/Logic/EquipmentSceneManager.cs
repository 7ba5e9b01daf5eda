/*
 * Scene-level manager that exposes the equipment config supplied by the installer. It also relays
 * player-preview on and off requests to subscribers of OnSwitchPlayerPreviewActivity.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using System;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    public class EquipmentSceneManager : LogicManager<ISceneContainer>, IEquipmentSceneManager
    {
        public EquipmentSceneConfigSO Config { get; }
        public event Action<bool> OnSwitchPlayerPreviewActivity;

        public EquipmentSceneManager(ISceneContainer p_container, EquipmentSceneConfigSO p_config) : base(p_container)
        {
            this.Config = p_config;
        }

        /// <summary>
        /// Internal, so only this assembly can toggle the preview. When nothing is subscribed, the
        /// call does nothing.
        /// </summary>
        internal void SwitchPlayerPreview(bool p_mode)
        {
            OnSwitchPlayerPreviewActivity?.Invoke(p_mode);
        }

    }
}
