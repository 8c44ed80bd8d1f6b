/*
 * Stand-in for the Unity engine's GameObject. Every object carries a RectTransform, since all the
 * scripts here are UI. AddComponent adds what RequireComponent asks for and runs Awake at once on
 * an active object; SetActive(true) runs the Awake calls that waited.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            activeSelf = true;
            Attach(transform = new RectTransform());
            Player.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.m_Type0) == null)
                {
                    AddComponent(required.m_Type0);
                }
            }

            var component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            if (activeInHierarchy)
            {
                Player.Awake(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy)
            {
                Player.AwakeAll(this);
            }
        }

        private void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        internal static T Copy<T>(T original) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(source, map);
            foreach (var component in copy.GetComponentsInTree())
            {
                Remap(component, map);
            }
            if (copy.activeInHierarchy)
            {
                Player.AwakeAll(copy);
            }
            return (T)map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            // Copies keep the source's name, whereas Unity's Instantiate adds "(Clone)" to the
            // root copy's name.
            var copy = new GameObject(source.name) { activeSelf = source.activeSelf };
            copy.components.Clear();
            map[source] = copy;
            foreach (var component in source.components)
            {
                // Clone is a memberwise copy, so unless a component's override handles it, a list
                // or other non-Object field is shared by original and copy, while Unity's
                // Instantiate gives the copy its own serialized values.
                var clone = component.Clone();
                copy.Attach(clone);
                map[component] = clone;
            }
            copy.transform = (Transform)map[source.transform];
            foreach (var child in source.transform.children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }

        private IEnumerable<Component> GetComponentsInTree()
        {
            return components.Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInTree()));
        }

        /// <summary>
        /// Points the copy's fields (and arrays) that held objects of the original into the copy.
        /// </summary>
        private static void Remap(Component component, Dictionary<Object, Object> map)
        {
            for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(Player.Members))
                {
                    var value = field.GetValue(component);
                    if (value is Object obj && map.TryGetValue(obj, out var mapped))
                    {
                        field.SetValue(component, mapped);
                    }
                    else if (value is Object[] array)
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            copy[i] = copy[i] is not null && map.TryGetValue(copy[i], out var item) ? item : copy[i];
                        }
                        field.SetValue(component, copy);
                    }
                }
            }
        }
    }
}
