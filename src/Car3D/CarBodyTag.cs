/*
 * Routes decal textures to named body panels. Initialize attaches a TagItem to every child
 * renderer that shares the first Door renderer's material and gathers them. Start then indexes
 * them by GameObject name, and ChangeTagTexture looks up the requested names.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Car3D
{
    public class CarBodyTag : MonoBehaviour
    {
        public TagItem[] tagItems;
        Dictionary<string, TagItem> tagItemDic = new Dictionary<string, TagItem>();
        void Start()
        {
            int count = tagItems.Length;
            for (int i = 0; i < count; ++i)
            {
                // Dictionary.Add throws on a duplicate name, so panel names must be unique.
                tagItemDic.Add(tagItems[i].name, tagItems[i]);
                tagItems[i].ClearTag();
            }
            // After Start only the dictionary holds the items, and a later Initialize refills
            // tagItems but not the dictionary.
            tagItems = null;
        }

        public void Initialize()
        {
            Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
            int renderersCount = renderers.Length;
            Material door = null;
            for (int i = 0; i < renderersCount; ++i)
            {
                if (renderers[i].name.StartsWith("Door"))
                {
                    door = renderers[i].sharedMaterial;
                    break;
                }
            }
            for (int i = 0; i < renderersCount; ++i)
            {
                // If no renderer name starts with Door, door stays null and only renderers without
                // a shared material match.
                if (renderers[i].sharedMaterial == door)
                {
                    renderers[i].gameObject.AddMissingComponent<TagItem>();
                }
            }
            tagItems = gameObject.GetComponentsInChildren<TagItem>();
        }

        public void ChangeTagTexture(Texture2D _TagMap, string[] targetNames)
        {
            int count = targetNames.Length;
            for (int i = 0; i < count; ++i)
            {
                // Names with no panel are skipped.
                if (tagItemDic.ContainsKey(targetNames[i]))
                {
                    tagItemDic[targetNames[i]].SetTagTexture(_TagMap);
                }
            }
        }

        public void ClearTag(string[] targetNames)
        {

        }
    }
}
