/*
 * Creates an exhaust-pipe close-up for a car model, plus two self-looping shape animations.
 * CarExhaustPipe, a child of the car, shrinks the car's other parts, places a shape prefab at the
 * pipe and tweens CameraOrbit in. A drag that moves the rig's angles 15 or more from where the
 * drag began reverses all of this. Show and Hide are gated by isTweening and isHubView, so each
 * runs only from the other's settled state. The rect and ring shapes start after a delay based on
 * ringIndex, and each cycle's completion restarts their tweens.
 */
using UnityEngine;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Car3D
{
    public class CarExhaustPipe : MonoBehaviour
    {
        /// <summary>
        /// Parallel arrays: originScales[i] is the starting scale of otherTfs[i], which lets Hide
        /// restore each part exactly.
        /// </summary>
        Transform[] otherTfs;
        Vector3[] originScales;

        GameObject shapeObj;

        /// <summary>
        /// Show records the camera state before moving it, and Hide replays it.
        /// </summary>
        Vector3 originalCameraRootPos;
        Vector3 originalCameraRootAngle;
        float originalCameraDistance;

        bool isHubView;
        bool isTweening;

        void Start()
        {
            Initialize();
        }

        void Initialize()
        {
            // The collected parts are the grandchildren of the car (this pipe's parent), skipping
            // children named ExhaustPipe or Wheel. The car's direct children themselves are never
            // scaled.
            Transform refCarTf = this.transform.parent;
            int childCount = refCarTf.childCount;

            List<Transform> otherTfList = new List<Transform>();
            List<Vector3> otherOriginScaleList = new List<Vector3>();
            for (int i = 0; i < childCount; i++)
            {
                Transform childTf = refCarTf.GetChild(i);
                if (childTf.name == "ExhaustPipe" || childTf.name == "Wheel")
                {
                    continue;
                }

                int childDepth0ChildCount = childTf.childCount;
                for (int j = 0; j < childDepth0ChildCount; j++)
                {
                    Transform childDepth0ChildTf = childTf.GetChild(j);
                    otherTfList.Add(childDepth0ChildTf);
                    otherOriginScaleList.Add(childDepth0ChildTf.localScale);
                }
            }

            otherTfs = otherTfList.ToArray();
            originScales = otherOriginScaleList.ToArray();
        }

        Vector3 dragBeginAngle;
        public void Show()
        {
            // Show does nothing while any transition is running or while the close-up is already
            // open.
            if (isTweening)
            {
                return;
            }

            if (isHubView)
            {
                return;
            }

            //1. scale down car
            int otherTfsCount = otherTfs.Length;
            for (int i = 0; i < otherTfsCount; i++)
            {
                Transform tf = otherTfs[i];
                // Each part gets its own random duration and delay, so parts vanish out of step,
                // all within 0.9 s.
                float durationTime = UnityEngine.Random.Range(0.2f, 0.5f);
                float delayTime = UnityEngine.Random.Range(0, 0.4f);

                tf.DOScale(0, durationTime).SetDelay(delayTime);
            }

            //2. create cycle object
            if (shapeObj == null)
            {
                // The shape is created once and reused. After Hide's DestroyImmediate, the field
                // compares equal to null under Unity's object check, so the next Show creates a
                // fresh one.
                shapeObj = GameObject.Instantiate(PrefabObjectHolder.Instance.exhaustPipeShapeGo) as GameObject;
            }

            Transform shapeObjTf = shapeObj.transform;
            Bounds pipeBounds = Utils.GetBounds(this.gameObject);
            Vector3 targetPos = pipeBounds.center;
            // The shape sits at the pipe's centre in x and y, but at the bounds' minimum z
            // (center.z - size.z/2).
            targetPos.z = pipeBounds.center.z - pipeBounds.size.z * 0.5f;
            shapeObjTf.position = targetPos;

            //3. camera tween
            originalCameraRootPos = CameraOrbit.Instance.cameraRootTf.position;
            originalCameraRootAngle = CameraOrbit.Instance.cameraRootTf.localEulerAngles;
            originalCameraDistance = -CameraOrbit.Instance.cameraTf.localPosition.z;
            // The drag handlers are subscribed only when the camera arrives, so drags during the
            // move are ignored. isTweening is set true after this call, and the completion
            // callback clears it on a later frame.
            CameraOrbit.Instance.HubView(targetPos, new Vector3(25.0f, 37.0f, 0f), -20f, 0.8f, () =>
                {
                    UICamera.onDrag += OnDrag;
                    UICamera.onDragEnd += OnDragEnd;
                    UICamera.onDragStart += OnDragBegin;

                    isHubView = true;
                    isTweening = false;
                });

            isTweening = true;
        }

        public void Hide()
        {
            if (isTweening)
            {
                return;
            }

            if (!isHubView)
            {
                return;
            }
            isTweening = true;
            // Unsubscribing first stops further drags from calling Hide again during the restore.
            UICamera.onDrag -= OnDrag;
            UICamera.onDragEnd -= OnDragEnd;
            UICamera.onDragStart -= OnDragBegin;

            //1. scale up to origin car
            int otherTfsCount = otherTfs.Length;
            for (int i = 0; i < otherTfsCount; i++)
            {
                Transform tf = otherTfs[i];
                float durationTime = UnityEngine.Random.Range(0.2f, 0.5f);
                float delayTime = UnityEngine.Random.Range(0, 0.4f);

                tf.DOScale(originScales[i], durationTime).SetDelay(delayTime);
            }

            //2. remove cycle object
            if (shapeObj != null)
            {
                // The shape is destroyed at once rather than at the end of the frame.
                DestroyImmediate(shapeObj);
            }

            //3. camera tween
            CameraOrbit.Instance.HubViewRestore(originalCameraRootPos, originalCameraRootAngle, originalCameraDistance, 0.8f, () =>
                {
                    isHubView = false;
                    isTweening = false;
                });
        }

        void OnDragBegin(GameObject go)
        {
            // Stores the reference angles for the 15 threshold in OnDrag.
            dragBeginAngle = CameraOrbit.Instance.cameraRootTf.eulerAngles;
        }

        void OnDrag(GameObject go, Vector2 delta)
        {
            if (UICamera.isOverUI)
            {
                return;
            }

            if (isTweening)
            {
                return;
            }

            // This measures the Euclidean distance between Euler triplets. For example, a yaw
            // moving from 37 to 52 reaches 15 and hides the close-up.
            if (Vector3.Distance(CameraOrbit.Instance.cameraRootTf.eulerAngles, dragBeginAngle) < 15f)
            {
                return;
            }

            this.Hide();
        }

        void OnDragEnd(GameObject go)
        {
            // A drag that ended without reaching Hide springs back to the close-up angles over 0.3
            // s. After Hide, isTweening is true, so this is skipped.
            if (!isTweening)
            {
                CameraOrbit.Instance.HubView(CameraOrbit.Instance.cameraRootTf.position, new Vector3(25.0f, 37.0f, 0f), -20f, 0.3f, null);
            }
        }
    }


    /// <summary>
    /// Pulses a RectMesh back and forth between narrow-long and wide-short, swapping its colour
    /// each cycle.
    /// </summary>
    public class CarExhaustPipeRectShape : MonoBehaviour
    {
        public RectMesh ringMeshShape;
        public int ringIndex;

        static float minWidth = 0.12f;
        static float maxWidth = 0.3f;

        static float minLength = 0.3f;
        static float maxLength = 0.4f;

        static float duration = 1f;
        static int meshCount = 8;

        Color32 startColor = new Color32(255, 0, 174, 128);
        Color32 endColor = new Color32(0, 160, 255, 128);

        IEnumerator Start()
        {
            ringMeshShape.color = startColor;
            ringMeshShape.length = maxLength;

            // The offset is ringIndex eighths of a second. For example, index 3 starts at 0.375 s,
            // spreading eight shapes over one cycle.
            yield return new WaitForSeconds(ringIndex * duration / meshCount);

            StartAnimation();
        }

        bool flip = false;
        void StartAnimation()
        {
            // When flip is true, width goes 0.12→0.3, length 0.4→0.3 and colour start→end. When
            // false, all three run in reverse.
            this.flip = !flip;

            ringMeshShape.width = flip ? minWidth : maxWidth;
            ringMeshShape.length = flip ? maxLength : minLength;
            ringMeshShape.color = flip ? startColor : endColor;

            // Only the width tween chains to the next cycle. The colour tween finishes 0.1 s
            // earlier, so the colour holds briefly before the next reset.
            DOTween.To(() => ringMeshShape.width, x => ringMeshShape.width = x, flip ? maxWidth : minWidth, duration).SetEase(Ease.InOutSine).OnComplete(StartAnimation);
            DOTween.To(() => ringMeshShape.length, x => ringMeshShape.length = x, flip ? minLength : maxLength, duration).SetEase(Ease.InOutSine);
            DOTween.To(() => (Color)ringMeshShape.color, x => ringMeshShape.color = x, flip ? endColor : startColor, duration - 0.1f).SetEase(Ease.InOutSine);
        }
    }

    /// <summary>
    /// Emits a ring that slides to local z -5 while widening and fading, then jumps back and
    /// repeats.
    /// </summary>
    public class CarExhaustPipeRingShape : MonoBehaviour
    {
        public RingMesh ringMeshShape;
        public int ringIndex;

        static float maxDistance = -5;
        static float minRadius = 1.0f;
        static float maxRadius = 2.0f;
        static float minRingWidth = 0.05f;
        static float maxRingWidth = 0.4f;
        static float duration = 3f;
        static int ringCount = 5;

        IEnumerator Start()
        {
            // Alpha 0 keeps the ring invisible during its staggered wait.
            ringMeshShape.color = new Color32(255, 0, 174, 0);

            // 3/5 = 0.6 s per index, so ring 4 starts at 2.4 s and five rings are spread evenly
            // across one 3 s cycle.
            yield return new WaitForSeconds(ringIndex * duration / ringCount);

            StartAnimation();
        }

        void StartAnimation()
        {
            // Each cycle snaps back to the start values before tweening again.
            ringMeshShape.cacheTransform.localPosition = new Vector3(0f, 0f, 0f);
            ringMeshShape.radius = minRadius;
            ringMeshShape.ringWidth = minRingWidth;
            ringMeshShape.color = new Color32(255, 0, 174, 128);

            // Only the move loops. The radius reaches 2 halfway through, and the colour and width
            // finish 0.1 s before the restart.
            ringMeshShape.cacheTransform.DOLocalMoveZ(maxDistance, duration).OnComplete(StartAnimation);
            DOTween.To(() => ringMeshShape.radius, x => ringMeshShape.radius = x, maxRadius, duration * 0.5f);
            DOTween.To(() => (Color)ringMeshShape.color, x => ringMeshShape.color = x, (Color)new Color32(0, 160, 255, 0), duration - 0.1f);
            DOTween.To(() => ringMeshShape.ringWidth, x => ringMeshShape.ringWidth = x, maxRingWidth, duration - 0.1f);
        }
    }
}
