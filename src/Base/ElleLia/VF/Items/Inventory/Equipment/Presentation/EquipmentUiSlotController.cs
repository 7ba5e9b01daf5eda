/*
 * Connects one equipment slot's data to its on-screen view. It redraws the view whenever the
 * slot's item changes and tracks whether the pointer is over the slot. It also re-raises the
 * view's select, deselect and drop events, passing itself so listeners know which slot fired.
 * Clicks reach OnLeftClick only while the slot is selected and holds an item.
 */
using System;
using ElleLia.Core.Input.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Data;

namespace ElleLia.VF.Items.Inventory.Equipment.Presentation
{
    public class EquipmentUiSlotController
    {
        private readonly EquipmentUiSlotRef _ref;

        private readonly EquipmentSlot _slot;

        private readonly UiInputLayout _uiInput;

        private bool _selected;

        public event Action<EquipmentUiSlotController> OnLeftClick;

        public event Action<EquipmentUiSlotController> OnSelect;

        public event Action<EquipmentUiSlotController> OnDeselect;

        public event Action<EquipmentUiSlotController> OnDropItem;

        public EquipmentSlot Slot => _slot;

        public EquipmentUiSlotController(
            EquipmentUiSlotRef p_ref,
            EquipmentSlot p_slot,
            UiInputLayout p_uiInput
        )
        {
            _ref = p_ref;
            _slot = p_slot;
            _uiInput = p_uiInput;

            _slot.OnItemChanged += SlotItemChangedHandler;
            _ref.OnSelect += SelectHandler;
            _ref.OnDeselect += DeselectHandler;
            _ref.OnClick += ClickHandler;

            // These lambdas are added after the internal handlers. Delegates run in the order they
            // were added, so the selected flag and highlight are already updated when outside
            // subscribers hear the select or deselect.
            _ref.OnSelect += () => { OnSelect?.Invoke(this); };
            _ref.OnDeselect += () => { OnDeselect?.Invoke(this); };
            _ref.OnDropItem += () => { OnDropItem?.Invoke(this); };

            // Clicks come both from the view's pointer click and from the layout's mouse left
            // click. Both paths run the same selected-and-filled check.
            _uiInput.MouseLeftClick.OnPerformed += ClickHandler;

            // Draws the initial look. The argument is ignored because the handler reads _slot
            // directly.
            SlotItemChangedHandler(null);
        }

        /// <summary>
        /// An empty slot fades the frame and icon to 0.2 alpha, shows the slot definition's
        /// placeholder sprite, and hides both the amount and the hover highlight. A filled slot
        /// restores full alpha and shows the item's icon.
        /// </summary>
        private void SlotItemChangedHandler(EquipmentSlot p_slot)
        {
            var color = _ref.Frame.color;
            var iconColor = _ref.Icon.color;

            if (_slot.ItemStack is null)
            {
                color.a = 0.2f;
                _ref.Frame.color = color;
                iconColor.a = 0.2f;
                _ref.Icon.color = iconColor;
                _ref.Icon.sprite = _ref.Slot.Icon;
                _ref.Amount.gameObject.SetActive(false);
                _ref.HoverHighlight.SetActive(false);
            }
            else
            {
                color.a = 1f;
                _ref.Frame.color = color;
                iconColor.a = 1f;
                _ref.Icon.color = iconColor;

                // The count appears only above one. A stack of 3 shows "3" and a stack of 1 shows
                // nothing, though the text is still written.
                _ref.Amount.gameObject.SetActive(_slot.ItemStack.Amount > 1);
                _ref.Amount.text = _slot.ItemStack.Amount.ToString();

                _ref.Icon.sprite = _slot.ItemStack.Item.Icon;
            }
        }

        /// <summary>
        /// Clears both the selected flag and the highlight. Pointer exit calls it, and outside code
        /// can call it to drop the selection.
        /// </summary>
        public void ResetSelection()
        {
            _selected = false;
            _ref.HoverHighlight.SetActive(false);
        }

        private void SelectHandler()
        {
            _selected = true;
            _ref.HoverHighlight.SetActive(true);
        }

        private void DeselectHandler()
        {
            ResetSelection();
        }

        private void ClickHandler()
        {
            // _selected becomes true only through the view's select event, so a click without a
            // prior hover, or on an empty slot, raises nothing.
            if (_selected && _slot.ItemStack is not null)
            {
                OnLeftClick?.Invoke(this);
            }
        }
    }
}
