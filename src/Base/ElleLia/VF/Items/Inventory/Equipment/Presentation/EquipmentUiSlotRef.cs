/*
 * The view component of one equipment slot. It holds inspector references to the slot definition,
 * hover highlight, icon, frame and amount text. It turns Unity's pointer callbacks (drop, enter,
 * exit, click) into plain events without arguments, and the pointer data is discarded, so
 * subscribers learn only that the event happened.
 */
using System;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElleLia.VF.Items.Inventory.Equipment.Presentation
{
    public class EquipmentUiSlotRef : MonoBehaviour,
        IDropHandler,
        IPointerEnterHandler,
        IPointerExitHandler,
        IPointerClickHandler
    {
        [SerializeField]
        private EquipmentSlotDefinitionSO _slot;
        
        [SerializeField]
        private GameObject _hoverHighlight;

        [SerializeField]
        private Image _icon;
        
        [SerializeField]
        private Image _frame;

        [SerializeField]
        private TextMeshProUGUI _amount;

        public event Action OnClick;

        public event Action OnSelect;

        public event Action OnDeselect;

        public event Action OnDropItem;

        public EquipmentSlotDefinitionSO Slot => _slot;

        public GameObject HoverHighlight => _hoverHighlight;

        public Image Icon => _icon;
        
        public Image Frame => _frame;

        public TextMeshProUGUI Amount => _amount;

        public void OnDrop(PointerEventData p_eventData)
        {
            OnDropItem?.Invoke();
        }

        /// <summary>
        /// Pointer enter and exit are reported as select and deselect. That hover state is what
        /// EquipmentUiSlotController uses to decide whether a click counts.
        /// </summary>
        public void OnPointerEnter(PointerEventData p_eventData)
        {
            OnSelect?.Invoke();
        }

        public void OnPointerExit(PointerEventData p_eventData)
        {
            OnDeselect?.Invoke();
        }

        public void OnPointerClick(PointerEventData p_eventData)
        {
            OnClick?.Invoke();
        }
    }
}
