/*
 * Component holding one public int, float and string, the string empty by default.
 */
using UnityEngine;

public class UiData : MonoBehaviour {
	public int intData;
	public float FloatData;
	public string StringData = string.Empty;
}
