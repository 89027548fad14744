/*
 * Turns two global shader keywords on or off from the inspector. OnValidate runs whenever a value
 * changes and mirrors showTag to TAG_ON and pearlMat to PEARL_ON. Because the keywords are global,
 * every shader that declares them is affected at once.
 */
using UnityEngine;

namespace Car3D
{
    /// <summary>
    /// Just for editor mode.
    /// Declare all keywords in my shader.
    /// </summary>
    [ExecuteInEditMode]
    public class ShaderKeywordControl : MonoBehaviour
    {
        public bool showTag = false;
        public bool pearlMat = false;

        private void OnValidate()
        {
            SetTagKeyword();
        }
        void Init()
        {
        }

        private void SetTagKeyword()
        {
            Init();

            if (showTag)
            {
                Shader.EnableKeyword("TAG_ON");
            }
            else
            {
                Shader.DisableKeyword("TAG_ON");
            }
            if (pearlMat)
            {
                Shader.EnableKeyword("PEARL_ON");
            }
            else
            {
                Shader.DisableKeyword("PEARL_ON");
            }
        }
    }
}
