/*
 * Base MonoBehaviour for a lobby screen that owns one window, one handler, a set of named view
 * controllers and an EventDispatcher for subclasses. Awake creates the dispatcher, wakes the
 * window and lets the subclass register panels and handler. It then wakes the controllers, the
 * handler and the subclass, in that order. Start follows the same order for start-up. Subclasses
 * and others reach controllers by name through GetController.
 */
using System.Collections.Generic;
using Launcher.Scripts.Domain.Lobby.Base.Controller;
using Launcher.Scripts.Domain.Lobby.Handler;
using Fenranor.CUI.Views;
using Fenranor.Infrastructure.Event;
using UnityEngine;

namespace Launcher.Scripts.Domain.Lobby.Base
{
    public abstract class LobbyGUIBase<TWindow, THandler> : MonoBehaviour, ILobbyGUIBase
        where TWindow : UIWindow
        where THandler : IGUIHandler
    {
        private Dictionary<string, ILobbyViewController> _viewControllers;
        private EventDispatcher _eventDispatcher;
        
        protected abstract void InitHandler();
        protected abstract void InitPanel();

        protected abstract TWindow GetWindow();
        protected abstract THandler GetHandler();
        
        protected EventDispatcher EventDispatcher => _eventDispatcher;

        protected virtual void Awake()
        {
            // The dispatcher is created first so InitPanel and InitHandler can hand it to the
            // controllers they build.
            _eventDispatcher = new EventDispatcher();
            GetWindow().DoAwake();
            // The dictionary has to exist before InitPanel, because AddController writes into it.
            _viewControllers = new Dictionary<string, ILobbyViewController>();
            InitPanel();
            InitHandler();
            foreach (var v in _viewControllers.Values)
            {
                v.DoAwake();
            }

            GetHandler().DoAwake();
            DoAwake();
        }

        private void Start()
        {
            GetWindow().DoStart();
            foreach (var v in _viewControllers.Values)
            {
                v.DoStart();
            }
            
            GetHandler().DoStart();
            DoStart();
        }

        protected virtual void DoAwake(){}
        protected virtual void DoStart(){}

        /// <summary>
        /// Throws on a duplicate name, and a controller added after Awake's loop never gets
        /// DoAwake.
        /// </summary>
        protected void AddController(string controllerName, ILobbyViewController controller)
        {
            _viewControllers.Add(controllerName, controller);
        }
        
        /// <summary>
        /// Throws KeyNotFoundException for an unknown name, and returns null when the stored
        /// controller is not a T1.
        /// </summary>
        public T1 GetController<T1>(string controllerName) where T1 : class, ILobbyViewController
        {
            return _viewControllers[controllerName] as T1;
        }
    }
}
