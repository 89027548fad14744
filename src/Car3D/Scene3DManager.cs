/*
 * Switches environment scenes through a Portal transition, keeping cubemap, camera distance and
 * default light in step.
 */
using DG.Tweening;
using UnityEngine;

namespace Car3D {
	public class Scene3DManager : MonoBehaviour {
		static Scene3DManager Instance;
		GameObject prevSceneRoot;
		Portal prevPortal;
		Cubemap defaultCubeMap;
		[SerializeField]
		Light defaultLight;
		[SerializeField]
		GameObject scenePortalGo;

		/// <summary>
		/// Set in the constructor so static ChangeScene can reach the instance; only the last one
		/// constructed is kept.
		/// </summary>
		public Scene3DManager () {
			Instance = this;
		}

		void Start () {
			defaultCubeMap = SetGlobalShaderValue.Instance.cubeMap;
		}

		public static void ChangeScene (GameObject sceneGo = null) {
			if (Instance.prevPortal != null && Instance.prevPortal.isTweening) { //如果属于切换中，则先不处理
				return;
			}
			// With no scene given, returns to the default environment: cubemap, 110 distance,
			// default light on.
			if (sceneGo == null) {
				if (Instance.prevSceneRoot != null) {
					Portal currentPortal = GameObject.Instantiate (Instance.scenePortalGo).GetComponent<Portal> ();
					currentPortal.Reset (Instance.prevSceneRoot);
					SetGlobalShaderValue.Instance.SetCubeMap (Instance.defaultCubeMap);
					CameraOrbit.Instance.freeOrbitParameters.maxDistance = 110f;
					Instance.prevPortal = currentPortal;
					Instance.defaultLight.gameObject.SetActive (true);
				}
			} else {
				//屏蔽点击相同场景
				if (Instance.prevSceneRoot != null && Instance.prevSceneRoot.name.Replace ("(Clone)", string.Empty) == sceneGo.name) {
					return;
				}
				GameObject instantiateSceneGo = GameObject.Instantiate (sceneGo);
				Portal currentPortal = GameObject.Instantiate (Instance.scenePortalGo).GetComponent<Portal> ();

				currentPortal.ShowNew (Instance.prevSceneRoot, instantiateSceneGo);
				Instance.prevSceneRoot = instantiateSceneGo;
				// Every scene prefab needs a SceneRoot supplying its cubemap and camera distance.
				SceneRoot r = instantiateSceneGo.GetComponent<SceneRoot> ();
				SetGlobalShaderValue.Instance.SetCubeMap (r.cubeMap);
				CameraOrbit.Instance.freeOrbitParameters.maxDistance = r.maxDistance;
				Instance.prevPortal = currentPortal;
				Instance.defaultLight.gameObject.SetActive (false);
			}
		}
	}
}
