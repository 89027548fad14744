/*
 * Wraps one renderer's material for CarBodyColor. Start captures the renderer's own material
 * instance, the setters write fixed wave and colour shader properties to it, and CopyMaterial
 * makes it match a target material. No member works before Start has run.
 */
using UnityEngine;

namespace Car3D
{
    public class ColorItem : MonoBehaviour
    {
        Material thisMaterial;
        Material thisSharedMaterial;

        void Start()
        {
            Renderer renderer = gameObject.GetComponent<Renderer>();
            // Reading material first gives the renderer its own instance, so sharedMaterial read
            // next returns that same instance, and CarBodyColor's starting values are what is
            // shown.
            thisMaterial = renderer.material;
            thisSharedMaterial = renderer.sharedMaterial;
        }

        public Material sharedMaterial
        {
            get
            {
                return thisSharedMaterial;
            }
        }

        public Material material
        {
            get
            {
                return thisMaterial;
            }
        }

        public void SetStartPoint(Vector3 point)
        {
            thisMaterial.SetVector("_WaveStartPos", point);
        }

        public void SetMainColor(Color color)
        {
            thisMaterial.SetColor("_Color", color);
        }

        public void SetTargetColor(Color color)
        {
            thisMaterial.SetColor("_WaveTargetColor", color);
        }

        public void SetWaveOffset(float offset)
        {
            thisMaterial.SetFloat("_WaveOffset", offset);
        }

        public void CopyMaterial(Material targetMaterial)
        {
            // The shader is reassigned only when the names differ.
            if (thisMaterial.shader.name != targetMaterial.shader.name)
            {
                thisMaterial.shader = targetMaterial.shader;
            }
            // Only keywords listed in SetGlobalShaderKeyword.Keywords are synced, and others on
            // this material stay as they were.
            int keyWordCount = SetGlobalShaderKeyword.Keywords.Length;
            for (int i = 0; i < keyWordCount; ++i)
            {
                if(targetMaterial.IsKeywordEnabled(SetGlobalShaderKeyword.Keywords[i]))
                {
                    thisMaterial.EnableKeyword(SetGlobalShaderKeyword.Keywords[i]);
                }
                else
                {
                    thisMaterial.DisableKeyword(SetGlobalShaderKeyword.Keywords[i]);
                }
            }
            thisMaterial.CopyPropertiesFromMaterial(targetMaterial);
        }
    }
}
