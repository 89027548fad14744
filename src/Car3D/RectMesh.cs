/*
 * A coloured rectangle for the exhaust-pipe effect: a RectGeometry whose height is its length.
 */
using UnityEngine;

namespace Car3D
{
    public class RectMesh : RectGeometry
    {
        public float length
        {
            get { return height; }
            set { height = value; }
        }

        public Color32 color
        {
            get { return mr.material.color; }
            set { mr.material.color = value; }
        }
    }
}
