/*
 * Reparents a serialized target transform on request, and destroys the target's object when this
 * component is destroyed.
 */
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    internal class TransformDispatcher : MonoBehaviour
    {
        [SerializeField]
        private Transform _targetTransform;
        
        private void OnDestroy()
        {
            Destroy(_targetTransform.gameObject);
        }

        internal void Dispatch(Transform p_transform)
        {
            _targetTransform.transform.parent = p_transform;
        }

    }
}
