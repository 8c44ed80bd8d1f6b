/*
 * Looks up named children under a content object and returns either the child itself or a new
 * instantiated copy. An overlay-type repository hides its own Canvas on Awake so its templates are
 * not drawn. A missing name is logged and then throws ArgumentException.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Launcher.Scripts.Component
{
    public class Repository : MonoBehaviour
    {
        [SerializeField]
        private EType eType;

        [SerializeField]
        private GameObject content;
        
        private void Awake()
        {
            if (eType == EType.ScreenSpaceOverlay)
            {
                // An overlay repository needs a Canvas on the same GameObject.
                GetComponent<Canvas>().enabled = false;
            }
        }
        public T Clone<T>(string path, bool instance)
        {
            // Transform.Find accepts a slash-separated path to reach nested children below
            // content.
            Transform trans = this.content.transform.Find(path);
            if (trans == null)
            {
                Debug.LogError("找不到實體 " + path);
                throw new ArgumentException("找不到實體");
            }

            // The copy is made of the whole GameObject and has no parent; GetComponent returns
            // null if it lacks T.
            return instance ? Object.Instantiate(trans.gameObject).GetComponent<T>() : trans.GetComponent<T>();
        }

        public Transform Clone(string path, bool instance)
        {
            Transform trans = this.content.transform.Find(path);
            if (trans == null)
            {
                Debug.LogError("找不到實體 " + path);
                throw new ArgumentException("找不到實體");
            }

            // Instantiating a Transform clones its GameObject and returns the copy's Transform.
            return instance ? Object.Instantiate(trans) : trans;
        }

        public enum EType
        {
            WorldSpace,
            ScreenSpaceOverlay
        }
    }
}
