/*
 * Renders each material on a sphere into a 128-pixel texture and packs all the shots into one
 * square atlas, returning the atlas and each shot's UV rectangle.
 */
using UnityEngine;

namespace Car3D {
	//本脚本可以同时渲染多个材质，获得一张拼接贴图
	//使用本脚本的时候需要在需要渲染的摄像机的后面挂上渲染后处理PostEffect脚本
	public class RenderMaterialShot : MonoBehaviour {
		public struct MaterialShotData {
			public Texture2D mainTexture;
			public Rect[] uvAreas;
		}

		const int UITextureSize = 128;

		int maxCount = 32;

		public Camera thisCamera;
		public MeshRenderer sphereMr;

		void Start () {
		}

		public MaterialShotData RenderToTextureByMaterial (Material[] matList) {
			// The active render texture is saved here and restored at the end.
			RenderTexture tempRt = RenderTexture.active;
			RenderTexture uiRt = RenderTexture.GetTemporary (UITextureSize, UITextureSize, 0);
			thisCamera.targetTexture = uiRt;

			int matCount = matList.Length;
			// Four materials give sqrt 2, so 3 cells per row and a 384-pixel atlas; a spare cell
			// is added even for perfect squares.
			int cellCount = (int)Mathf.Sqrt (matCount) + 1;
			int finalTextureSize = cellCount * UITextureSize;
			Texture2D finalTexture = new Texture2D (finalTextureSize, finalTextureSize);
			// The all-zero array clears the atlas to transparent black.
			Color32[] tempColor32 = new Color32[finalTextureSize * finalTextureSize];
			finalTexture.SetPixels32 (tempColor32);

			int tempX = 0;
			int tempY = 0;

			Rect temptRect = new Rect (0, 0, UITextureSize, UITextureSize);
			float normalCoordinateValue = 1.0f / finalTextureSize;
			float finalVectorValue = UITextureSize * normalCoordinateValue;

			MaterialShotData resultData = new MaterialShotData ();
			resultData.uvAreas = new Rect[matCount];

			for (int i = 0; i < matCount; i++) {
				sphereMr.material = matList [i];

				thisCamera.Render ();

				RenderTexture.active = uiRt;

				finalTexture.ReadPixels (temptRect, tempX, tempY);

				// In a 384 atlas, the second shot at x = 128 gets rect (1/3, 0, 1/3, 1/3).
				Rect uvArea = new Rect (tempX * normalCoordinateValue, tempY * normalCoordinateValue, finalVectorValue, finalVectorValue);

				resultData.uvAreas [i] = uvArea;
				tempX += UITextureSize;
				if (tempX + UITextureSize > finalTextureSize) {
					tempX = 0;
					tempY += UITextureSize;
				}
			}
			finalTexture.Apply ();
			resultData.mainTexture = finalTexture;

			RenderTexture.ReleaseTemporary (uiRt);

			RenderTexture.active = tempRt;

			return resultData;
		}
	}
}
