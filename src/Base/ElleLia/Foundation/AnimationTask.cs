/*
 * Completion handle with start and end phases; callbacks attached before a phase are queued, and
 * those attached after it run immediately.
 */
using System;

namespace ElleLia.Foundation
{
    public class AnimationTask
    {
        private Action _onStarted;
        private Action _onEnded;
        private bool _isStarted;
        private bool _isEnded;

        /// <summary>
        /// Returns this for chaining, as in task.Started(a).Ended(b).
        /// </summary>
        public AnimationTask Started(Action p_callback)
        {
            if (_isStarted)
                p_callback();
            else
                _onStarted += p_callback;

            return this;
        }

        public AnimationTask Ended(Action p_callback)
        {
            if (_isEnded)
                p_callback();
            else
                _onEnded += p_callback;

            return this;
        }

        public void Start()
        {
            // The flag is set before invoking and the queue cleared after, so each callback runs
            // once.
            _isStarted = true;
            _onStarted?.Invoke();
            _onStarted = null;
        }

        public void End()
        {
            _isEnded = true;
            _onEnded?.Invoke();
            _onEnded = null;
        }
    }
}
