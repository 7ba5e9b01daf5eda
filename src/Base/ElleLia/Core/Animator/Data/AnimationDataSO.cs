/*
 * Asset wrapping one animation clip; the clip's length sets how long a played task runs.
 */
using UnityEngine;

namespace ElleLia.Core.Animator.Data
{
    [CreateAssetMenu(menuName = "Definitions/Animator/Animation Data")]
    public class AnimationDataSO : ScriptableObject
    {
        public AnimationClip Animation;
    }
}
