/*
 * Shared holder for the object currently being dragged, or null.
 */
using UnityEngine;

namespace ElleLia.VF.Presentation
{
    public class DragAndDropController
    {
        public MonoBehaviour Draggable { get; set; }
    }
}
