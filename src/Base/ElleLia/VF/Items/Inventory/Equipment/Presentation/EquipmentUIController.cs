/*
 * Connects the equipment panel to the inventory panel. The constructor builds one slot controller
 * for each matched player equipment slot and hooks up its click, select, deselect and drop events.
 * OnStart resolves the inventory panel and the shortcuts subpanel, and activation uses both, so
 * OnStart must run first. While the panel is active, clicking an inventory slot or dropping onto
 * an equipment slot equips the item, and clicking an equipment slot unequips it. Each of these
 * actions then refreshes inventory stack visibility. Activation and deactivation add and remove
 * the inventory click handlers and show or hide the player preview and the shortcuts subpanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Input.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Presentation;
using ElleLia.VF.Items.Presentation;

using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Presentation
{
	public partial class EquipmentUIController : PanelController
	{
		public EquipmentUIController(ref PanelControllerBaseData p_baseData, InventoryUIControllerSchemeSO p_invScheme, EquipmentUISFXCollection p_sfxCollection) : base(ref p_baseData)
		{
			_sceneEqManager = SceneContainer.GetElement<EquipmentSceneManager>();
			_inputSceneManager = SceneContainer.GetElement<IInputSceneManager>();
			_inventoryUIScheme = p_invScheme;
			_sfxCollection = p_sfxCollection;
			_currentCamera = Camera.main;
			_playerEqManager = SceneContainer.Project.Player.GetElement<EquipmentPlayerManager>();
			_slotControllers = new List<EquipmentUiSlotController>();
			
			InitializeSlotControllers();
		}
		
		private void InitializeSlotControllers()
		{
			// The slot UI refs are searched under the second panel element. Each player slot is
			// matched to the first ref whose Slot equals its definition.
			var uiRefs = PanelReferences.PanelElements[1].Transform.GetComponentsInChildren<EquipmentUiSlotRef>();
			EquipmentSlot[] eqSlots = _playerEqManager.Slots;
			foreach (EquipmentSlot slot in eqSlots)
			{
				EquipmentUiSlotRef uiRef = uiRefs.FirstOrDefault(x => x.Slot == slot.Definition);
				
				// A player slot with no matching ref is logged and skipped, so _slotControllers
				// can hold fewer entries than the player has slots.
				if (uiRef == null)
				{
					Debug.LogError("Failed to find ui slot for " + slot.Definition.name + " slot!");
					continue;
				}

				EquipmentUiSlotController slotController = new EquipmentUiSlotController(uiRef, slot, _inputSceneManager.UiInputLayout);
				slotController.OnLeftClick += EqSlotClickHandler;
				slotController.OnSelect += EqSlotSelectionHandler;
				slotController.OnDeselect += EqSlotDeselectionHandler;
				slotController.OnDropItem += OnDropHandler;
				
				_slotControllers.Add(slotController);
			}
		}

		public override void OnStart()
		{
			IUiSceneManager panelManager = SceneContainer.GetElement<IUiSceneManager>();
			_inventoryUIController = panelManager.GetPanel<InventoryUIController>(_inventoryUIScheme.PanelName);
			_eqShortcutsSubpanel = (EqPanelShortcutsController)SubPanels[ "EQ_Shortcuts (SubPanel)"];
			
		}

		public override void PreActivationLogic()
		{
			// Covers inventory slots created while the panel is open. SetSlots then hooks up the
			// slots that already exist.
			_inventoryUIController.OnSlotAdded += SetupInventorySlot;
			_sceneEqManager.SwitchPlayerPreview(true);
			_eqShortcutsSubpanel.ShowHidePanel(true);
			SetSlots(); 
		}

		public override void DeactivationLogic()
		{
			_inventoryUIController.OnSlotAdded -= SetupInventorySlot;
			_sceneEqManager.SwitchPlayerPreview(false);
			_eqShortcutsSubpanel.ShowHidePanel(false);
			// Only slots still in the lookup are unhooked when the panel deactivates.
			foreach (ItemSlot slot in _inventoryUIController.SlotsLookup.Values)
				slot.OnLeftClick -= InventorySlotClickHandler;
			
			foreach (EquipmentUiSlotController ctrl in _slotControllers)
			{
				ctrl.ResetSelection();
			}
		}

		private void SetSlots()
		{
			foreach (KeyValuePair<Guid, ItemSlot> pair in _inventoryUIController.SlotsLookup)
			{
				SetupInventorySlot(pair.Value);
			}
		}
        
        private void SetupInventorySlot(ItemSlot p_slot)
        {
            // SetupInventorySlot runs for every slot on each activation and again through
            // OnSlotAdded. Removing the handler before adding it keeps it attached at most once
            // per slot.
            p_slot.OnLeftClick -= InventorySlotClickHandler;
            p_slot.OnLeftClick += InventorySlotClickHandler;
        }
        
        private void EqSlotClickHandler(EquipmentUiSlotController p_slotController)
        {
            // The item is read before the unequip call, so the inventory check below uses the item
            // that was in this slot.
            Item slotItem = p_slotController.Slot.ItemStack.Item;
            _sfxCollection.SlotButtonSFX?.Post(_currentCamera.gameObject);

            if (p_slotController.Slot.ItemCategory.CanPlayDeselectAnimation)
            {
                _playerEqManager.UnEquipWithAnimation(p_slotController.Slot.ItemStack);
            }
            else
            {
                _playerEqManager.UnEquip(p_slotController.Slot);
            }

            // Visibility is refreshed only for this item's GUID, and only when the inventory holds
            // it.
            if (_playerEqManager.Inventory.HasItem(slotItem))
            {
                _inventoryUIController.UpdateStackVisibility(slotItem.GUID);
            }
        }

		private void EqSlotSelectionHandler(EquipmentUiSlotController p_slotController)
		{
			SelectedSlot = p_slotController;
			// An empty slot becomes selected but leaves the item info unchanged.
			if (SelectedSlot.Slot.ItemStack != null)
			{
				_inventoryUIController.SetItemInfo(SelectedSlot.Slot.ItemStack);
			}
		}

		private void EqSlotDeselectionHandler(EquipmentUiSlotController p_slotController)
		{
			SelectedSlot = null;
		}
		
        private void OnDropHandler(EquipmentUiSlotController p_slotController)
        {
	        // The drop is ignored unless the dragged element is an InventorySlot carrying an item.
	        InventorySlot invSlot = _inventoryUIController.DragAndDropController.Draggable as InventorySlot;
			
			if (invSlot?.ItemStack == null || invSlot.ItemStack.Item == null)
				return;

			// The drop only goes ahead if the stack fits the slot it was dropped on.
			// EquipWithAnimation receives the stack and a flag, not the slot that was dropped on.
			if(_playerEqManager.CanEquipToSlot(invSlot.ItemStack, p_slotController.Slot.Definition))
			{
				invSlot.ResetDrag();
				_sfxCollection.DragEndButtonSFX?.Post(_currentCamera.gameObject);
				if (_playerEqManager.GetSlotForItem(invSlot.ItemStack.Item) != null)
				{
					_playerEqManager.EquipWithAnimation(invSlot.ItemStack, true);
				}
				
				_inventoryUIController.UpdateAllStacksVisibility();
			}
        }
        
        private void InventorySlotClickHandler(ItemSlot p_slot)
        {
            if (p_slot == null || p_slot.ItemStack == null || p_slot.ItemStack.Item == null)
                return;

            Guid id = p_slot.ItemStack.Item.GUID;

            // Clicks on items that are missing from the lookup, or that are not IEquippableItem,
            // are ignored.
            if (!_inventoryUIController.SlotsLookup.ContainsKey(id) || !(p_slot.ItemStack.Item is IEquippableItem))
                return;

            // The slot is fetched again from the lookup by GUID, so equipping uses the stack
            // registered for that item rather than the clicked slot.
            InventorySlot invSlot = _inventoryUIController.SlotsLookup[id] as InventorySlot;

            if (_playerEqManager.GetSlotForItem(invSlot.ItemStack.Item) != null)
            {
                _playerEqManager.EquipWithAnimation(invSlot.ItemStack);
            }
            
            // All stacks are refreshed, even when no equipment slot matched the item.
            _inventoryUIController.UpdateAllStacksVisibility(); 
        }
	}
}
