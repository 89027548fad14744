/*
 * Web images for UITextures: LoadWebImg fetches the image at Url (kept under WebImg/ in the data
 * folder, which the settings window clears) and shows it in the UITexture beside it;
 * UiTextureDestory frees a texture made at run time with its object; WebImgFactory gives a sprite
 * holder for an image by URL.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Assets.Scripts.NetWork
{
    public class LoadWebImg : MonoBehaviour
    {
        private string url;
        private bool started;

        public TextureFormat Format = TextureFormat.RGBA32;

        public string Url
        {
            get { return url; }
            set
            {
                url = value;
                if (started && isActiveAndEnabled) StartCoroutine(Load());
            }
        }

        private void Start()
        {
            started = true;
            if (url != null) StartCoroutine(Load());
        }

        private IEnumerator Load()
        {
            var loading = url;
            var file = Path.Combine(Path.Combine(Application.persistentDataPath, "WebImg"), HtmlLocalCache.Md5String(loading));
            byte[] data;
            if (File.Exists(file))
            {
                data = File.ReadAllBytes(file);
            }
            else
            {
                var www = new WWW(loading);
                yield return www;
                if (!string.IsNullOrEmpty(www.error))
                {
                    Debug.LogFormat("web img {0} : {1}", loading, www.error);
                    yield break;
                }
                data = www.bytes;
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllBytes(file, data);
            }
            if (loading != url) yield break;
            var texture = new Texture2D(2, 2, Format, false);
            texture.LoadImage(data);
            var uiTexture = GetComponent<UITexture>();
            if (uiTexture != null) uiTexture.mainTexture = texture;
        }
    }
}

public class UiTextureDestory : MonoBehaviour
{
    private void OnDestroy()
    {
        var uiTexture = GetComponent<UITexture>();
        if (uiTexture != null && uiTexture.mainTexture != null) Object.Destroy(uiTexture.mainTexture);
    }
}

public class WebImgFactory : Singleton<WebImgFactory>
{
    public class WebImg
    {
        public UISprite Component;
    }

    private readonly Dictionary<string, WebImg> images = new Dictionary<string, WebImg>();

    /// <summary>The image at url on a hidden holder with its own atlas; onLoaded may be null.</summary>
    public WebImg Get(string url, System.Action<WebImg> onLoaded, bool cache, bool persist)
    {
        WebImg img;
        if (!cache || !images.TryGetValue(url, out img))
        {
            var holder = new GameObject("WebImg");
            if (persist) Object.DontDestroyOnLoad(holder);
            holder.AddComponent<UITexture>();
            holder.AddComponent<Assets.Scripts.NetWork.LoadWebImg>().Url = url;
            img = new WebImg { Component = holder.AddComponent<UISprite>() };
            img.Component.atlas = holder.AddComponent<UIAtlas>();
            if (cache) images[url] = img;
        }
        if (onLoaded != null) onLoaded(img);
        return img;
    }
}
