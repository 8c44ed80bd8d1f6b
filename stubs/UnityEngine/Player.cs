/*
 * Stand-in for the Unity player's loop, for the host program and the tests: RunFrame advances one
 * frame (Start, Update, coroutines, tweens), Fill sets serialized fields by name as the scene
 * loader does, and Reset destroys everything between runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Player
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();

        public static void RunFrame(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in Live().Where(b => b.started))
            {
                Call(behaviour, "Update");
            }
            foreach (var routine in routines.ToArray())
            {
                if (routines.Contains(routine) && routine.frame < Time.frameCount && routine.resumeAt <= Time.time)
                {
                    Step(routine);
                }
            }
            DG.Tweening.Tween.StepAll(deltaTime);
        }

        /// <summary>
        /// Sets fields by name, private ones and those of base classes included: pairs of name, value.
        /// </summary>
        public static void Fill(object target, params object[] namesAndValues)
        {
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                var name = (string)namesAndValues[i];
                var type = target.GetType();
                while (type.GetField(name, Members) == null)
                {
                    type = type.BaseType ?? throw new MissingFieldException(target.GetType().Name, name);
                }
                type.GetField(name, Members).SetValue(target, namesAndValues[i + 1]);
            }
        }

        public static void Reset()
        {
            foreach (var gameObject in objects.ToArray())
            {
                Destroy(gameObject);
            }
            routines.Clear();
            Time.time = Time.deltaTime = 0;
            Time.frameCount = 0;
            SceneManager.activeScene = "";
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour behaviour && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
        }

        internal static void AwakeAll(GameObject gameObject)
        {
            foreach (var component in gameObject.components.ToArray())
            {
                Awake(component);
            }
            foreach (var child in gameObject.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    AwakeAll(child.gameObject);
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        internal static void Destroy(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                Destroyed(component);
                return;
            }

            var gameObject = (GameObject)obj;
            foreach (var child in gameObject.transform.children.ToArray())
            {
                Destroy(child.gameObject);
            }
            gameObject.transform.SetParent(null);
            foreach (var c in gameObject.components)
            {
                Destroyed(c);
            }
            objects.Remove(gameObject);
            gameObject.destroyed = true;
        }

        private static void Destroyed(Component component)
        {
            // Unlike Unity, destroying an object here calls no OnDisable or OnDestroy on its
            // scripts; they are only flagged as destroyed and their coroutines are dropped.
            component.destroyed = true;
            routines.RemoveAll(r => r.owner == component);
        }

        private static List<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.GetComponents<MonoBehaviour>())
                .Where(b => b.awoken && b.enabled)
                .ToList();
        }

        /// <summary>
        /// An exception in a script is logged and the frame goes on, as in Unity.
        /// </summary>
        private static void Call(MonoBehaviour behaviour, string method)
        {
            if (behaviour.destroyed)
            {
                return;
            }
            for (var type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var found = type.GetMethod(method, Members, null, Type.EmptyTypes, null);
                if (found == null)
                {
                    continue;
                }
                try
                {
                    // Unity runs a Start that returns IEnumerator as a coroutine, but here the
                    // returned iterator is discarded, so the body of such a method never runs.
                    found.Invoke(behaviour, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException);
                }
                return;
            }
        }

        private static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = Time.frameCount;
            // Only WaitForSeconds delays a routine here, and any other yielded value, including a
            // nested IEnumerator, a Coroutine or a CustomYieldInstruction, resumes it on the next
            // frame, whereas Unity waits until that operation completes.
            routine.resumeAt = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
        }
    }
}
