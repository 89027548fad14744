/*
 * Writes queue to the renderer's shared material on start and on each Inspector edit, affecting
 * every object using it.
 */
using UnityEngine;

/// <summary>
/// 用于设置透明队列方便查看。
/// </summary>
[ExecuteInEditMode]
public class SetRenderQueue : MonoBehaviour {
	public int queue;

	void Start () {
		gameObject.GetComponent<Renderer>().sharedMaterial.renderQueue = queue;
	}

	void OnValidate () {
		gameObject.GetComponent<Renderer>().sharedMaterial.renderQueue = queue;
	}
}
