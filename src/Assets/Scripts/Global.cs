/*
 * Wraps a native Android helper object and a native decoding library behind static calls, and adds
 * NGUI and scene-hierarchy extension methods plus a random-ordering helper. InitPlugin must run
 * once before any Plugin method, because every bridge call goes through the shared pluginObj and
 * fails while it is still null. Confirm dialogs keep their callbacks on MainScript.Instance.
 * Extension methods resolve child objects by relative transform paths, some of them built from
 * format strings.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JsonFx.Json;

namespace Assets.Scripts
{
    public static class Global
    {
        /// <summary>
        /// Decodefiles the specified encrypted_file.
        /// </summary>
        /// <param name="encrypted_file">The encrypted_file.</param>
        /// <param name="decrypted_file">The decrypted_file.</param>
        [DllImport("native")]
        private static extern void Decodefile(string encrypted_file, string decrypted_file);

        /// <summary>
        /// Null until InitPlugin runs. Shared by every Plugin method.
        /// </summary>
        private static AndroidJavaObject pluginObj;

        public static string ImgUrl = "http://127.0.0.1/p/BSSNewStyle/CarfileImg.ashx";

        /// <summary>
        /// SystemInfo.systemMemorySize is in megabytes, and 0 or less means the size is unknown, so
        /// the device is then treated as not low-memory. For example, 512 gives true and 600 gives
        /// false.
        /// </summary>
        public static bool isLowMemoryDevice
        {
            get
            {
                if (SystemInfo.systemMemorySize <= 0)
                    return false;
                return SystemInfo.systemMemorySize < 600;
            }
        }

        public static string PluginGetBundleVersion { get { return pluginObj.Call<string>("GetBundleVersion"); } }
        public static void InitPlugin()
        {
            // The using block disposes only the class wrapper. The instance returned by
            // getInstance is kept in pluginObj, and Init is then called on it.
            using (var j = new AndroidJavaClass("com.ixrator.app.UnityHelp"))
                pluginObj = j.CallStatic<AndroidJavaObject>("getInstance");  
            pluginObj.Call("Init");
        }

        public static void PluginMakeToast(string msg)
        {
            Debug.Log(msg);
            pluginObj.Call("MakeToast", msg);
        }

        public static void PluginPayAli(string tradeNo, string productName, string productDescription, string amount)
        {
            pluginObj.Call("PayAli", tradeNo, productName, productDescription, amount);
        }

        public static void PluginPlayVideo(string url)
        {
            Debug.LogFormat("video : {0}", url);
            pluginObj.Call("PlayVideo", url);
        }

        public static void PluginAlert(string title, string msg)
        {
            Debug.LogFormat("PluginAlert {0} {1} ", title, msg);
            pluginObj.Call("Alert", title, msg);
        }

        public static void PluginDecodefile(string filePath)
        {
            // The decoded copy is written next to the source with ".de" appended, so "a.bin"
            // becomes "a.bin.de".
            Global.Decodefile(filePath, filePath + ".de");
        }

        public static void PluginAddIosBackupFileAttrib(string path) { 
        }

        public static void PluginConfirm(string title, string msg, MainScript.NetEvent onYes, MainScript.NetEvent onNo = null)
        {
            // Both callbacks are stored before the dialog opens, replacing any earlier pair, even
            // when the editor branch below answers at once.
            MainScript.Instance.PluginOnConfirmNo = onNo;
            MainScript.Instance.PluginOnConfirmYes = onYes;

            // In the editor onYes runs immediately and onNo is never called. With a null onYes the
            // native call is still attempted.
            if (Application.isEditor && onYes != null)
            {
                onYes();
                return;
            }
            pluginObj.Call("Confirm", title, msg);
        }

        public static void PluginPayWx(string tradeNo, string productName, string productDescription, string amount)
        {
            pluginObj.Call("PayWx", tradeNo, productName, productDescription, amount);
        }

        public static void PluginSelectImgSource(string file)
        {
            pluginObj.Call("SelectImgSource", file);
        }

        public static bool PluginIsWxInstall()
        {
            return pluginObj.Call<bool>("IsWxInstall");
        }

        public static void PluginOpenUrl(string url)
        {
            Debug.LogFormat("PluginOpenUrl : {0}", url);

            var urlStrs = url.Split(':');
            if (urlStrs.Length != 2)
                return;
            // The scheme is compared in lower case, so "TEL" and "tel" behave the same.
            switch (urlStrs[0].ToLower())
            {
                case "telprompt":
                case "tel":
                    Debug.LogFormat("open call {0} ",urlStrs[1] );
                    pluginObj.Call("OpenCall", urlStrs[1]);
                    break;
            }

        }

        public static void PluginSelectPhoto(string fileName)
        {
            pluginObj.Call("SelectPhoto", fileName);
        }

        public static void PluginShowShopView(string url)
        {
            Debug.LogFormat("PluginShowShopView : {0} ", url);
            pluginObj.Call("ShowWebView", url);
        }

        public static void PluginTakePhoto(string fileName)
        {
            pluginObj.Call("TakePhoto", fileName);
        }

        public static void PluginWxLogin()
        {
            pluginObj.Call("WxLogin");
        }
        public static C FindComponent<C>(this GameObject obj, string path) where C : Component
        {
            // An empty path returns the component on obj itself. Otherwise the path is relative to
            // obj and may contain '/', and a missing child gives null.
            if (string.IsNullOrEmpty(path))
                return obj.GetComponent<C>();
            else
            {
                Transform findObj = obj.transform.Find(path);
                return findObj == null ? null : findObj.GetComponent<C>();
            }
        }

        public static GameObject FindGameObject(this GameObject obj, string path, params object[] args)
        {
            // path is a format string, so "Item{0}" with 3 finds "Item3". Literal braces must be
            // doubled.
            var findObj = obj.transform.Find(string.Format(path, args));
            if (findObj == null)
                return null;
            return findObj.gameObject;
        }

        public static void SetOnClick(this GameObject obj, UIEventListener.VoidDelegate onclick, string path, params object[] args)
        {
            if (string.IsNullOrEmpty(path))
            {
                // Assigning onClick replaces any earlier handler rather than adding to it. If the
                // path finds no child, the method does nothing.
                UIEventListener.Get(obj).onClick = onclick;
            }
            else
            {
                var findObj = obj.transform.Find(string.Format(path, args));
                if (findObj == null)
                    return;
                UIEventListener.Get(findObj.gameObject).onClick = onclick;
            }
        }

        public static void ClearGameObjectChild(this GameObject obj)
        {
            // Destroy is deferred to the end of the frame, so the child count and indices stay
            // valid during the loop. Deactivating each child hides it at once.
            var childCount = obj.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                var o = obj.transform.GetChild(i).gameObject;
                o.SetActive(false);
                UnityEngine.Object.Destroy(o);
            }
        }

        public static void MoveToLayer(Transform root, int layer)
        {
            root.gameObject.layer = layer;
            foreach (Transform child in root)
                MoveToLayer(child, layer);
        }
    }

    /// <summary>
    /// Pairs a value with a random sort key R. The comparer orders pairs by ascending R.
    /// </summary>
    public class RandomClass<T>
    {
        public T Obj;
        public float R;
        public class RandowCompare : IComparer<RandomClass<T>>
        {
            public int Compare(RandomClass<T> x, RandomClass<T> y)
            {
                return x.R.CompareTo(y.R);
            }
        }
    }

    public class RandomManage
    {
        public static RandomClass<T>[] MakeRandom<T>(T[] array)
        {
            // Each element gets a key in [-1, 1], and sorting by those keys gives a random order.
            // The input array is left unchanged, and callers read Obj from the returned wrappers.
            // An empty array gives an empty result.
            var objs = new RandomClass<T>[array.Length];
            for (var i = 0; i < array.Length; i++)
            {
                objs[i] = new RandomClass<T>() { Obj = array[i], R = UnityEngine.Random.Range(-1f, 1f) };
            }
            System.Array.Sort(objs, new RandomClass<T>.RandowCompare());
            return objs;
        }
    }
}
