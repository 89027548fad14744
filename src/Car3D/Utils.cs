/*
 * Computes the world-space box that encloses every MeshRenderer under a GameObject, including its
 * own.
 */
using UnityEngine;

namespace Car3D
{
    public static class Utils
    {
        #region Bounds

        public static Bounds GetBounds(GameObject go)
        {
            MeshRenderer[] children = go.GetComponentsInChildren<MeshRenderer>();
            int count = children.Length;

            Bounds bounds = new Bounds();

            // With no renderers, an error is logged and a default Bounds is returned: centred at
            // the origin with zero size.
            if (count == 0)
            {
                Debug.LogError("No MeshRenderer found");
            }
            else if (count == 1)
            {
                bounds = children[0].bounds;
            }
            else
            {
                // Starts from the first renderer rather than the default box, so the origin is not
                // pulled into the result by Encapsulate.
                bounds = children[0].bounds;
                for (int i = 1; i < count; i++)
                {
                    bounds.Encapsulate(children[i].bounds);
                }
            }

            return bounds;
        }

        #endregion
    }
}
