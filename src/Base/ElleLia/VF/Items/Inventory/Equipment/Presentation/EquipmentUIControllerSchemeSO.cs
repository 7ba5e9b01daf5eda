/*
 * A Unity asset that builds an EquipmentUIController. It passes along the base data, an inventory
 * controller scheme and a small set of Wwise sound events, all chosen in the inspector.
 */
using System;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Items.Inventory.Presentation;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Presentation
{
    [CreateAssetMenu(
        menuName = "UI/Gameplay/Items/Inventory/Equipment/Equipment UI Scheme")]
    public class EquipmentUIControllerSchemeSO : PanelControllerSchemeSO
    {
        [SerializeField]
        private InventoryUIControllerSchemeSO _inventoryControllerScheme;

        [SerializeField]
        private EquipmentUISFXCollection _sfxCollection;

        public override PanelController CreatePanelController(
            ref PanelControllerBaseData p_baseData
        )
        {
            return new EquipmentUIController(
                ref p_baseData,
                _inventoryControllerScheme,
                _sfxCollection
            );
        }
    }

    /// <summary>
    /// Serializable so that the two Wwise events can be set inline on the scheme asset. This class
    /// only carries them to the controller.
    /// </summary>
    [Serializable]
    public class EquipmentUISFXCollection
    {
        public AK.Wwise.Event SlotButtonSFX;

        public AK.Wwise.Event DragEndButtonSFX;
    }
}
