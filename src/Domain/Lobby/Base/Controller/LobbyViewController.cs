/*
 * Generic controller that pairs a UIPanel view with its UIWindow and an EventDispatcher. Lifecycle
 * and show/hide calls go to the view first, then to the overridable hooks. Coroutines run on the
 * window, because the controller is not a MonoBehaviour. HTTP requests run as coroutines through
 * HttpPostMan, and event calls pass straight to the dispatcher.
 */
using System.Collections;
using Fenranor.CUI.Views;
using Fenranor.Infrastructure.Event;
using Fenranor.Infrastructure.Http;
using UnityEngine;

namespace Launcher.Scripts.Domain.Lobby.Base.Controller
{
    public class LobbyViewController<T1, T2, T3> : ILobbyViewController
        where T1 : UIPanel
        where T2 : UIWindow
        where T3 : EventDispatcher
    {
        protected readonly T1 View;
        protected readonly T2 Window;
        private readonly T3 _eventDispatcher;

        protected LobbyViewController(T1 view, T2 window, T3 eventDispatcher)
        {
            View = view;
            Window = window;
            _eventDispatcher = eventDispatcher;
        }

        /// <summary>
        /// The view's own DoAwake runs before the subclass Awake hook, so an override sees the view
        /// after its initialisation.
        /// </summary>
        public void DoAwake()
        {
            View.DoAwake();
            Awake();
        }

        public void DoStart()
        {
            View.DoStart();
            Start();
        }

        public void DoShow(bool anima)
        {
            View.Show(anima);
        }

        public void DoHide(bool anima)
        {
            View.Hide(anima);
        }

        protected virtual void Start(){}
        protected virtual void Awake(){}
        
        /// <summary>
        /// The coroutine belongs to Window, so it stops when the window's GameObject is deactivated
        /// or destroyed.
        /// </summary>
        protected void StartCoroutine(IEnumerator enumerator)
        {
            Window.StartCoroutine(enumerator);
        }
        
        /// <summary>
        /// Stops the coroutine only when given the same IEnumerator instance that StartCoroutine
        /// received.
        /// </summary>
        protected void StopCoroutine(IEnumerator enumerator)
        {
            Window.StopCoroutine(enumerator);
        }

        /// <summary>
        /// Stops every coroutine on Window, including ones started by other controllers sharing
        /// that window.
        /// </summary>
        protected void StopAllCoroutines()
        {
            Window.StopAllCoroutines();
        }
        
        /// <summary>
        /// The form and both callbacks pass straight to HttpPostMan.Post, and the resulting
        /// coroutine runs on Window.
        /// </summary>
        protected void HttpPostRequest(string api, WWWForm www, System.Action<string> onSuccess, System.Action<string> onFail)
        {
            StartCoroutine(HttpPostMan.Post(api, www, onSuccess, onFail));
        }
        
        protected void HttpGetRequest(string api, System.Action<string> onSuccess, System.Action<string> onFail)
        {
            StartCoroutine(HttpPostMan.Get(api, onSuccess, onFail));
        }

        protected void Dispatch(EventBase evt)
        {
            _eventDispatcher.Dispatch(evt);
        }

        protected void AddEventListener(string eventName, System.Action<EventBase> e)
        {
            _eventDispatcher.AddEventListener(eventName, e);
        }

        protected void RemoveEventListener(string eventName, System.Action<EventBase> e)
        {
            _eventDispatcher.RemoveEventListener(eventName, e);
        }

        protected void RemoveAllEventListeners()
        {
            _eventDispatcher.RemoveAllListeners();
        }
    }
}
