/*
 * Stand-in for the Unity engine's Object: a name, copies by Instantiate, DontDestroyOnLoad and
 * DestroyImmediate. As in Unity, a destroyed object compares equal to null.
 */
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>
        /// Copies the GameObject of original with its children and components; references inside
        /// the copy point into the copy. Returns the copy's counterpart of original.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return GameObject.Copy(original);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var gameObject = target as GameObject ?? ((Component)target).gameObject;
            while (gameObject.transform.parent != null)
            {
                gameObject = gameObject.transform.parent.gameObject;
            }
            gameObject.keepOnLoad = true;
        }

        public static void DestroyImmediate(Object obj)
        {
            Player.Destroy(obj);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
