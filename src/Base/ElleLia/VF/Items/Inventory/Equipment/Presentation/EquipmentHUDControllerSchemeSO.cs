/*
 * A Unity asset that builds an EquipmentHUDController. It passes along the shortcuts-bar visible
 * time and the hand slot definition configured in the inspector.
 */
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Presentation
{
    [CreateAssetMenu(
        menuName = "UI/Gameplay/Items/Inventory/Equipment/EQ HUD Controller Scheme")]
    public class EquipmentHUDControllerSchemeSO : PanelControllerSchemeSO
    {
        /// <summary>
        /// This serialized float has no initializer, so it stays 0 unless it is set on the asset.
        /// It is passed to the controller unchanged.
        /// </summary>
        [SerializeField]
        private float _shortcutsBarVisibleTime;

        [SerializeField]
        private EquipmentSlotDefinitionSO _handSlotDefinition;

        public override PanelController CreatePanelController(ref PanelControllerBaseData p_baseData)
        {
            return new EquipmentHUDController(ref p_baseData,
                _shortcutsBarVisibleTime,
                _handSlotDefinition
            );
        }
    }
}
