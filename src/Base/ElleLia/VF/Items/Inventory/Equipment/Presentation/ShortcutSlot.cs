/*
 * One shortcut button bound at runtime to an EquipmentShortcut. It shows the item icon of the
 * shortcut's stack, tints its frame while selected, and clears the shortcut when clicked.
 * Initialize must run before any pointer event, because it sets the shortcut and the camera that
 * the handlers use.
 */
using System;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElleLia.VF.Items.Inventory.Equipment.Presentation
{
    /// <summary>
    /// If a Button or EventTrigger is missing from the object, Unity adds it.
    /// </summary>
    [RequireComponent(typeof(Button), typeof(EventTrigger))]
    public class ShortcutSlot : MonoBehaviour,
        IPointerClickHandler,
        IDropHandler
    {
        [SerializeField]
        private Color _frameColor;

        [SerializeField]
        private Color _hoveredFrameColor;

        [SerializeField]
        private Image _icon;
        
        [SerializeField]
        private Image _frame;
        
        [SerializeField]
        private AK.Wwise.Event _slotClickSFX;
        
        /// <summary>
        /// Cached from Camera.main in Initialize. The click sound is posted on this camera's game
        /// object.
        /// </summary>
        private Camera _currentCamera;

        public EquipmentShortcut Shortcut { get; private set; }

        public event Action<ShortcutSlot> OnSelect;

        public event Action<ShortcutSlot> OnDeselect;

        public event Action<ShortcutSlot> OnDropEvent;

        public void Initialize(EquipmentShortcut p_shortcut)
        {
            Shortcut = p_shortcut;
            // Only the assigned notification is watched, so the icon changes only after someone
            // calls PublishItemStackAssigned. Equipped and unequipped events do not affect it.
            Shortcut.OnItemStackAssigned += OnShortcutItemChanged;

            _currentCamera = Camera.main;
            // The icon starts hidden even if the shortcut already holds a stack, and stays hidden
            // until the next assigned notification.
            _icon.gameObject.SetActive(false);
            _icon.sprite = null;
        }

        public void ResetHighlight()
        {
            // Only RGB is replaced and the frame's current alpha is kept, so highlighting and
            // resetting never change its transparency.
            _frame.color = new Color(
                _frameColor.r,
                _frameColor.g,
                _frameColor.b,
                _frame.color.a
            );
        }

        private void OnShortcutItemChanged()
        {
            if (Shortcut.ItemStack is not null)
            {
                _icon.gameObject.SetActive(true);
                _icon.sprite = Shortcut.ItemStack.Item.Icon;
            }
            else
            {
                _icon.gameObject.SetActive(false);
                _icon.sprite = null;
            }
        }

        public void OnPointerClick(PointerEventData p_eventData)
        {
            // The null-conditional skips the sound when none is set. Emptying the stack and
            // publishing then also hides this slot's own icon through OnShortcutItemChanged.
            _slotClickSFX?.Post(_currentCamera.gameObject);

            Shortcut.ItemStack = null;
            Shortcut.PublishItemStackAssigned();
        }

        /// <summary>
        /// Raises OnSelect before tinting the frame with the hovered colour. PublishOnDeselect
        /// mirrors this by raising OnDeselect and then restoring the normal colour.
        /// </summary>
        public void PublishOnSelect()
        {
            OnSelect?.Invoke(this);

            _frame.color = new Color(
                _hoveredFrameColor.r,
                _hoveredFrameColor.g,
                _hoveredFrameColor.b,
                _frame.color.a
            );
        }

        public void PublishOnDeselect()
        {
            OnDeselect?.Invoke(this);

            ResetHighlight();
        }

        public void OnDrop(PointerEventData p_eventData)
        {
            OnDropEvent?.Invoke(this);
        }
    }
}
