// Stand-in for the UniExtensions helpers: child lookup, a position tween and clearing children.
using UnityEngine;

namespace UniExtensions
{
    public static class GameObjectExtensions
    {
        public static GameObject FindChild(this GameObject go, string name)
        {
            var t = go.transform.Find(name);
            return t == null ? null : t.gameObject;
        }

        public static void DestroyChildren(this GameObject go)
        {
            foreach (Transform c in go.transform) Object.Destroy(c.gameObject);
        }

        public static void MoveTo(this Transform t, Vector3 target, float duration, Space space)
        {
            if (space == Space.Self) TweenPosition.Begin(t.gameObject, duration, target);
            else TweenPosition.Begin(t.gameObject, duration, t.parent == null ? target : t.parent.InverseTransformPoint(target));
        }
    }
}
