/*
 * Contract for per-object animation playback: choosing the active set, playing by action or by
 * data, and observing each played clip with its task.
 */
using System;
using ElleLia.Core.Animator.Data;
using ElleLia.Foundation;
using UnityEngine;

namespace ElleLia.Core.Animator.Logic
{
    public interface IAnimatorObjectManager
    {
        UnityEngine.Animator Animator { get; }

        event Action<AnimationClip, AnimationTask> OnAnimationTask;

        void EnterSet(AnimationSetSO p_set);
        void ExitSet(AnimationSetSO p_set);
        AnimationTask Play(AnimationActionSO p_action);
        AnimationTask Play(AnimationDataSO p_data);
    }
}
