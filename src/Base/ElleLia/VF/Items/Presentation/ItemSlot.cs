/*
 * Base slot MonoBehaviour holding an item stack. It turns pointer click, enter and exit callbacks
 * into OnLeftClick, OnSelect and OnDeselect events, each passing the slot itself. OnLeftClick
 * fires for every pointer click, since the button is not inspected.
 */
using System;
using ElleLia.VF.Items.Data;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElleLia.VF.Items.Presentation
{
    public abstract class ItemSlot : MonoBehaviour,
        IPointerClickHandler,
        IPointerEnterHandler,
        IPointerExitHandler
    {
        public ItemStack ItemStack { get; protected set; }

        public event Action<ItemSlot> OnLeftClick;

        public event Action<ItemSlot> OnSelect;

        public event Action<ItemSlot> OnDeselect;

        public void OnPointerClick(PointerEventData p_eventData)
        {
            OnLeftClick?.Invoke(this);
        }

        public void OnPointerEnter(PointerEventData p_eventData)
        {
            OnSelect?.Invoke(this);
        }

        public void OnPointerExit(PointerEventData p_eventData)
        {
            OnDeselect?.Invoke(this);
        }
    }
}
