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

        public void OnPointerClick(PointerEventData a)
        {
            OnLeftClick?.Invoke(this);
        }

        public void OnPointerEnter(PointerEventData a)
        {
            OnSelect?.Invoke(this);
        }

        public void OnPointerExit(PointerEventData a)
        {
            OnDeselect?.Invoke(this);
        }
    }
}
