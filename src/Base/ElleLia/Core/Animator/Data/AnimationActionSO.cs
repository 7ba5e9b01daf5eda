/*
 * Empty asset whose instances act as keys in animation set lookups.
 */
using UnityEngine;

namespace ElleLia.Core.Animator.Data
{
    [CreateAssetMenu(menuName = "Definitions/Animator/Animation Action")]
    public class AnimationActionSO : ScriptableObject
    {
    }
}
