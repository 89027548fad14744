/*
 * Draws each rendered camera image through circleAreaAlphaMat using Graphics.Blit.
 */
using UnityEngine;

public class RenderMaterialPostEffect : MonoBehaviour {
	public Material circleAreaAlphaMat;

	void Start () {
	}

	void OnRenderImage (RenderTexture src, RenderTexture dst) {
		Graphics.Blit (src, dst, circleAreaAlphaMat);
	}
}
