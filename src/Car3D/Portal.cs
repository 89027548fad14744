/*
 * Runs a portal transition between scene roots. Show opens the frame, pushes the frame and the
 * camera 50 units along z, and swaps the _MaskID values of the mask and scene materials halfway
 * through that push. It then closes the frame and destroys the portal before calling back. Reset
 * and ShowNew set the starting IDs, run Show and destroy the current scene at the end, and
 * isTweening stays true until then.
 */
using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;

namespace Car3D
{
    public class Portal : MonoBehaviour
    {
        public FrameGeometry frameGeo;              // Portal Frame
        public Car3D.RectGeometry frontMaskGeo;     // Front Mask
        public Car3D.RectGeometry backMaskGeo;      // Back Mask

        public Renderer frontMaskRenderer;
        public Renderer backMaskRenderer;

        public int frontMaskID = 1;

        public int backMaskID = 0;

        public Transform thisTf;
        public Shader replaceShader;
        public Shader replaceTransparentShader;
        public GameObject childRootGo;

        private string maskIDProperty = "_MaskID";
        private bool m_IsTweening;
        public bool isTweening
        {
            get
            {
                return m_IsTweening;
            }
        }

        private float width
        {
            get
            {
                return frameGeo.width;
            }
            set
            {
                frameGeo.width = value;
                // The masks stay 10 units narrower than the frame. Width 800 gives 790, and -4
                // gives -14.
                frontMaskGeo.width = value - 10;
                backMaskGeo.width = value - 10;
            }
        }
        private float height
        {
            get
            {
                return frameGeo.height;
            }
            set
            {
                frameGeo.height = value;
                frontMaskGeo.height = value - 10;
                backMaskGeo.height = value - 10;
            }
        }

        private void Show(MeshRenderer[] currentMRs, MeshRenderer[] nextMrs = null, Action completeCallback = null)
        {
            // The children stay hidden until PortalView completes at 0.5 s.
            childRootGo.SetActive(false);

            width = -4;
            height = 80;

            CameraOrbit.Instance.PortalView(0.5f, () =>
                {
                    childRootGo.SetActive(true);
                });

            // Timeline: height goes 80→350 from 0.5 to 0.8 s, then width goes -4→800 from 0.8 to
            // 1.2 s.
            DOTween.To(() => height, x => height = x, 350, 0.3f).SetDelay(0.5f);
            DOTween.To(() => width, x => width = x, 800, 0.4f).SetDelay(0.8f);

            float moveDurationTime = 1.6f;
            float moveDelayTime = 1.3f;

            // The push runs from 1.3 to 2.9 s.
            thisTf.DOLocalMoveZ(-50, moveDurationTime).SetEase(Ease.InOutSine).SetDelay(moveDelayTime);
            CameraOrbit.Instance.PortalMove(moveDurationTime, moveDelayTime);

            // The delay is 1.3 + 0.8 = 2.1 s, the midpoint of the push.
            StartCoroutine(MiddleAction(currentMRs, nextMrs, moveDelayTime + moveDurationTime * 0.5f));

            // The frame closes with width from 2.9 to 3.2 s and height from 3.2 to 3.4 s. Then the
            // portal is destroyed and completeCallback runs.
            DOTween.To(() => width, x => width = x, -4, 0.3f).SetDelay(moveDelayTime + moveDurationTime);
            DOTween.To(() => height, x => height = x, 80, 0.2f).SetDelay(moveDelayTime + moveDurationTime + 0.3f).OnComplete(() =>
                {
                    Destroy(gameObject); 

                    if (completeCallback != null)
                    {
                        completeCallback();
                    }
                });
        }

        IEnumerator MiddleAction(MeshRenderer[] currentMRs, MeshRenderer[] nextMRs, float delay)
        {
            yield return new WaitForSeconds(delay);

            // After the swap, the back mask and current scene use 1 and the next scene uses 0.
            // Unity's .material gives each renderer its own material instance.
            backMaskRenderer.material.SetInt(maskIDProperty, 1);
            if (currentMRs != null)
            {
                int count = currentMRs.Length;
                for (int i = 0; i < count; i++)
                {
                    currentMRs[i].material.SetInt(maskIDProperty, 1);
                }
            }

            if (nextMRs != null)
            {
                int count = nextMRs.Length;
                for (int i = 0; i < count; i++)
                {
                    nextMRs[i].material.SetInt(maskIDProperty, 0);
                }
            }
        }

        public void Reset(GameObject currentScene)
        {
            m_IsTweening = true;

            frontMaskID = 0;
            backMaskID = 1;

            // The IDs are crossed: the front mask renderer gets 1 and the back gets 0.
            frontMaskRenderer.material.SetInt(maskIDProperty, backMaskID);
            backMaskRenderer.material.SetInt(maskIDProperty, frontMaskID);

            // Only the current scene's renderers are switched, and that scene is destroyed when
            // the portal closes.
            Show(currentScene.GetComponentsInChildren<MeshRenderer>(), null, () =>
            {
                DestroyImmediate(currentScene);

                m_IsTweening = false;
            });
        }


        public void ShowNew(GameObject currentScene, GameObject nextScene)
        {
            m_IsTweening = true;

            frontMaskID = 1;
            backMaskID = 0;

            MeshRenderer[] currentMRs = null;
            MeshRenderer[] nextMRs = null;

            if (currentScene != null)
            {
                currentMRs = currentScene.GetComponentsInChildren<MeshRenderer>();
                int count = currentMRs.Length;
                for (int i = 0; i < count; i++)
                {
                    // Current scene renderers get 0 and next scene renderers get 1 until
                    // MiddleAction swaps them.
                    currentMRs[i].material.SetInt(maskIDProperty, backMaskID);
                }
            }

            if (nextScene != null)
            {
                nextMRs = nextScene.GetComponentsInChildren<MeshRenderer>();
                int count = nextMRs.Length;
                for (int i = 0; i < count; i++)
                {
                    nextMRs[i].material.SetInt(maskIDProperty, frontMaskID);
                }
            }

            Show(currentMRs, nextMRs, () =>
            {
                DestroyImmediate(currentScene);

                m_IsTweening = false;
            });
        }
    }
}
