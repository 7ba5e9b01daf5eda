/*
 * State of the equipment UI controller. It has readonly references assigned only at construction,
 * two mutable references to the inventory UI controller and shortcuts subpanel, and a publicly
 * settable selected slot.
 */
using System.Collections.Generic;
using ElleLia.Core.Input.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Presentation;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Presentation
{
	public partial class EquipmentUIController
	{
		private readonly EquipmentSceneManager _sceneEqManager;
		private readonly IInputSceneManager _inputSceneManager;
		private readonly InventoryUIControllerSchemeSO _inventoryUIScheme;
		private readonly EquipmentUISFXCollection _sfxCollection;
		private readonly Camera _currentCamera;
		private readonly EquipmentPlayerManager _playerEqManager;
		private readonly List<EquipmentUiSlotController> _slotControllers;
		private InventoryUIController _inventoryUIController;
		private EqPanelShortcutsController _eqShortcutsSubpanel;

		public EquipmentUiSlotController SelectedSlot { get; set; }
	}
}
