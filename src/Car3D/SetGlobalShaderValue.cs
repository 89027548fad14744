/*
 * Sets the textures that all shaders share and provides lookups into the common texture and shader
 * lists. The constructor sets Instance. SetValue runs on Start, on every inspector change, and
 * from Car3DManager.Start. It pushes the cube map to _CubeMap and the reflection probe, pushes the
 * pearl map to _PearlMap, and always sets CUBE_LOD_STEPS.
 */
using UnityEngine;
namespace Car3D
{
    public class SetGlobalShaderValue : MonoBehaviour
    {
        public static SetGlobalShaderValue Instance;

        public Cubemap cubeMap;
        public Texture2D pearlMap;

        public Texture2D[] commonTextures; //所有Prefab的贴图都从这里面选定
        public Shader[] commonShaders;

        public ReflectionProbe reflectionProbe;

        public SetGlobalShaderValue()
        {
            Instance = this;
        }

        void Start()
        {
            SetValue();
        }

        void OnValidate()
        {
            SetValue();
        }

        public void SetValue()
        {
            if (cubeMap != null)
            {
                Shader.SetGlobalTexture("_CubeMap", cubeMap);
                // Whenever cubeMap is assigned, reflectionProbe must be assigned too. The probe is
                // given the same cubemap that shaders read through _CubeMap.
                reflectionProbe.customBakedTexture = cubeMap;
            }
            if (pearlMap != null)
            {
                Shader.SetGlobalTexture("_PearlMap", pearlMap);
            }

            // Written on every call, whether or not the null checks above passed.
            Shader.SetGlobalFloat("CUBE_LOD_STEPS", 5);
        }

        /// <summary>
        /// 从公共贴图资源文件中获取贴图（不包括CubeMap)
        /// </summary>
        /// <param name="texName">Texture name.</param>
        public Texture2D GetTexture(string texName)
        {
            // Searches in order and skips empty slots. The first texture whose asset name matches
            // is returned, so the earlier entry wins when names repeat; if none matches, the
            // result is null.
            int count = commonTextures.Length;
            for (int i = 0; i < count; i++)
            {
                if (commonTextures[i] == null)
                    continue;
                if (commonTextures[i].name == texName)
                {
                    return commonTextures[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 根据Index 获取公共贴图
        /// </summary>
        /// <returns>The texture.</returns>
        /// <param name="index">Index.</param>
        public Texture2D GetTexture(int index)
        {
            // Only the upper bound is checked. With three textures, index 5 falls back to
            // commonTextures[0]. A negative index, or an empty array, still throws
            // IndexOutOfRangeException.
            if (index >= commonTextures.Length)
            {
                index = 0;
                Debug.LogError("Index out of range, change to default value 0");
            }
            return commonTextures[index];
        }

        /// <summary>
        /// 从公共Shader资源中获取Shader
        /// </summary>
        /// <returns>The shader.</returns>
        /// <param name="shaderName">Shader name.</param>
        public Shader GetShader(string shaderName)
        {
            // Returns the first shader whose name matches exactly, or null if there is none.
            int count = commonShaders.Length;
            for (int i = 0; i < count; i++)
            {
                if (commonShaders[i].name == shaderName)
                {
                    return commonShaders[i];
                }
            }
            return null;
        }

        public void SetCubeMap(Cubemap cube)
        {
            // Also stores the cube, so later SetValue calls keep pushing it.
            cubeMap = cube;
            Shader.SetGlobalTexture("_CubeMap", cubeMap);	//设置所有Shader公用的CubeMap
            reflectionProbe.customBakedTexture = cubeMap;
        }
    }

}
