/*
 * Names the shader keyword toggles used by body and hub materials. Hub_Key_Texture is the same
 * string as Key_Texture.
 */
using UnityEngine;

namespace Car3D
{
    public class SetGlobalShaderKeyword : MonoBehaviour
    {
        public const string Key_Texture = "_Texture_ON";
        public const string Key_PearlMap = "_PearlMap_ON";
        public const string Key_TagMap = "_TagMap_ON";
        public const string Key_Chameleon = "_Chameleon_ON";

        //hub
        public const string Hub_Key_Texture = "_Texture_ON";
        public const string Hub_Key_NoiseMap = "_NoiseMap_ON";
        public const string Hub_Key_UseVertexColor = "_UseVertexColor";

        /// <summary>
        /// Lists the four body keywords only; the hub keywords are not included.
        /// </summary>
        public static string[] Keywords =
        {
        Key_Texture,
        Key_PearlMap,
        Key_TagMap,
        Key_Chameleon
    };
    }
}
