/*
 * Builds flat panel meshes in the XY plane and drives the tweened camera rig that orbits the car.
 * FrameGeometry and RectGeometry both write into the mesh on the base class's mf:
 * UpdateMeshVertices places the corners around a pivot, and SetMesh then adds triangles, UVs and
 * +Z normals, which must come after the vertices so that the array lengths match. FrameGeometry
 * uses a 3×3 grid, so its borders keep a fixed size and texture margin while the middle stretches.
 * CameraOrbit is a singleton made on first use: a root transform that moves and turns, with a
 * child camera that slides along local z.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

namespace Car3D
{
    /// <summary>
    /// A stretchable frame. Each border value is used twice: as a distance in mesh units for the
    /// vertices, and as a texel count for the UVs.
    /// </summary>
    public class FrameGeometry : BaseGeometry
    {
        [SerializeField]
        private int borderLeft;

        [SerializeField]
        private int borderRight;

        [SerializeField]
        private int borderTop;

        [SerializeField]
        private int borderBottom;

        /// <summary>
        /// Full texture size in texels, used to turn border texels into UV fractions. It must be
        /// nonzero, because 1/0 gives infinity.
        /// </summary>
        [SerializeField]
        private int texFullWidth;

        [SerializeField]
        private int texFullHeight;

        protected override void SetMesh()
        {
            // Vertices come first because the vertexCount read below is used to size the normals,
            // and the uv array and triangle indices up to 15 have to fit the new 16-vertex grid.
            UpdateMeshVertices();
            int[] allTriangles = null;
            Vector2[] uvCoords = null;

            float leftUVX, leftTopUVX, rightTopUVX, rightUVX;
            float bottomUVY, bottomTopUVY, topTopUVY, topUVY;

            List<int> triangles = new List<int>();

            // There are 3×3 cells on a 4×4 vertex grid stored row by row, so each vertex row has a
            // stride of 4.
            int m_Cols = 3;
            int m_Rows = 3;

            int index = 0;
            for (int y = 0; y < m_Rows; y++)
            {
                for (int x = 0; x < m_Cols; x++)
                {
                    // index + x is the lower-left vertex of cell (x, y), and the two triangles
                    // reach into the row above (+4, +5). For cell (0,0) this gives 0,4,5 and
                    // 0,5,1; for cell (2,2), index 8 plus x 2 gives 10,14,15 and 10,15,11.
                    int bottomRight = index + x;

                    triangles.Add(bottomRight);
                    triangles.Add(bottomRight + m_Cols + 1);
                    triangles.Add(bottomRight + m_Cols + 2);
                    triangles.Add(bottomRight);
                    triangles.Add(bottomRight + m_Cols + 2);
                    triangles.Add(bottomRight + 1);
                }
                // Advance by 4, not 3: the fourth vertex of a row is only a right edge, so the
                // next row of cells starts on the next vertex row.
                index += m_Cols + 1;
            }

            allTriangles = triangles.ToArray(); 
            uvCoords = new Vector2[(m_Cols + 1) * (m_Rows + 1)];

            // Border texels become UV fractions. For example, borderLeft 10 with texFullWidth 100
            // puts the inner left column at u = 0.1.
            float uSize = 1.0f / texFullWidth;
            float vSize = 1.0f / texFullHeight;

            leftUVX = 0;
            leftTopUVX = leftUVX + borderLeft * uSize;
            rightUVX = 1;
            rightTopUVX = rightUVX - borderRight * uSize;

            topUVY = 1;
            topTopUVY = topUVY - borderTop * vSize;
            bottomUVY = 0;
            bottomTopUVY = bottomUVY + borderBottom * vSize;

            // The UV rows match the vertex rows of UpdateMeshVertices index for index, so every
            // border cell samples exactly its texel margin however wide the middle becomes.
            uvCoords [0] = new Vector2 (leftUVX, bottomUVY);
            uvCoords [1] = new Vector2 (leftTopUVX, bottomUVY);
            uvCoords [2] = new Vector2 (rightTopUVX, bottomUVY);
            uvCoords [3] = new Vector2 (rightUVX, bottomUVY);

            uvCoords[4] = new Vector2(leftUVX, bottomTopUVY);
            uvCoords[5] = new Vector2(leftTopUVX, bottomTopUVY);
            uvCoords[6] = new Vector2(rightTopUVX, bottomTopUVY);
            uvCoords[7] = new Vector2(rightUVX, bottomTopUVY);

            uvCoords[8] = new Vector2(leftUVX, topTopUVY);
            uvCoords[9] = new Vector2(leftTopUVX, topTopUVY);
            uvCoords[10] = new Vector2(rightTopUVX, topTopUVY);
            uvCoords[11] = new Vector2(rightUVX, topTopUVY);

            uvCoords[12] = new Vector2(leftUVX, topUVY);
            uvCoords[13] = new Vector2(leftTopUVX, topUVY);
            uvCoords[14] = new Vector2(rightTopUVX, topUVY);
            uvCoords[15] = new Vector2(rightUVX, topUVY);

            // Normals are sized from the mesh's current vertex count, which is 16 after the call
            // above, and all face +Z.
            int vertexCount = mf.sharedMesh.vertexCount;
            Vector3[] normals = new Vector3[vertexCount];
            for (int i = 0; i < vertexCount; i++)
            {
                normals[i] = new Vector3(0f, 0f, 1f);
            }

            mf.sharedMesh.triangles = allTriangles;
            mf.sharedMesh.uv = uvCoords;
            mf.sharedMesh.normals = normals;
        }

        protected override void UpdateMeshVertices()
        {
            // The offset shifts the whole rectangle against the local origin. With m_Width 800:
            // Left spans x from -800 to 0, Center from -400 to 400, Right from 0 to 800.
            // Vertically, Top gives y from -m_Height to 0 and Bottom gives 0 to m_Height.
            Vector3 offsetOriginPoint = Vector3.zero;
            switch (this.pivotHAlign)
            {
                case PivotHAlign.Left:
                    offsetOriginPoint.x = -this.m_Width * 0.5f;
                    break;
                case PivotHAlign.Center:
                    offsetOriginPoint.x = 0f;
                    break;
                case PivotHAlign.Right:
                    offsetOriginPoint.x = this.m_Width * 0.5f;
                    break;
            }
            switch (this.pivotVAlign)
            {
                case PivotVAlign.Top:
                    offsetOriginPoint.y = -this.m_Height * 0.5f;
                    break;
                case PivotVAlign.Middle:
                    offsetOriginPoint.y = 0f;
                    break;
                case PivotVAlign.Bottom:
                    offsetOriginPoint.y = this.m_Height * 0.5f;
                    break;
            }

            Vector3[] vertices = new Vector3[(3 + 1) * (3 + 1)];
            float leftX, leftTopX, rightTopX, rightX;
            float bottomY, bottomTopY, topTopY, topY;

            float z = 0f;

            float halfWidth = m_Width * 0.5f;
            float halfHeight = m_Height * 0.5f;

            leftX = -halfWidth + offsetOriginPoint.x;
            // Borders are added in unscaled mesh units, so the corner cells keep their size and
            // the middle absorbs the rest. For example, width 800 with 20-unit side borders puts
            // the inner columns at -380 and 380 under Center.
            leftTopX = leftX + this.borderLeft;

            rightX = halfWidth + offsetOriginPoint.x;
            rightTopX = rightX - this.borderRight;

            bottomY = -halfHeight + offsetOriginPoint.y;
            bottomTopY = bottomY + this.borderBottom;

            topY = halfHeight + offsetOriginPoint.y;
            topTopY = topY - this.borderTop;

            vertices [0] = new Vector3 (leftX, bottomY, z);
            vertices [1] = new Vector3 (leftTopX, bottomY, z);
            vertices [2] = new Vector3 (rightTopX, bottomY, z);
            vertices [3] = new Vector3 (rightX, bottomY, z);

            vertices [4] = new Vector3 (leftX, bottomTopY, z);
            vertices [5] = new Vector3 (leftTopX, bottomTopY, z);
            vertices [6] = new Vector3 (rightTopX, bottomTopY, z);
            vertices [7] = new Vector3 (rightX, bottomTopY, z);

            vertices [8] = new Vector3 (leftX, topTopY, z);
            vertices [9] = new Vector3 (leftTopX, topTopY, z);
            vertices [10] = new Vector3 (rightTopX, topTopY, z);
            vertices [11] = new Vector3 (rightX, topTopY, z);

            vertices [12] = new Vector3 (leftX, topY, z);
            vertices [13] = new Vector3 (leftTopX, topY, z);
            vertices [14] = new Vector3 (rightTopX, topY, z);
            vertices [15] = new Vector3 (rightX, topY, z);

            // Init is called when the filter, renderer or mesh is missing, just before the write
            // through mf.sharedMesh. The vertex array above is built without them.
            if (!mf || !mr || !mf.sharedMesh)
            {
                Init();
            }

            this.mf.sharedMesh.vertices = vertices;
        }
    }

    /// <summary>
    /// A single quad with two triangles, using the same pivot rules as FrameGeometry.
    /// </summary>
    public class RectGeometry : BaseGeometry
    {
        protected override void SetMesh()
        {
            UpdateMeshVertices();
            // The vertices are 0 bottom-left, 1 bottom-right, 2 top-left and 3 top-right. These
            // triangles are therefore (bottom-left, top-left, top-right) and (bottom-left,
            // top-right, bottom-right), with the same winding as the frame cells.
            int[] allTriangles = new int[]
            {
                0, 2, 3, 0, 3, 1
            };

            Vector2[] uvCoords = new Vector2[4];

            // The UV corners follow the vertex corners, so the whole texture spans the quad once.
            uvCoords [0] = new Vector2 (0, 0);
            uvCoords [1] = new Vector2 (1, 0);
            uvCoords [2] = new Vector2 (0, 1);
            uvCoords [3] = new Vector2 (1, 1);

            int vertexCount = mf.sharedMesh.vertexCount;
            Vector3[] normals = new Vector3[vertexCount];
            for (int i = 0; i < vertexCount; i++)
            {
                normals[i] = new Vector3(0f, 0f, 1f);
            }

            mf.sharedMesh.triangles = allTriangles;
            mf.sharedMesh.uv = uvCoords;
            mf.sharedMesh.normals = normals;
        }

        protected override void UpdateMeshVertices()
        {
            Vector3 offsetOriginPoint = Vector3.zero;
            switch (this.pivotHAlign)
            {
                case PivotHAlign.Left:
                    offsetOriginPoint.x = -this.m_Width * 0.5f;
                    break;
                case PivotHAlign.Center:
                    offsetOriginPoint.x = 0f;
                    break;
                case PivotHAlign.Right:
                    offsetOriginPoint.x = this.m_Width * 0.5f;
                    break;
            }
            switch (this.pivotVAlign)
            {
                case PivotVAlign.Top:
                    offsetOriginPoint.y = -this.m_Height * 0.5f;
                    break;
                case PivotVAlign.Middle:
                    offsetOriginPoint.y = 0f;
                    break;
                case PivotVAlign.Bottom:
                    offsetOriginPoint.y = this.m_Height * 0.5f;
                    break;
            }

            Vector3[] vertices = new Vector3[4];

            float x1, x2, x3, x4;
            float y1, y2, y3, y4;
            float z = 0f;

            float halfWidth = m_Width * 0.5f;
            float halfHeight = m_Height * 0.5f;

            // Example with m_Width 790 and Center: x1 = x3 = -395 and x2 = x4 = 395.
            x1 = -halfWidth + offsetOriginPoint.x;
            x2 = x1 + m_Width;
            x3 = x1;
            x4 = x2;

            y1 = -halfHeight + offsetOriginPoint.y;
            y2 = y1;
            y3 = y1 + m_Height;
            y4 = y3;

            vertices[0] = new Vector3(x1, y1, z);
            vertices[1] = new Vector3(x2, y2, z);
            vertices[2] = new Vector3(x3, y3, z);
            vertices[3] = new Vector3(x4, y4, z);

            if (!mf || !mr || !mf.sharedMesh)
            {
                Init();
            }

            this.mf.sharedMesh.vertices = vertices;
        }
    }

    /// <summary>
    /// The camera rig that orbits the car: cameraRootTf is the pivot, cameraTf the camera on it at
    /// distance -z. The views tween the rig; with no rig in the scene one is made on first use.
    /// </summary>
    public class CameraOrbit : MonoBehaviour
    {
        [System.Serializable]
        public class OrbitParameters
        {
            /// <summary>
            /// Half of this is the camera's default pull-back: with 110, Awake and PortalView put
            /// the camera at local z -55.
            /// </summary>
            public float maxDistance = 110f;
        }

        /// <summary>
        /// Each Awake overwrites this, so the most recently awoken rig is the one returned.
        /// </summary>
        static CameraOrbit instance;
        public OrbitParameters freeOrbitParameters = new OrbitParameters();
        public Transform cameraRootTf;
        public Transform cameraTf;

        public static CameraOrbit Instance
        {
            get
            {
                // On a new, active GameObject, AddComponent runs Awake immediately, and Awake sets
                // instance, so the return below gives the new component.
                if (instance == null)
                {
                    new GameObject("CameraOrbit").AddComponent<CameraOrbit>();
                }
                return instance;
            }
        }

        void Awake()
        {
            instance = this;
            // With no root assigned, the rig turns and moves its own transform.
            if (cameraRootTf == null) cameraRootTf = transform;
            if (cameraTf == null)
            {
                var cam = new GameObject("Camera");
                cam.AddComponent<Camera>();
                cameraTf = cam.transform;
                // Passing false keeps local values, so the localPosition set next is measured from
                // the root.
                cameraTf.SetParent(cameraRootTf, false);
                cameraTf.localPosition = new Vector3(0, 0, -freeOrbitParameters.maxDistance * 0.5f);
            }
        }

        Tweener View(Vector3 rootPos, Vector3 rootAngles, float z, float duration)
        {
            // All three tweens start in the same call with one duration. Only the camera's z tween
            // is returned, and callers attach completion to it.
            cameraRootTf.DOMove(rootPos, duration);
            cameraRootTf.DOLocalRotate(rootAngles, duration);
            return cameraTf.DOLocalMoveZ(z, duration);
        }

        /// <summary>Turns the camera onto targetPos from the given angles; distance is the camera's z.</summary>
        public void HubView(Vector3 targetPos, Vector3 angles, float distance, float duration, System.Action onComplete)
        {
            // distance is used as z unchanged, so callers pass a negative number: -20 puts the
            // camera 20 units down the root's local -z.
            View(targetPos, angles, distance, duration).OnComplete(() => { if (onComplete != null) onComplete(); });
        }

        /// <summary>Puts the rig back where HubView found it; distance is the camera's distance (-z).</summary>
        public void HubViewRestore(Vector3 rootPos, Vector3 rootAngles, float distance, float duration, System.Action onComplete)
        {
            // Negation turns the stored positive distance back into z. A camera saved at z -55 is
            // stored as 55 and returns to -55.
            View(rootPos, rootAngles, -distance, duration).OnComplete(() => { if (onComplete != null) onComplete(); });
        }

        /// <summary>Faces the portal straight on.</summary>
        public void PortalView(float duration, System.Action onComplete)
        {
            // The root stays where it is, its local rotation goes to zero, and the camera returns
            // to half of maxDistance, which is -55 with the default.
            View(cameraRootTf.position, Vector3.zero, -freeOrbitParameters.maxDistance * 0.5f, duration).OnComplete(() => { if (onComplete != null) onComplete(); });
        }

        /// <summary>Follows the portal as it moves towards the camera.</summary>
        public void PortalMove(float duration, float delay)
        {
            // The target is computed from z at the moment of the call, not when the delay ends. In
            // Portal.Show this runs with the same duration and delay as the portal's own move, so
            // both travel 50 units along z together.
            cameraTf.DOLocalMoveZ(cameraTf.localPosition.z - 50, duration).SetEase(Ease.InOutSine).SetDelay(delay);
        }
    }
}
