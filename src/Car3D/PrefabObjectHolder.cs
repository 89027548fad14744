/*
 * Holds the exhaust pipe prefab. The constructor sets Instance to the most recently constructed
 * holder.
 */
using UnityEngine;

namespace Car3D
{
    // 储存prefab
    public class PrefabObjectHolder : MonoBehaviour
    {
        public static PrefabObjectHolder Instance;

        public GameObject exhaustPipeShapeGo;

        public PrefabObjectHolder()
        {
            Instance = this;
        }
    }
}
