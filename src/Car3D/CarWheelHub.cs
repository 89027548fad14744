/*
 * Swaps the hub models on a car's wheels with short tween animations and lets callers restyle hub
 * parts through their renderers. Start or Initialize find the default HubAndTire transforms and
 * brake parts by child path. ChangeHub spawns replacement hubs and slides them in while the old
 * ones slide out. Reset shrinks the current hubs and brings the defaults back. The first ChangeHub
 * flies the camera to a close-up through CameraOrbit, and a later drag outside the UI restores the
 * saved pose. After each swap FindMaterialTarget rebuilds the renderer list that GetSharedMaterial
 * and ChangeMaterial read, so those two work only once ChangeHub or Reset has run.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Car3D {
	public class CarWheelHub : MonoBehaviour {
		const string Hub_Spoke = "Hub_Spoke";
		const string Hub_Rim_1 = "Hub_Rim_1";
		const string Hub_Rim_2 = "Hub_Rim_2";

		public Transform wheelRootTf;
		/// <summary>
		/// The hubs currently shown on the left side, one per index for Wheel_L_1 and Wheel_L_2.
		/// ChangeHub and Reset overwrite entries as soon as they start a swap. The empty default
		/// makes Start call Initialize unless the array is filled in the Inspector.
		/// </summary>
		public Transform[] leftWheelTfs = new Transform[0];
		public Transform[] rightWheelTfs = new Transform[0];
		/// <summary>
		/// The original hubs. ChangeHub only hides these instead of destroying them, so Reset can
		/// show them again; reference equality with the current arrays tells a default hub from a
		/// spawned one.
		/// </summary>
		public Transform[] DefaultleftWheelTfs;
		public Transform[] DefaultrightWheelTfs;
		public Transform[] DefaultOthers;//车默认轮胎，用于替换结束后把需要的较弱的轮胎（刹车盘等隐藏）
		/// <summary>
		/// Camera pose saved by BeginChangeHub and handed back to HubViewRestore in OnDrag.
		/// </summary>
		Vector3 originalCameraRootPos;
		Vector3 originalCameraRootAngle;
		float originalCameraDistance;
		/// <summary>
		/// True from the first ChangeHub until the camera restore finishes, so later swaps neither
		/// move the camera again nor overwrite the saved pose with the close-up one.
		/// </summary>
		bool isHubView;
		/// <summary>
		/// Makes ChangeHub and OnDrag return early while a swap is running.
		/// </summary>
		bool isTweening;

		/// <summary>
		/// Two entries per wheel index, right then left, each a three-slot array for Hub_Spoke,
		/// Hub_Rim_1 and Hub_Rim_2; a slot stays null when that child is missing.
		/// </summary>
		List<Renderer[]> targetRendererList;

		/// <summary>
		/// When the current arrays were assigned in the Inspector, only the defaults and brake
		/// parts are looked up and the assigned hubs are kept. transform.Find yields null for
		/// absent paths, so DefaultOthers may hold nulls, which every loop over it skips.
		/// </summary>
		void Start () {
			if (leftWheelTfs.Length == 0 || rightWheelTfs.Length == 0) {
				Initialize ();
			} else {
				DefaultleftWheelTfs = new Transform[] {
					transform.Find ("Wheel_L_1/HubAndTire"),
					transform.Find ("Wheel_L_2/HubAndTire")
				};
				DefaultrightWheelTfs = new Transform[] {
					transform.Find ("Wheel_R_1/HubAndTire"),
					transform.Find ("Wheel_R_2/HubAndTire")
				};
				DefaultOthers = new Transform[] {
					transform.Find ("Wheel_R_1/Brake"),
					transform.Find ("Wheel_R_2/Brake"),
					transform.Find ("Wheel_L_1/Brake"),
					transform.Find ("Wheel_L_2/Brake"),

					transform.Find ("Wheel_R_1/Braker"),
					transform.Find ("Wheel_R_2/Braker"),
					transform.Find ("Wheel_L_1/Braker"),
					transform.Find ("Wheel_L_2/Braker"),

					transform.Find ("Wheel_R_1/BrakeDisk"),
					transform.Find ("Wheel_R_2/BrakeDisk"),
					transform.Find ("Wheel_L_1/BrakeDisk"),
					transform.Find ("Wheel_L_2/BrakeDisk"),

					transform.Find ("Wheel_R_1/BrakeDisk2"),
					transform.Find ("Wheel_R_2/BrakeDisk2"),
					transform.Find ("Wheel_L_1/BrakeDisk2"),
					transform.Find ("Wheel_L_2/BrakeDisk2")
				};
			}

		}

		/// <summary>
		/// The current and default arrays start out pointing at the same transforms, which is what
		/// makes the equality checks in Reset and ChangeHub work.
		/// </summary>
		public void Initialize () {
			wheelRootTf = transform;
			DefaultleftWheelTfs = new Transform[] {
				transform.Find ("Wheel_L_1/HubAndTire"),
				transform.Find ("Wheel_L_2/HubAndTire")
			};
			DefaultrightWheelTfs = new Transform[] {
				transform.Find ("Wheel_R_1/HubAndTire"),
				transform.Find ("Wheel_R_2/HubAndTire")
			};
			leftWheelTfs = new Transform[] {
				transform.Find ("Wheel_L_1/HubAndTire"),
				transform.Find ("Wheel_L_2/HubAndTire")
			};

			rightWheelTfs = new Transform[] {
				transform.Find ("Wheel_R_1/HubAndTire"),
				transform.Find ("Wheel_R_2/HubAndTire")
			};

			DefaultOthers = new Transform[] {
				transform.Find ("Wheel_R_1/Brake"),
				transform.Find ("Wheel_R_2/Brake"),
				transform.Find ("Wheel_L_1/Brake"),
				transform.Find ("Wheel_L_2/Brake"),

				transform.Find ("Wheel_R_1/Braker"),
				transform.Find ("Wheel_R_2/Braker"),
				transform.Find ("Wheel_L_1/Braker"),
				transform.Find ("Wheel_L_2/Braker"),

				transform.Find ("Wheel_R_1/BrakeDisk"),
				transform.Find ("Wheel_R_2/BrakeDisk"),
				transform.Find ("Wheel_L_1/BrakeDisk"),
				transform.Find ("Wheel_L_2/BrakeDisk"),

				transform.Find ("Wheel_R_1/BrakeDisk2"),
				transform.Find ("Wheel_R_2/BrakeDisk2"),
				transform.Find ("Wheel_L_1/BrakeDisk2"),
				transform.Find ("Wheel_L_2/BrakeDisk2")
			};
		}

		/// <summary>
		/// For each index whose right hub is not the default, the current hub shrinks to 90% over
		/// 0.1 s. The default is then reparented in its place, grows from 0.9 to 1 over another 0.1
		/// s, and the spawned hub is destroyed. The left side is swapped under the same right-side
		/// condition, so both sides are expected to change together.
		/// </summary>
		public void Reset () {

			const float duration = 0.2f;
			for (int i = 0, l = rightWheelTfs.Length; i < l; i++) {
				Transform newRightHubTf = DefaultrightWheelTfs [i];
				Transform currentRightHubTf = rightWheelTfs [i];
				if (currentRightHubTf == newRightHubTf) {
					continue;
				}

				Transform temptRightTf = DefaultrightWheelTfs [i];
				// Hidden until the shrink completes so old and default hubs are never visible at
				// once.
				newRightHubTf.gameObject.SetActive (false);
				currentRightHubTf.DOScale (currentRightHubTf.localScale * 0.9f, duration * 0.5f).SetEase (Ease.InSine).OnComplete (() => {
					newRightHubTf.gameObject.SetActive (true);
					newRightHubTf.SetParent (currentRightHubTf.parent);
					newRightHubTf.localPosition = Vector3.zero;
					newRightHubTf.localScale = Vector3.one * 0.9f;
					newRightHubTf.DOScale (Vector3.one, duration * 0.5f).SetEase (Ease.OutSine);
					GameObject.DestroyImmediate (currentRightHubTf.gameObject);
					for (int j = 0; j < DefaultOthers.Length; j++) {
						if (DefaultOthers [j] != null) {
							DefaultOthers [j].gameObject.SetActive (true);
						}
					}
				});

				// The array entry changes before the tween ends, so a second Reset skips this
				// index and FindMaterialTarget below already sees the default hubs.
				rightWheelTfs [i] = newRightHubTf;
				Transform newLeftHubTf = DefaultleftWheelTfs [i];
				newLeftHubTf.gameObject.SetActive (false);
				Transform currentLeftHubTf = leftWheelTfs [i];
				Transform tempLeftTf = DefaultleftWheelTfs [i];
				currentLeftHubTf.DOScale (currentLeftHubTf.localScale * 0.9f, duration * 0.5f).SetEase (Ease.InSine).OnComplete (() => {
					newLeftHubTf.gameObject.SetActive (true);
					newLeftHubTf.SetParent (currentLeftHubTf.parent);
					newLeftHubTf.localPosition = Vector3.zero;
					newLeftHubTf.localScale = Vector3.one * 0.9f;
					newLeftHubTf.DOScale (Vector3.one, duration * 0.5f).SetEase (Ease.OutSine);
					GameObject.DestroyImmediate (currentLeftHubTf.gameObject);
				});

				leftWheelTfs [i] = newLeftHubTf;
			}
			FindMaterialTarget ();
		}

		/// <summary>
		/// Saves the camera distance as the negated local z, so a camera at z = -15 stores 15. It
		/// then takes 0.8 s to fly to the first left hub and calls completeCallback on arrival.
		/// </summary>
		void BeginChangeHub (Action completeCallback) {
			originalCameraRootPos = CameraOrbit.Instance.cameraRootTf.position;
			originalCameraRootAngle = CameraOrbit.Instance.cameraRootTf.localEulerAngles;
			originalCameraDistance = -CameraOrbit.Instance.cameraTf.localPosition.z;
			CameraOrbit.Instance.HubView (leftWheelTfs [0].position, new Vector3 (9.6f, 120.65f, 0), -15, 0.8f, completeCallback);
		}

		/// <summary>
		/// hubGo needs at least one prefab per wheel index, and each prefab is instantiated twice,
		/// once per side. On a first call, delay is 0.8: the old hub tilts at 0.8 s and slides out
		/// between 0.95 and 1.25 s. The new hub then slides in between 1.2 and 1.5 s and untilts
		/// between 1.55 and 1.65 s.
		/// </summary>
		public void ChangeHub (GameObject[] hubGo) {
			if (isTweening) {
				return;
			}

			float delay = 0;

			// The 0.8 s delay matches the camera tween, so the wheels move only once the camera
			// has arrived; the drag handler is also subscribed only then.
			if (!isHubView) {
				BeginChangeHub (() => {
					UICamera.onDrag += OnDrag;
				});
				isHubView = true;
				delay = 0.8f;
			}

			isTweening = true;

			for (int i = 0, l = rightWheelTfs.Length; i < l; i++) {
				Transform newRightHubTf = GameObject.Instantiate (hubGo [i]).transform;
				newRightHubTf.gameObject.SetActive (false);
				Transform currentRightHubTf = rightWheelTfs [i];
				Transform defaultRightHubTf = DefaultrightWheelTfs [i];
				Transform defaultLeftHubTf = DefaultleftWheelTfs [i];

				currentRightHubTf.DOLocalRotate (new Vector3 (45, 0, 0), 0.1f).SetDelay (delay);
				currentRightHubTf.DOLocalMoveX (20, 0.3f).SetDelay (0.15f + delay).OnComplete (() => {

					// Default hubs are hidden so Reset can reuse them, while spawned ones are
					// destroyed; brake parts are hidden along with them.
					if (currentRightHubTf == defaultRightHubTf) {
						currentRightHubTf.gameObject.SetActive (false);
					} else {
						GameObject.DestroyImmediate (currentRightHubTf.gameObject);
					}
					for (int j = 0; j < DefaultOthers.Length; j++) {
						if (DefaultOthers [j] != null) {
							DefaultOthers [j].gameObject.SetActive (false);
						}
					}

				});
				newRightHubTf.SetParent (currentRightHubTf.parent);
				// The new hub starts hidden 20 units out along local X, tilted 45°, and becomes
				// visible when its slide starts.
				newRightHubTf.localPosition = new Vector3 (20, 0, 0);
				newRightHubTf.localScale = Vector3.one;
				newRightHubTf.localEulerAngles = new Vector3 (45, 0, 0);
				newRightHubTf.DOLocalMoveX (0, 0.3f).SetDelay (0.4f + delay).OnStart (() => {
					newRightHubTf.gameObject.SetActive (true);
				});

				newRightHubTf.DOLocalRotate (Vector3.zero, 0.1f).SetDelay (0.75f + delay);
				rightWheelTfs [i] = newRightHubTf;

                

                Transform newLeftHubTf = GameObject.Instantiate (hubGo [i]).transform;
				newLeftHubTf.transform.localRotation = Quaternion.Euler (new Vector3 (180F, 0, 0));
				newLeftHubTf.gameObject.SetActive (false);
				Transform currentLeftHubTf = leftWheelTfs [i];

				// LocalAxisAdd adds -45° to the current rotation, unlike the right side, which
				// sets an absolute angle.
				currentLeftHubTf.DOLocalRotate (new Vector3 (-45, 0, 0), 0.1f, RotateMode.LocalAxisAdd).SetDelay (delay);
				currentLeftHubTf.DOLocalMoveX (-20, 0.3f).SetDelay (0.15f + delay).OnComplete (() => {
					if (currentLeftHubTf == defaultLeftHubTf) {
						currentLeftHubTf.gameObject.SetActive (false);
					} else {
						GameObject.DestroyImmediate (currentLeftHubTf.gameObject);
					}

				});

				newLeftHubTf.SetParent (currentLeftHubTf.parent);
				newLeftHubTf.localPosition = new Vector3 (-20, 0, 0);
				// Negative scale on all three axes mirrors the model for the left side; it ends
				// rotated 180° about X.
				newLeftHubTf.localScale = -Vector3.one;
				newLeftHubTf.localEulerAngles = new Vector3 (45, 0, 0);
				newLeftHubTf.DOLocalMoveX (0, 0.3f).SetDelay (0.4f + delay).OnStart (() => {
					newLeftHubTf.gameObject.SetActive (true);
					// isTweening is cleared when the left slide starts at 0.4 + delay, so a new
					// ChangeHub can be accepted before the untilt finishes.
					isTweening = false;
				});

				newLeftHubTf.DOLocalRotate (new Vector3 (180, 0, 0), 0.1f).SetDelay (0.75f + delay);
				leftWheelTfs [i] = newLeftHubTf;

			}

			// Runs at once even though the new hubs are still inactive; Transform.Find also
			// searches inactive children.
			FindMaterialTarget ();
		}

		/// <summary>
		/// Any drag not over UI while no swap runs sends the camera back. The handler unsubscribes
		/// first so the restore starts once, and both flags reset on completion so the next
		/// ChangeHub moves the camera again.
		/// </summary>
		void OnDrag (GameObject go, Vector2 delta) {
			if (UICamera.isOverUI) {
				return;
			}
			if (isTweening) {
				return;
			}
			UICamera.onDrag -= OnDrag;
			CameraOrbit.Instance.HubViewRestore (originalCameraRootPos, originalCameraRootAngle, originalCameraDistance, 0.8f, () => {
				isHubView = false;
				isTweening = false;
			});
		}


		/// <summary>
		/// With two wheels per side the list order is R0, L0, R1, L1, and slot indices 0, 1, 2 mean
		/// spoke, rim 1, rim 2.
		/// </summary>
		void FindMaterialTarget () {
			targetRendererList = new List<Renderer[]> ();
			for (int i = 0, l = rightWheelTfs.Length; i < l; i++) {
				var rTfArray = new Renderer[3];
				Transform tempTf = rightWheelTfs [i].Find ("Hub/Hub_Spoke");
				if (tempTf != null) {
					rTfArray [0] = tempTf.GetComponent<Renderer> ();
				}
				tempTf = rightWheelTfs [i].Find ("Hub/Hub_Rim_1");
				if (tempTf != null) {
					rTfArray [1] = tempTf.GetComponent<Renderer> ();
				}
				tempTf = rightWheelTfs [i].Find ("Hub/Hub_Rim_2");
				if (tempTf != null) {
					rTfArray [2] = tempTf.GetComponent<Renderer> ();
				}

				targetRendererList.Add (rTfArray);

				var lTfArray = new Renderer[3];

				tempTf = leftWheelTfs [i].Find ("Hub/Hub_Spoke");
				if (tempTf != null) {
					lTfArray [0] = tempTf.GetComponent<Renderer> ();
				}
				tempTf = leftWheelTfs [i].Find ("Hub/Hub_Rim_1");
				if (tempTf != null) {
					lTfArray [1] = tempTf.GetComponent<Renderer> ();
				}
				tempTf = leftWheelTfs [i].Find ("Hub/Hub_Rim_2");
				if (tempTf != null) {
					lTfArray [2] = tempTf.GetComponent<Renderer> ();
				}

				targetRendererList.Add (lTfArray);
			}

		}

		/// <summary>
		/// Reads only the first right hub, so other hubs are assumed to share its materials.
		/// Returns null when that part is missing.
		/// </summary>
		public Material GetSharedMaterial (int index) {
			Renderer r = targetRendererList [0] [index];
			if (r) {
				return r.sharedMaterial;
			}
			return null;
		}

		/// <summary>
		/// Sets the same material on that part of every hub, skipping hubs without it; assigning
		/// sharedMaterial avoids creating a per-renderer material copy.
		/// </summary>
		public void ChangeMaterial (int index, Material mat) {
			for (int i = 0, l = targetRendererList.Count; i < l; i++) {
				Renderer[] rdArray = targetRendererList [i];
				Renderer temptRd = rdArray [index];
				if (temptRd == null) {
					continue;
				}
				temptRd.sharedMaterial = mat;
			}
		}
	}
}
