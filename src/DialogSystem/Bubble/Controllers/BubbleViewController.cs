/*
 * Animates a PopView from one local position to another over a set time. The owner must call
 * Update every frame, since this is not a MonoBehaviour. Play starts a run. When the time is up,
 * the view snaps back to the start, the message queue is updated and Completed is raised.
 */
using System;
using Launcher.Scripts.DialogSystem.Bubble.Views;
using Fenranor.Infrastructure.Collection;
using UnityEngine;

namespace Launcher.Scripts.DialogSystem.Bubble.Controllers
{
    public class BubbleViewController
    {
        public Action Completed;
        
        private readonly PopView _view;
        private readonly MessageQueueSystem _messageQueueSystem;

        private Vector3 _from;
        private Vector3 _to;
        
        /// <summary>
        /// Counts up from zero on each Play, while _running keeps Update idle between runs.
        /// </summary>
        private float _elapsedTime;
        private float _duration;
        private bool _running;
        
        public BubbleViewController(PopView view)
        {
            _view = view;
            _messageQueueSystem = new MessageQueueSystem
            {
                OnDone = () =>
                {
                    Completed?.Invoke();
                }
            };
        }

        /// <summary>
        /// Calling Play again mid-run restarts from zero and discards the earlier run's progress.
        /// </summary>
        public void Play(string value, Vector3 from, Vector3 to, float duration)
        {
            _from = from;
            _to = to;
            _view.SetMessage(value);
            _duration = duration;
            _running = true;
            _view.transform.localPosition = _from;
            _elapsedTime = 0;
        }
        
        public void Update()
        {
            if(!_running) return;
            _elapsedTime += Time.deltaTime;
            // With a duration of 0, the first Update finishes at once, so the division below never
            // sees zero.
            if (_elapsedTime >= _duration)
            {
                // The end check comes before the lerp, so the view finishes at _from, not _to. For
                // example, with duration 2 and 0.5 s frames, the view sits at 25%, 50% and 75% of
                // the way, then snaps back on the fourth frame.
                _view.transform.localPosition = _from;
                _elapsedTime = 0;
                _running = false;
                _messageQueueSystem.Update();
                Completed?.Invoke();
                return;
            }
            _view.transform.localPosition = Vector3.Lerp(_from, _to, _elapsedTime / _duration);
        }
    }
}
