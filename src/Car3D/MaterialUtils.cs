/*
 * Turns a JSON material description into nested dictionaries and applies one such dictionary to a
 * Material. GetMatConfigDicFromString maps each top-level JSON key to a dictionary from
 * PropertyToDic holding ShaderName plus Keyword, Vector, Color, Float and Tex sections.
 * SetMaterialByDictionary then sets the shader, keywords, vectors, texture tiling, colors, floats
 * and textures, and reports which property names it touched. It indexes all six sections without
 * checking, so a config must contain every one.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Car3D {
	public class MaterialUtils {
		static Dictionary<string, int> tempDic;

		public MaterialUtils () {
		}

		/// <summary>
		/// Keys already in resultDic are kept, so when several JSON strings are merged into one
		/// dictionary the earliest config for a name wins.
		/// </summary>
		public static Dictionary<string, object> GetMatConfigDicFromString (string json, Dictionary<string, object> resultDic = null) {
			JsonData data = JsonMapper.ToObject (json);

			if (resultDic == null) {
				resultDic = new Dictionary<string, object> ();
			}

			foreach (string key in data.Keys) {
				var pDic = PropertyToDic (data [key]);
				if (!resultDic.ContainsKey (key)) {
					resultDic.Add (key, pDic);
				}
			}

			return resultDic;
		}

		/// <summary>
		/// Same as the full overload, but discards the lists of property names that were set.
		/// </summary>
		public static Material SetMaterialByDictionary (Dictionary<string, object> dic, Material mat) {
			List<string> _vectoList;
			List<string> _stList;
			List<string> _colorList;
			List<string> _floatList;
			return SetMaterialByDictionary (dic, mat, out _vectoList, out _stList, out _colorList, out _floatList);
		}

		public static Material SetMaterialByDictionary (Dictionary<string, object> dic, Material mat, out List<string> vectorList, out List<string> texScaleOffsetList, out List<string> colorList, out List<string> floatList) {
			string shaderName = dic ["ShaderName"].ToString ();
			SetGlobalShaderValue setGlobalShader = SetGlobalShaderValue.Instance;
			if (mat == null) {
				Debug.LogError ("材质不能为空！");
				vectorList = texScaleOffsetList = colorList = floatList = null;
				return null;
			} else {
				// The shader is swapped only when its name differs, so a material already on the
				// right shader keeps it.
				if (mat.shader.name != shaderName) {
					mat.shader = setGlobalShader.GetShader (shaderName);
				}
			}

			//设置关键字
			Dictionary<string, bool> keywordBoolDic = (Dictionary<string, bool>)dic ["Keyword"];
			foreach (var kwb in keywordBoolDic) {
				if (kwb.Value) {
					mat.EnableKeyword (kwb.Key);
				} else {
					mat.DisableKeyword (kwb.Key);
				}
			}

			//设置贴图缩放、平移
			Dictionary<string, string> dicVector = (Dictionary<string, string>)dic ["Vector"];
			vectorList = new List<string> ();
			texScaleOffsetList = new List<string> ();
			Vector4 tempV = Vector4.zero;

			string texST = "_ST";
			string targetTest = string.Empty;
			foreach (var sp_V in dicVector) {
				tempV = tempV.FromString(sp_V.Value);
				if (sp_V.Key.EndsWith (texST)) {
					// A key such as "_MainTex_ST" becomes "_MainTex", and the vector is applied as
					// that texture's scale and offset instead of as a vector property.
					targetTest = sp_V.Key.Remove (sp_V.Key.IndexOf (texST), texST.Length);
					mat.SetTextureScale (targetTest, tempV.ToTexScale ());
					mat.SetTextureOffset (targetTest, tempV.ToTexOffset ());
					texScaleOffsetList.Add (targetTest);
				} else {
					mat.SetVector (sp_V.Key, tempV);
					vectorList.Add (sp_V.Key);
				}
			}

			//颜色参数必须是Hex格式
			Dictionary<string, string> dicColor = (Dictionary<string, string>)dic ["Color"];
			colorList = new List<string> ();
			foreach (var sp_Color in dicColor) {
				Color tempC = default (Color).FromString(sp_Color.Value); 
				// Alpha is forced to 1 whatever the parsed color held.
				tempC.a = 1.0f;
				mat.SetColor (sp_Color.Key, tempC);
				colorList.Add (sp_Color.Key); 
			}

			//设置单个浮点数
			Dictionary<string, string> dicFloat = (Dictionary<string, string>)dic ["Float"];
			floatList = new List<string> ();
			foreach (var sp_Float in dicFloat) {
				// float.Parse without a culture uses the device's current number format.
				float F = float.Parse (sp_Float.Value);
				mat.SetFloat (sp_Float.Key, F);
				floatList.Add (sp_Float.Key);
			}

			//设置贴图
			Dictionary<string, string> dicTex = (Dictionary<string, string>)dic ["Tex"];
			foreach (var sp_Tex in dicTex) {
				Texture2D tex = setGlobalShader.GetTexture (sp_Tex.Value);
				// A name GetTexture can't resolve leaves null, which clears that texture slot.
				mat.SetTexture (sp_Tex.Key, tex == null ? null : tex);
			}

			return mat;
		}

		/// <summary>
		/// Each known section is re-serialized and read back as a typed dictionary; Keyword values
		/// must be JSON booleans and the other sections strings. Unknown property names are
		/// ignored.
		/// </summary>
		static Dictionary<string, object> PropertyToDic (JsonData jdata) {
			Dictionary<string, object> resultDic = new Dictionary<string, object> ();
			foreach (string pName in jdata.Keys) {
				switch (pName) {
				case "ShaderName":
					resultDic.Add (pName, jdata [pName].ToString ());
					break;
				case "Keyword":
					Dictionary<string, bool> bDic = JsonMapper.ToObject<Dictionary<string, bool>> (jdata [pName].ToJson ());
					resultDic.Add (pName, bDic);
					break;
				case "Vector":
					Dictionary<string, string> forStDic = JsonMapper.ToObject<Dictionary<string, string>> (jdata [pName].ToJson ());
					resultDic.Add (pName, forStDic);
					break;
				case "Color":
					Dictionary<string, string> forColorDic = JsonMapper.ToObject<Dictionary<string, string>> (jdata [pName].ToJson ());
					resultDic.Add (pName, forColorDic);
					break;
				case "Float":
					Dictionary<string, string> forFloatDic = JsonMapper.ToObject<Dictionary<string, string>> (jdata [pName].ToJson ());
					resultDic.Add (pName, forFloatDic);
					break;
				case "Tex":
					Dictionary<string, string> forTexDic = JsonMapper.ToObject<Dictionary<string, string>> (jdata [pName].ToJson ());
					resultDic.Add (pName, forTexDic);
					break;
				}
			}

			return resultDic;
		}
	}
}
