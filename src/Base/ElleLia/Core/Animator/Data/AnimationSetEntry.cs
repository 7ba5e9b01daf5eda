/*
 * Serializable pair mapping an action asset to the animation played for it.
 */
using System;

namespace ElleLia.Core.Animator.Data
{
    [Serializable]
    public struct AnimationSetEntry
    {
        public AnimationActionSO Action;
        public AnimationDataSO Animation;
    }
}
