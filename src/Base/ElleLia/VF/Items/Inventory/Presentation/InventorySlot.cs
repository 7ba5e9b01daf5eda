/*
 * Inventory UI slot that registers itself as the dragged object when a drag begins and clears that
 * on drag end. Initialize must run first, since both handlers use the drag controller it stores.
 */
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Presentation;
using ElleLia.VF.Presentation;
using UnityEngine.EventSystems;

namespace ElleLia.VF.Items.Inventory.Presentation
{
    public class InventorySlot : ItemSlot,
        IBeginDragHandler,
        IEndDragHandler
    {
        private DragAndDropController _dragAndDrop;

        public void Initialize(ItemStack p_stack, DragAndDropController p_dragAndDrop)
        {
            ItemStack = p_stack;
            _dragAndDrop = p_dragAndDrop;
        }

        public void OnBeginDrag(PointerEventData p_eventData)
        {
            _dragAndDrop.Draggable = this;
        }

        public void OnEndDrag(PointerEventData p_eventData)
        {
            ResetDrag();
        }

        public void ResetDrag()
        {
            // Clears only if this slot is still the draggable, so ending or resetting one slot
            // cannot cancel another slot's drag.
            if (_dragAndDrop.Draggable == this)
                _dragAndDrop.Draggable = null;
        }
    }
}
