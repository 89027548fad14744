/*
 * A flat coloured ring for the exhaust-pipe effect: segments quads between radius and
 * radius + ringWidth, rebuilt when either changes.
 */
using UnityEngine;

namespace Car3D
{
    /// <summary>
    /// Vertices come in pairs, one pair per segment: index 2i lies on the inner circle and 2i+1 on
    /// the outer one, and SetMesh joins neighbouring pairs with two triangles.
    /// </summary>
    public class RingMesh : BaseGeometry
    {
        [SerializeField]
        private float m_Radius = 1f;
        [SerializeField]
        private float m_RingWidth = 0.1f;
        [SerializeField]
        private int segments = 32;

        public Transform cacheTransform
        {
            get { return transform; }
        }

        public float radius
        {
            get { return m_Radius; }
            // This rebuilds only the vertex positions; the triangle list depends on segments
            // alone, so it stays valid.
            set { m_Radius = value; UpdateMeshVertices(); }
        }

        public float ringWidth
        {
            get { return m_RingWidth; }
            set { m_RingWidth = value; UpdateMeshVertices(); }
        }

        public Color32 color
        {
            get { return mr.material.color; }
            set { mr.material.color = value; }
        }

        protected override void SetMesh()
        {
            // Vertices are set first because a mesh rejects triangle indices beyond its current
            // vertex count.
            UpdateMeshVertices();
            var triangles = new int[segments * 6];
            for (int i = 0; i < segments; i++)
            {
                // For the last segment, b wraps to the first pair: with segments 32, i = 31 gives
                // a = 62 and b = 0, which closes the ring.
                int a = i * 2, b = (i + 1) % segments * 2;
                triangles[i * 6] = a;
                triangles[i * 6 + 1] = b;
                triangles[i * 6 + 2] = a + 1;
                triangles[i * 6 + 3] = b;
                triangles[i * 6 + 4] = b + 1;
                triangles[i * 6 + 5] = a + 1;
            }
            mf.sharedMesh.triangles = triangles;
        }

        protected override void UpdateMeshVertices()
        {
            // When no mesh filter or mesh exists yet, this returns early, so setting radius or
            // ringWidth at that point leaves no mesh to update.
            if (mf == null || mf.sharedMesh == null) return;
            var vertices = new Vector3[segments * 2];
            for (int i = 0; i < segments; i++)
            {
                // With segments 32, i = 8 gives an angle of π/2 and dir (0, 1, 0).
                float angle = i * 2 * Mathf.PI / segments;
                var dir = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0);
                vertices[i * 2] = dir * m_Radius;
                vertices[i * 2 + 1] = dir * (m_Radius + m_RingWidth);
            }
            mf.sharedMesh.vertices = vertices;
            mf.sharedMesh.RecalculateBounds();
        }
    }
}
