/*
 * Exposes read-only, inspector-set scene data: a reflection cubemap and a camera maximum distance.
 */
using UnityEngine;

namespace Car3D
{
    public class SceneRoot : MonoBehaviour
    {
		[SerializeField]
		private Cubemap sceneReflectionMap;

        [SerializeField]
        private float cameraMaxDistance;

        public Cubemap cubeMap
		{
			get
			{
				return sceneReflectionMap;
			}
		}

        public float maxDistance
        {
            get
            {
                return cameraMaxDistance;
            }
        }
	}
}
