/*
 * Stand-in for the Fenranor framework: singleton behaviours, HTTP requests as coroutines (sent for
 * real with HttpClient), events by name, scene loading, the addressable content URL, the CUI views
 * that lobby screens derive from, and the message queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Fenranor.Infrastructure.Singleton;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Fenranor.Infrastructure.Singleton
{
    public class FNSingletonBehaviorBase<T> : MonoBehaviour where T : FNSingletonBehaviorBase<T>
    {
        public static T Instance { get; private set; }

        private void Awake()
        {
            Instance = (T)this;
            DontDestroyOnLoad(gameObject);
            DoAwake();
        }

        protected virtual void DoAwake()
        {
        }
    }
}

namespace Fenranor.Infrastructure.Http
{
    public static class HttpPostMan
    {
        private static readonly HttpClient Client = new HttpClient();

        public static IEnumerator Get(string url, Action<string> onSuccess, Action<string> onFail)
        {
            return Wait(Send(() => Client.GetAsync(url)), onSuccess, onFail);
        }

        public static IEnumerator Post(string url, WWWForm form, Action<string> onSuccess, Action<string> onFail)
        {
            return Wait(Send(() => Client.PostAsync(url, new FormUrlEncodedContent(form.fields))), onSuccess, onFail);
        }

        private static async Task<string> Send(Func<Task<HttpResponseMessage>> request)
        {
            using var response = await request();
            var body = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                throw new HttpRequestException($"HTTP/1.1 {(int)response.StatusCode} {response.ReasonPhrase}");
            }
            return body;
        }

        private static IEnumerator Wait(Task<string> request, Action<string> onSuccess, Action<string> onFail)
        {
            while (!request.IsCompleted)
            {
                yield return null;
            }
            if (request.IsFaulted)
            {
                onFail(request.Exception.GetBaseException().Message);
            }
            else
            {
                onSuccess(request.Result);
            }
        }
    }
}

namespace Fenranor.Infrastructure.Event
{
    public class EventBase
    {
        public EventBase(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; }
    }

    public class EventDispatcher
    {
        private readonly Dictionary<string, List<Action<EventBase>>> _listeners = new Dictionary<string, List<Action<EventBase>>>();

        public void Dispatch(EventBase evt)
        {
            if (_listeners.TryGetValue(evt.EventName, out var listeners))
            {
                foreach (var listener in listeners.ToArray())
                {
                    listener(evt);
                }
            }
        }

        public void AddEventListener(string eventName, Action<EventBase> listener)
        {
            if (!_listeners.ContainsKey(eventName))
            {
                _listeners[eventName] = new List<Action<EventBase>>();
            }
            _listeners[eventName].Add(listener);
        }

        public void RemoveEventListener(string eventName, Action<EventBase> listener)
        {
            if (_listeners.TryGetValue(eventName, out var listeners))
            {
                listeners.Remove(listener);
            }
        }

        public void RemoveAllListeners() => _listeners.Clear();
    }
}

namespace Fenranor.AddressableBridge
{
    /// <summary>
    /// There is no content server here: the URL is kept and logged.
    /// </summary>
    public class AddressableBridge : FNSingletonBehaviorBase<AddressableBridge>
    {
        private readonly Dictionary<string, string> _urls = new Dictionary<string, string>();

        public void SetCustomUrl(string label, string url, string suffix)
        {
            Debug.LogFormat("SetCustomUrl: {0} -> {1} ({2})", label, url, suffix);
            _urls[label] = url;
        }

        public string GetCustomUrl(string label) => _urls.TryGetValue(label, out var url) ? url : null;
    }
}

namespace Fenranor.Infrastructure.SceneManagement
{
    public class LoadingSceneManager : FNSingletonBehaviorBase<LoadingSceneManager>
    {
        private AddressableBridge.AddressableBridge _bridge;

        public void Init(AddressableBridge.AddressableBridge bridge) => _bridge = bridge;

        public void Load(string sceneName, LoadSceneMode mode) => SceneManager.LoadScene(sceneName, mode);
    }
}

namespace Fenranor.CUI.Views
{
    public class UIWindow : MonoBehaviour
    {
        public virtual void DoAwake()
        {
        }

        public virtual void DoStart()
        {
        }
    }

    public class UIPanel : MonoBehaviour
    {
        public virtual void DoAwake()
        {
        }

        public virtual void DoStart()
        {
        }

        public virtual void Show(bool anima) => gameObject.SetActive(true);

        public virtual void Hide(bool anima) => gameObject.SetActive(false);
    }
}

namespace Fenranor.Infrastructure.Collection
{
    /// <summary>
    /// The framework feeds its queue through members this project never calls, so here the queue
    /// is always empty: Update has nothing to run and never raises OnDone.
    /// </summary>
    public class MessageQueueSystem
    {
        public Action OnDone;

        public void Update()
        {
        }
    }
}
