/*
 * Plays animations for one object: an action is resolved through the current set and then its
 * fallback, OnAnimationTask listeners receive the clip and a task, and the task is timed by the
 * clip's length. Tasks only end through Update, which must be called each frame to count them
 * down; without a current set, action playback finishes instantly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Foundation;
using UnityEngine;

namespace ElleLia.Core.Animator.Logic
{
    public class AnimatorObjectManager : LogicManager<IObjectContainer>, IAnimatorObjectManager
    {
        /// <summary>
        /// Remaining seconds per running task; Play adds entries and Update removes them once they
        /// reach zero or below.
        /// </summary>
        private readonly Dictionary<AnimationTask, float> _runningTasks = new Dictionary<AnimationTask, float>();
        private AnimationSetSO _currentSet;

        public UnityEngine.Animator Animator { get; }

        public event Action<AnimationClip, AnimationTask> OnAnimationTask;

        public AnimatorObjectManager(IObjectContainer p_container, UnityEngine.Animator p_animator) : base(p_container)
        {
            Animator = p_animator;
        }

        public void EnterSet(AnimationSetSO p_set)
        {
            _currentSet = p_set;
        }

        public void ExitSet(AnimationSetSO p_set)
        {
            if (_currentSet == p_set)
                _currentSet = null;
        }

        public AnimationTask Play(AnimationActionSO p_action)
        {
            // No current set, or no match in the set or its fallback, gives null data, which the
            // overload below turns into an instantly finished task.
            AnimationDataSO data = _currentSet == null ? null
                : _currentSet.GetFirstAnimation(p_action) ?? _currentSet.FallbackData?.GetFirstAnimation(p_action);
            return Play(data);
        }

        public AnimationTask Play(AnimationDataSO p_data)
        {
            AnimationTask task = new AnimationTask();
            // Starting and ending at once still fires Started and Ended callbacks attached
            // afterwards, because AnimationTask runs late callbacks immediately.
            if (p_data == null)
            {
                task.Start();
                task.End();
                return task;
            }

            Debug.Log($"[{Container.GameObject.name}] Play animation \"{p_data.Animation.name}\"");
            // Listeners get the task before Start, so Started callbacks they attach here fire
            // within this call.
            OnAnimationTask?.Invoke(p_data.Animation, task);
            task.Start();
            _runningTasks[task] = p_data.Animation.length;
            return task;
        }

        public void Update()
        {
            // Keys are copied first because the loop changes and removes entries; for example, a
            // 0.25 s clip at 0.125 s per frame reaches 0 and ends on the second Update.
            foreach (AnimationTask task in _runningTasks.Keys.ToArray())
            {
                _runningTasks[task] -= Time.deltaTime;
                if (_runningTasks[task] > 0)
                    continue;

                _runningTasks.Remove(task);
                task.End();
            }
        }
    }
}
