/*
 * Stand-in for Unity's UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.SceneManagement
 * and UnityEngine.Serialization. Scenes are not held here: loading one in Single mode destroys
 * what DontDestroyOnLoad did not keep and makes its name the active scene's.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => _listeners.Add(call);

        public void RemoveListener(UnityAction call) => _listeners.Remove(call);

        public void Invoke()
        {
            foreach (var listener in _listeners.ToArray())
            {
                listener();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string activeScene = "";

        public static Scene GetActiveScene() => new Scene { name = activeScene };

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Debug.LogFormat("LoadScene: {0} ({1})", sceneName, mode);
            // Additive loads only log here, where Unity would add the scene's objects to those
            // already loaded.
            if (mode == LoadSceneMode.Additive)
            {
                return;
            }
            // Unity finishes a scene load in the next frame, but here the old objects are
            // destroyed and the active name changes at once.
            foreach (var gameObject in Player.objects.Where(o => !o.keepOnLoad && o.transform.parent == null).ToArray())
            {
                Object.DestroyImmediate(gameObject);
            }
            activeScene = sceneName;
        }
    }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAs : System.Attribute
    {
        public FormerlySerializedAs(string oldName)
        {
        }
    }
}
