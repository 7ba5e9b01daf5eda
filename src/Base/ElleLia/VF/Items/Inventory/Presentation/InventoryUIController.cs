/*
 * Panel that mirrors the player's inventory as slot objects. On start it creates a slot for each
 * existing stack, then follows the inventory's add and remove events. Slots are indexed by item
 * GUID and hidden while their stack is Equipped, and visibility is refreshed before each
 * activation. SelectedSlot is the hovered slot, otherwise the dragged object when it is an
 * ItemSlot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.Items.Presentation;
using ElleLia.VF.Presentation;
using TMPro;
using Object = UnityEngine.Object;

namespace ElleLia.VF.Items.Inventory.Presentation
{
    public class InventoryUIController : PanelController
    {
        private readonly IInventoryObjectManager _inventory;
        private TextMeshProUGUI _itemInfo;
        private ItemSlot _hoveredSlot;

        public Dictionary<Guid, ItemSlot> SlotsLookup { get; } = new Dictionary<Guid, ItemSlot>();
        public DragAndDropController DragAndDropController { get; } = new DragAndDropController();
        public ItemSlot SelectedSlot => _hoveredSlot ?? DragAndDropController.Draggable as ItemSlot;

        public event Action<ItemSlot> OnSlotAdded;

        public InventoryUIController(ref PanelControllerBaseData p_baseData) : base(ref p_baseData)
        {
            _inventory = SceneContainer.Project.Player.GetElement<IInventoryObjectManager>(true);
        }

        public override void OnStart()
        {
            _itemInfo = PanelReferences.PanelElements[2].GetReference<TextMeshProUGUI>("Item_Info");
            foreach (ItemStack stack in _inventory.ItemStacksLookup.Values.SelectMany(x => x.Values).ToArray())
                AddSlot(stack);

            _inventory.OnAddStack += AddSlot;
            _inventory.OnRemoveStack += RemoveSlot;
        }

        public override void PreActivationLogic()
        {
            UpdateAllStacksVisibility();
        }

        public void SetItemInfo(ItemStack p_stack)
        {
            // Shows name and durability; for a base Item named Sword this reads 'Sword (100%)',
            // since its percentage is fixed at 100.
            _itemInfo.SetText($"{p_stack.Item.Name} ({p_stack.Item.GetDurabilityPercentage()}%)");
        }

        public void UpdateAllStacksVisibility()
        {
            foreach (Guid guid in SlotsLookup.Keys)
                UpdateStackVisibility(guid);
        }

        public void UpdateStackVisibility(Guid p_guid)
        {
            ItemSlot slot = SlotsLookup[p_guid];
            slot.gameObject.SetActive(slot.ItemStack.State != ItemStackState.Equipped);
            // Dropping the hover when a slot is hidden keeps SelectedSlot from returning an
            // invisible slot.
            if (!slot.gameObject.activeSelf && _hoveredSlot == slot)
                _hoveredSlot = null;
        }

        private void AddSlot(ItemStack p_stack)
        {
            InventorySlot slot = PanelReferences.PanelElements[1].AddRuntimeElement().GetComponent<InventorySlot>();
            slot.name = p_stack.Item.Name;
            slot.Initialize(p_stack, DragAndDropController);
            // OnDeselect clears the hover without checking which slot it came from.
            slot.OnSelect += x => _hoveredSlot = x;
            slot.OnDeselect += x => _hoveredSlot = null;
            SlotsLookup[p_stack.Item.GUID] = slot;
            // Visibility is set before OnSlotAdded, so listeners receive a slot that is already
            // shown or hidden.
            UpdateStackVisibility(p_stack.Item.GUID);
            OnSlotAdded?.Invoke(slot);
        }

        private void RemoveSlot(ItemStack p_stack)
        {
            ItemSlot slot = SlotsLookup[p_stack.Item.GUID];
            SlotsLookup.Remove(p_stack.Item.GUID);
            if (_hoveredSlot == slot)
                _hoveredSlot = null;
            ((InventorySlot)slot).ResetDrag();

            Object.Destroy(slot.gameObject);
        }
    }
}
