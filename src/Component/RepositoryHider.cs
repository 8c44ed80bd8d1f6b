/*
 * Hides its Canvas at Start and hands out named children, or copies of them, by path.
 */
using UnityEngine;

namespace Launcher.Scripts.Component
{
    [RequireComponent(typeof(Canvas))]
    public class RepositoryHider : MonoBehaviour
    {
        private void Start()
        {
            GetComponent<Canvas>().enabled = false;
        }

        public T Get<T>(string path, bool instance)
        {
            Transform trans = gameObject.transform.Find(path);
            // There is no not-found check here, so a missing path makes the call throw.
            return instance ? Object.Instantiate(trans).GetComponent<T>() : trans.GetComponent<T>();
        }
    }
}
