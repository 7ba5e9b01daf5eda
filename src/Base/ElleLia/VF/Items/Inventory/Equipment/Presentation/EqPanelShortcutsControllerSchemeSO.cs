/*
 * A Unity asset that builds an EqPanelShortcutsController when asked for its panel controller. It
 * combines the base data with the inventory and equipment controller schemes set in the inspector.
 */
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Items.Inventory.Presentation;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Presentation
{
    [CreateAssetMenu(
        menuName = "UI/Gameplay/Items/Inventory/Equipment/Eq Shortcuts Controller")]
    public class EqPanelShortcutsControllerSchemeSO : PanelControllerSchemeSO
    {
        [SerializeField]
        private InventoryUIControllerSchemeSO _inventoryControllerScheme;

        [SerializeField]
        private EquipmentUIControllerSchemeSO _eqControllerScheme;

        /// <summary>
        /// The base data is passed on by reference. Both schemes are handed over as they are and
        /// are null if left unassigned in the asset.
        /// </summary>
        public override PanelController CreatePanelController(
            ref PanelControllerBaseData p_baseData
        )
        {
            return new EqPanelShortcutsController(
                ref p_baseData,
                _inventoryControllerScheme,
                _eqControllerScheme
            );
        }
    }
}
