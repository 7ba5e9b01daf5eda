/*
 * Database asset for an item category, carrying an animation set reference.
 */
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    [CreateAssetMenu(menuName = "Definitions/Items/Item Category")]
    public class ItemCategorySO : DatabaseElementSO
    {
        public AnimationSetSO ItemAnimationSet;
    }
}
