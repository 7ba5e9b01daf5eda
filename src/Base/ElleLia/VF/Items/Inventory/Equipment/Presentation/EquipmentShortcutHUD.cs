/*
 * Exposes a shortcut HUD element's icon, frame, highlighted frame and label text through read-only
 * properties. Controller code can then change how they look without being able to reassign the
 * inspector references.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElleLia.VF.Items.Inventory.Equipment.Presentation
{
    internal class EquipmentShortcutHUD : MonoBehaviour
    {
        [SerializeField]
        private Image _itemIcon;

        [SerializeField]
        private Image _frame;

        [SerializeField]
        private Image _highlightedFrame;

        [SerializeField]
        private TextMeshProUGUI _shortcutName;

        public Image ItemIcon => _itemIcon;

        public Image Frame => _frame;

        public Image HighlightedFrame => _highlightedFrame;

        public TextMeshProUGUI ShortcutName => _shortcutName;
    }
}
