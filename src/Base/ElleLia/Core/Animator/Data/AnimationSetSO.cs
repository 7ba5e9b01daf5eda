/*
 * Asset holding action-to-animation entries plus an optional fallback set that the animator
 * manager consults when an action has no entry here.
 */
using System.Linq;
using UnityEngine;

namespace ElleLia.Core.Animator.Data
{
    [CreateAssetMenu(menuName = "Definitions/Animator/Animation Set")]
    public class AnimationSetSO : ScriptableObject
    {
        [SerializeField] private AnimationSetEntry[] _animations = { };
        [SerializeField] private AnimationSetSO _fallbackData;

        public AnimationSetSO FallbackData => _fallbackData;

        /// <summary>
        /// Returns the animation of the first entry whose action matches by reference; with no
        /// match the default entry gives null, so callers can try the fallback set.
        /// </summary>
        public AnimationDataSO GetFirstAnimation(AnimationActionSO p_action)
        {
            return _animations.FirstOrDefault(x => x.Action == p_action).Animation;
        }
    }
}
