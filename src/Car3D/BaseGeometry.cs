/*
 * Base for procedural mesh components. Awake adds any missing MeshFilter and MeshRenderer, gives
 * them a new empty mesh and the serialized material, then calls SetMesh, which subclasses override
 * to build geometry. Changing width or height calls UpdateMeshVertices instead, and both hooks do
 * nothing here.
 */
using UnityEngine;

namespace Car3D
{
    public class BaseGeometry : MonoBehaviour
    {
        public enum PivotHAlign
        {
            Left,
            Center,
            Right,
        }



        public enum PivotVAlign
        {
            Top,
            Middle,
            Bottom
        }

        [SerializeField]
        protected float m_Width;
        [SerializeField]
        protected float m_Height;
        [SerializeField]
        private Material material;

        [SerializeField]
        protected MeshFilter mf;
        [SerializeField]
        protected MeshRenderer mr;

        [SerializeField]
        protected PivotHAlign pivotHAlign = PivotHAlign.Center;
        [SerializeField]
        protected PivotVAlign pivotVAlign = PivotVAlign.Middle;

        void Awake()
        {
            Init();
            SetMesh();
        }

        public float width
        {
            get
            {
                return m_Width;
            }
            set
            {
                m_Width = value;
                UpdateMeshVertices();
            }
        }

        public float height
        {
            get
            {
                return m_Height;
            }
            set
            {
                m_Height = value;
                UpdateMeshVertices();
            }
        }

        protected void Init()
        {

            mf = gameObject.AddMissingComponent<MeshFilter>();
            mr = gameObject.AddMissingComponent<MeshRenderer>();
            // A new empty Mesh replaces any existing one each time Init runs.
            mf.sharedMesh = new Mesh();
            mr.material = material;
        }

        void OnValidate()
        {
            // In the editor, a lost reference or missing mesh triggers a full Init, and otherwise
            // the mesh is rebuilt in place and the material reapplied.
            if (mf == null || mr == null || mf.sharedMesh == null)
            {
                Init();
            }
            SetMesh();
            mr.material = material;
        }

        protected virtual void SetMesh()
        {

        }

        protected virtual void UpdateMeshVertices()
        {

        }
    }
}
