/*
 * Asset-menu scheme whose only job is to build an InventoryUIController from the base data passed
 * by reference.
 */
using ElleLia.Core.UI.Logic;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Presentation
{
    [CreateAssetMenu(menuName = "UI/Gameplay/Items/Inventory/Inventory UI Scheme")]
    public class InventoryUIControllerSchemeSO : PanelControllerSchemeSO
    {
        public override PanelController CreatePanelController(ref PanelControllerBaseData p_baseData)
        {
            return new InventoryUIController(ref p_baseData);
        }
    }
}
