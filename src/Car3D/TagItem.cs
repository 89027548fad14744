/*
 * Sets or clears the _TagMap texture on its renderer's own material instance.
 */
using UnityEngine;
namespace Car3D
{
    public class TagItem : MonoBehaviour
    {
        Material mat;

        [Range(0, 1f)]
        public float _TagMapValue;

        void Start()
        {
            mat = GetComponent<Renderer>().material;
            ClearTag();
        }

        public void SetTagTexture(Texture2D _TagMap)
        {
            mat.SetTexture("_TagMap", _TagMap);
        }

        public void ClearTag()
        {
            // CarBodyTag.Start may call ClearTag before this Start runs, so the material is
            // fetched here too.
            if (mat == null)
            {
                mat = GetComponent<Renderer>().material;
            }
            mat.SetTexture("_TagMap", null);
        }
    }
}
