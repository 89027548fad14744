/*
 * Base class for mesh animations. It holds duration and delay ranges, and subclasses override
 * StartAnimation, which receives a direction flag.
 */
using UnityEngine;

namespace Car3D
{
    public class MeshAnimBase : MonoBehaviour
    {

        public float minDuration = 0.3f;
        public float maxDuration = 0.7f;
        public float minDelay = 0.3f;
        public float maxDelay = 0.8f;

        

        public virtual void StartAnimation(bool forward) { }

        
    }
}
