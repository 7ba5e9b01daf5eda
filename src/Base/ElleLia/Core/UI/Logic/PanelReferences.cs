/*
 * Component that marks a panel object and lists its inspector-assigned elements.
 */
using UnityEngine;

namespace ElleLia.Core.UI.Logic
{
    public class PanelReferences : MonoBehaviour
    {
        [SerializeField] private PanelElement[] _panelElements;

        public PanelElement[] PanelElements => _panelElements;
    }
}
