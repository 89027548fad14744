/*
 * Fetches and caches the data behind a car order window: hub material configs, a 3D car model, and
 * a brand → year → car → sub‑model selection chain. Material configs are downloaded as gzip data,
 * written to disk and parsed into hubMatConfigDics under a name, or loaded from a bundled default
 * text asset. The model is fetched from a per‑platform URL and cached under persistentDataPath
 * with an MD5‑of‑URL file name. On iOS and Android it passes through a decode plugin first, and
 * then ShowModel loads it as an asset bundle and instantiates it as CarObj. The selection chain is
 * a series of MobileApiV2 requests, each rebuilding an NGUI grid whose item names carry the key
 * for the next request, with the shared fields CurBrandName and Cars linking the steps. Failed
 * requests mostly restart the same coroutine after a 2 second delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts;
using Assets.Scripts.Models;
using Assets.Scripts.NetWork;
using Command;
using ICSharpCode.SharpZipLib.GZip;
using JsonFx.Json;
using UnityEngine;
using Car3D;

namespace Assets.Scripts.Windows
{
    internal partial class OrderWndV2 : Window<OrderWndV2>
    {
        /// <summary>
        /// Waits, requests the config as raw bytes, gunzips it in memory, writes it to
        /// localConfigFile and then parses it via LoadLocalHubMaterailConfig. An HTTP error
        /// restarts this coroutine with a 2 second delay, with no limit on attempts.
        /// </summary>
        private IEnumerator DownloadRemoteHubMaterialConfig(string name, string remoteConfigUrl, string localConfigFile, float delay)
        {
            // Callers choose the first delay; every retry passes 2, so failed attempts are spaced
            // two seconds apart.
            yield return new WaitForSeconds(delay);

            HttpNetClient.Instance.HttpGet(new RequestState
            {
                FullUrl = remoteConfigUrl,
                ResponseType = RequestState.EnumResponseType.Byte,
                OnFinish = (o) =>
                {
                    try
                    {
                        var buffer = new Byte[1024];
                        using (var ms = new MemoryStream())
                        {
                            using (var stream = new MemoryStream(o.ResponseDataRaw))
                            {
                                // The response body must be gzip data; anything else throws here
                                // and ends in the catch below without saving a file.
                                var inStream = new GZipInputStream(stream);
                                // Decompresses in 1024‑byte chunks until Read returns 0; for
                                // example, 2500 decompressed bytes arrive as 1024, 1024 and 452,
                                // and the next read of 0 ends the loop.
                                while (true)
                                {
                                    var len = inStream.Read(buffer, 0, 1024);
                                    if (len > 0)
                                    {
                                        ms.Write(buffer, 0, len);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                var savePath = Path.GetDirectoryName(localConfigFile);
                                // The target directory is created first because File.WriteAllBytes
                                // throws when the directory is missing.
                                if (!Directory.Exists(savePath))
                                {
                                    Directory.CreateDirectory(savePath);
                                }
                                ms.Position = 0;
                                File.WriteAllBytes(localConfigFile, ms.ToArray());

                            }
                        }

                        // Parsing reads the newly written file, so the dictionary entry matches
                        // what was just saved to disk.
                        WindowHelper.StartCoroutine(LoadLocalHubMaterailConfig(name, localConfigFile));
                    }
                    catch (Exception ex)
                    {
                        // A failure in decompressing, writing or starting the parse is only
                        // logged; there is no retry, and hubMatConfigDics keeps whatever entry it
                        // already had for this name.
                        Debug.LogFormat("DownloadRemoteMaterialConfig {0}", ex.ToString());
                    }
                },
                OnErr = (o) =>
                {
                    WindowHelper.StartCoroutine(DownloadRemoteHubMaterialConfig(name, remoteConfigUrl, localConfigFile, 2));
                },
            }, true);
        }

        /// <summary>
        /// Reads the whole file with the platform default encoding and stores the parsed material
        /// dictionary under name. The work happens synchronously before the first yield, so a
        /// missing file throws at once.
        /// </summary>
        private IEnumerator LoadLocalHubMaterailConfig(string name, string path)
        {
            var buff = File.ReadAllText(path, System.Text.Encoding.Default);

            // The entry is replaced when the name exists and added otherwise, so loading the same
            // name again never fails on a duplicate key.
            if (hubMatConfigDics.ContainsKey(name))
            {
                hubMatConfigDics[name] = MaterialUtils.GetMatConfigDicFromString(buff);
            }
            else
            {

                hubMatConfigDics.Add(name, MaterialUtils.GetMatConfigDicFromString(buff));
            }

            yield break;
        }

        /// <summary>
        /// Loads the bundled default config from Resources; for example, name "hub" reads
        /// "TxtConfig/hub_MaterialConfig". When no such TextAsset exists, Resources.Load returns
        /// null and reading ta.text throws.
        /// </summary>
        private IEnumerator LoadDefaultLocalHubMaterailConfig(string name)
        {
            string file = string.Format("TxtConfig/{0}_MaterialConfig", name);
            Debug.LogFormat("LoadDefaultLocalMaterailConfig : {0}", file);
            var ta = Resources.Load<TextAsset>(file);
            var matConfig = ta.text;
            // Same replace‑or‑add rule as the local loader, so whichever of the two loaders runs
            // last for a name decides its entry.
            if (hubMatConfigDics.ContainsKey(name))
            {
                hubMatConfigDics[name] = MaterialUtils.GetMatConfigDicFromString(matConfig);
            }
            else
            {

                hubMatConfigDics.Add(name, MaterialUtils.GetMatConfigDicFromString(matConfig));
            }

            yield break;

        }
        /// <summary>
        /// Waits one second and then loads a fixed scene asynchronously.
        /// </summary>
        private IEnumerator LoadScene()
        {
            yield return new WaitForSeconds(1.0f);
            AsyncOperation async = Application.LoadLevelAsync("MaseratiGT");
            // Yielding the AsyncOperation suspends until Unity finishes the load; the isDone loop
            // then polls once per end of frame.
            yield return async;
            while (!async.isDone)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// Resolves where the model for modelAsset comes from and starts showing it. version is
        /// part of the file name only for iOS and Android player builds; for example, Android with
        /// "A B" and version 3 gives "{base}/androide/A%20B_3.ab".
        /// </summary>
        private IEnumerator LoadModel(string modelAsset, int version = 0)
        {
            yield return new WaitForSeconds(1.0f);
            string url = string.Empty;
            string urlVersion = string.Empty;
            string localVersionFile = string.Empty;

            // In the editor the prefab path is logged and ShowEditorModel runs, then the coroutine
            // ends through yield break, so the editor never reaches the cache or the network
            // below.
            if (Application.isEditor)
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.OSXEditor:
                    case RuntimePlatform.IPhonePlayer:
                        url = string.Format("{0}/mac/{1}.assetbundle", MainScript.Instance.ModelUrlBase, Uri.EscapeUriString(modelAsset));
                        var modelPath = string.Format("Assets/Car3D/Prefab/{0}.prefab", modelAsset);
                        Debug.Log(modelPath);
                        StartCoroutine (ShowEditorModel (modelPath));
                        break;
                    default:
                        url = string.Format("{0}/pc/{1}.assetbundle", MainScript.Instance.ModelUrlBase, Uri.EscapeUriString(modelAsset));
                        var modelPath2 = string.Format("Assets/Car3D/Prefab/{0}.prefab", modelAsset);
                        Debug.Log(modelPath2);
                        StartCoroutine (ShowEditorModel (modelPath2));
                        break;
                }
                yield break;
            }
            
            // Player builds choose the URL by platform: iOS and Android use versioned .ab names in
            // their own folders, and every other platform uses the unversioned .assetbundle under
            // pc.
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    url = string.Format("{0}/iose/{1}_{2}.ab", MainScript.Instance.ModelUrlBase, Uri.EscapeUriString(modelAsset), version);
                    break;
                case RuntimePlatform.Android:
                    url =   string.Format("{0}/androide/{1}_{2}.ab", MainScript.Instance.ModelUrlBase, Uri.EscapeUriString(modelAsset), version);
                    break;
                default:
                    url = string.Format("{0}/pc/{1}.assetbundle", MainScript.Instance.ModelUrlBase, Uri.EscapeUriString(modelAsset));
                    break;
            }

            // localVersion falls back to 0 when the file is missing or its text is not an integer.
            var localVersion = 0;
            if (File.Exists(localVersionFile))
            {
                var text = File.ReadAllText(localVersionFile);
                if (!int.TryParse(text, out localVersion))
                {
                    localVersion = 0;
                }
            }
            // The cache file is named after the MD5 of the full URL, so a new version number gives
            // a different URL and a separate cache file; older cached files are not removed here.
            var hash = HtmlLocalCache.Md5String(url);
            var filePath = Path.Combine(Application.persistentDataPath, hash);
            // Cache hit: iOS decodes through the plugin and continues in DecodeFinish, Android
            // decodes and shows the ".de" copy, and other platforms load the cached file directly.
            if (File.Exists(filePath))
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.IPhonePlayer:
                        DecodeIos(filePath);
                        break;
                    case RuntimePlatform.Android:
                        DecodeAndroid(filePath);
                        break;
                    default:
                        StartCoroutine(ShowModel(filePath));
                        break;
                }
            }
            else
            {
                // Cache miss: the download starts with no delay and saves to the same hashed path,
                // so the next call for this URL finds it.
                WindowHelper.StartCoroutine(DownloadRemoteModel(url, filePath, 0));
            }
        }

        /// <summary>
        /// Downloads the model bytes, saves them to filePath and sends them down the same
        /// per‑platform path as a cache hit in LoadModel.
        /// </summary>
        private IEnumerator DownloadRemoteModel(string url, string filePath, float delay)
        {

            yield return new WaitForSeconds(delay);
            Debug.LogFormat("DownloadRemoteModel {0}", url);

            HttpNetClient.Instance.HttpGet(new RequestState
            {
                FullUrl = url,
                ResponseType = RequestState.EnumResponseType.Byte,
                OnFinish = (o) =>
                {
                    // The bytes are saved before decoding because both decode routines and
                    // ShowModel take a file path.
                    File.WriteAllBytes(filePath, o.ResponseDataRaw);
                    switch (Application.platform)
                    {
                        case RuntimePlatform.IPhonePlayer:
                            // On iOS the backup attribute is set on the saved file before decoding
                            // starts.
                            Global.PluginAddIosBackupFileAttrib(filePath);
                            DecodeIos(filePath);
                            break;
                        case RuntimePlatform.Android:
                            DecodeAndroid(filePath);
                            break;
                        default:
                            StartCoroutine(ShowModel(filePath));
                            break;
                    }
                },
                OnErr = (o) =>
                {
                    // A 404 is logged and the download stops for good, because a missing URL would
                    // fail the same way on every retry.
                    if (o.StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        HttpNetClient.Instance.AddClientLog("DownloadRemoteModel", string.Format("url not found:{0}", url));
                        return;
                    }
                    HttpNetClient.Instance.AddClientLog("DownloadRemoteModel", string.Format("url :{0}  o {1} e {2}", url, o.StatusCode, o.ResponseData));
                    // For other errors, a retry with a 2 second delay is passed to LoadingWnd.Open
                    // as its callback instead of being started directly.
                    Window<LoadingWnd>.Instance.Open(() => { WindowHelper.StartCoroutine(DownloadRemoteModel(url, filePath, 2)); });
                },
                OnUpdate = (o) =>
                {
                    // Progress is shown as a whole percentage rounded up, for example 0.423
                    // becomes 43, and each loading window is updated only while it exists.
                    if (Window<LoadingWnd>.Exist)
                    {
                        Window<LoadingWnd>.Instance.UpdateLabel(Mathf.CeilToInt(o.DownloadProcess * 100));
                    }
                    if (Window<LoadingWnd2>.Exist)
                    {
                        Window<LoadingWnd2>.Instance.UpdateLabel(Mathf.CeilToInt(o.DownloadProcess * 100));
                    }
                },
                TimeOut = 500,
            }, false);
        }

        /// <summary>
        /// The decode handler is registered before the plugin starts, so the completion event can
        /// reach DecodeFinish. Assigning FileDecodeEvent replaces any earlier handler.
        /// </summary>
        private void DecodeIos(string path)
        {
            MainScript.Instance.FileDecodeEvent = DecodeFinish;
            Global.PluginDecodefile(path);
        }

        /// <summary>
        /// After the plugin call returns, the decoded copy at path + ".de" is loaded at once, so
        /// that file must already exist when PluginDecodefile returns.
        /// </summary>
        private void DecodeAndroid(string path)
        {
            MainScript.Instance.FileDecodeEvent = DecodeFinish;
            Debug.LogFormat("DecodeAndroid start");
            Global.PluginDecodefile(path); //解密
            Debug.LogFormat("DecodeAndroid finish");
            StartCoroutine(ShowModel(path + ".de"));
        }

        /// <summary>
        /// Receives the decoded file path from the plugin event and loads it as the model.
        /// </summary>
        private void DecodeFinish(string path)
        {
            Debug.LogFormat("DecodeFinish");
            StartCoroutine(ShowModel(path));
        }

        /// <summary>
        /// Removes the current car object. On low‑memory devices it also clears the reference and
        /// waits for unused assets to unload before going on.
        /// </summary>
        private IEnumerator ShowEditorModel(string filePath)
        {
            if (Global.isLowMemoryDevice)
            {
                if (CarObj != null)
                {
                    Destroy(CarObj);
                }

                CarObj = null;
                // Yielding the unload waits until Unity has released the assets no longer
                // referenced after the car was destroyed.
                yield return Resources.UnloadUnusedAssets();
            }

            if (CarObj != null)
            {
                Destroy(CarObj);
            }
        }

        /// <summary>
        /// Loads the asset bundle at filePath, swaps CarObj for a new instance of its main asset,
        /// records the starting child positions and closes the loading windows.
        /// </summary>
        private IEnumerator ShowModel(string filePath)
        {
            // On low‑memory devices the old car is removed before the new bundle loads, so both
            // are never in memory together; on other devices it stays visible until the new bundle
            // is ready.
            if (Global.isLowMemoryDevice)
            {
                if (CarObj != null)
                {
                    Destroy(CarObj);
                }

                CarObj = null;
                yield return Resources.UnloadUnusedAssets();
            }

            WWW www = new WWW(string.Format("file:///{0}", filePath));
            // The loop checks once per frame and clamps progress to 0–100, for example a progress
            // of 0.001 shows 1.
            while (!www.isDone)
            {
                if (Window<LoadingWnd>.Exist)
                {
                    Window<LoadingWnd>.Instance.UpdateLabel(Mathf.Clamp(Mathf.CeilToInt((www.progress) * 100f), 0, 100));
                }
                if (Window<LoadingWnd2>.Exist)
                {
                    Window<LoadingWnd2>.Instance.UpdateLabel(Mathf.Clamp(Mathf.CeilToInt((www.progress) * 100f), 0, 100));
                }
                yield return 0;
            }
            // A load error is only logged; a failed load leaves assetBundle null, and the branch
            // below handles that case.
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogFormat("www  err : {0}", www.error);
            }
            if (CarObj != null)
            {
                Destroy(CarObj);
            }
            yield return Resources.UnloadUnusedAssets();
            // The prefab is the bundle's main asset, cast to GameObject; a missing bundle or a
            // main asset of another type both give null.
            CarPrefab = www.assetBundle != null ? www.assetBundle.mainAsset as GameObject : null;
            // Without a prefab, the bundle is released, both loading windows are closed and
            // nothing is created.
            if (CarPrefab == null)
            {
                Debug.LogFormat(" carprefab is null");
                if (www.assetBundle != null)
                {
                    www.assetBundle.Unload(false);
                }
                Window<LoadingWnd>.Instance.Close(0);
                Window<LoadingWnd2>.Instance.Close(0);
                yield break;
            }
            CarObj = Instantiate(CarPrefab) as GameObject;
            // CarObjInitPos is cleared and then maps each direct child of Car3DManager's transform
            // to its local z at this moment, so transforms from an earlier car do not remain in
            // it.
            CarObjInitPos.Clear();
            for (int i = 0; i < Car3DManager.Instance.transform.childCount; i++)
            {
                var obj = Car3DManager.Instance.transform.GetChild(i);
                CarObjInitPos.Add(obj, obj.localPosition.z);
            }
            
            Global.MoveToLayer(CarObj.transform, LayerMask.NameToLayer("Default"));
            // Unload(false) frees the bundle's own data but keeps the loaded assets that the new
            // CarObj uses.
            www.assetBundle.Unload(false);
            // With Depth clear flags the UI camera clears only depth, so the 3D scene drawn by
            // other cameras stays visible behind the interface.
            UICamera.mainCamera.clearFlags = CameraClearFlags.Depth;
            Window<LoadingWnd>.Instance.Close(0);
            Window<LoadingWnd2>.Instance.Close(0);

            // On mobile the loaded file is deleted after use; on Android this is the ".de" copy,
            // so the downloaded cache file stays in place.
            if ((Application.platform == RuntimePlatform.IPhonePlayer)
                || (Application.platform == RuntimePlatform.Android)
                )
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// After a delay, shows Line1, rebuilds TipGrid with a single brand tab, then requests the
        /// brand list for the current ServiceType and hands the result to ShowCarBrands. A network
        /// error retries after 2 seconds and shows a toast. A failed CheckRawResult is only logged,
        /// and the result is still deserialized.
        /// </summary>
        private IEnumerator GetBrandList(float delay)
        {
            yield return new WaitForSeconds(delay);

            Ui.Line1.SetActive(true);
            Global.ClearGameObjectChild(Ui.TipGrid.gameObject);

            GameObject o1 = NGUITools.AddChild(Ui.TipGrid.gameObject, Resources.Load<GameObject>("ListItem2/tab1"));
            Global.FindComponent<UILabel>(o1, "Label").text = "车辆品牌";
            UIEventListener.Get(o1).onClick = OnClickBrandTab;

            Ui.TipGrid.Reposition();
            string action = string.Empty;
            action = string.Format("GetBrandList/{0}", ServiceType);
            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = action,
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    if (!o.CheckRawResult())
                    {
                        Debug.Log("GetBrandList err");
                    }
                    var result = o.Deserialize<GetBrandListResult>();
                    WindowHelper.StartCoroutine(ShowCarBrands(result.Brands));
                },
                OnErr = o =>
                {
                    WindowHelper.StartCoroutine(GetBrandList(2));
                    Global.PluginMakeToast("网络错误");
                },
            }, true);
            
        }

        /// <summary>
        /// Clicking the brand tab only leaves full‑screen mode; otherwise it does nothing.
        /// </summary>
        private void OnClickBrandTab(GameObject go)
        {
            
            if (IsFullSceen)
            {
                SwithFullSceen();
                return;
            }
        }

        /// <summary>
        /// Rebuilds the brand column in Grid1, selects a brand, and scrolls the view to the
        /// selected brand when it was chosen by CurBrandName.
        /// </summary>
        IEnumerator ShowCarBrands(List<CarBrand> brands)
        {
            Global.ClearGameObjectChild(Ui.Grid1.gameObject);
            // Destroyed children disappear only at the end of the frame, so the coroutine waits
            // before adding new items.
            yield return new WaitForEndOfFrame();

            var prefab = Resources.Load<GameObject>("ListItem2/BrandImgItem");
            Ui.Grid1.maxPerLine = 1;

            GameObject preItem = null;

            for (var i = 0; i < brands.Count; i++)
            {
                var b = brands[i];
                GameObject obj = null;

                
                obj = NGUITools.AddChild(Ui.Grid1.gameObject, prefab);
                var checkbox = obj.GetComponent<UIToggle>();
                // The toggle handler depends on ServiceType: 1 uses OnClickBrand1, 2 and 3 use
                // OnClickBrand2, and any other value attaches no handler.
                switch (ServiceType)
                {
                    case 1:
                        checkbox.onChange.Add(new EventDelegate(OnClickBrand1));
                        break;
                    case 2:
                        checkbox.onChange.Add(new EventDelegate(OnClickBrand2));
                        break;
                    case 3:
                        checkbox.onChange.Add(new EventDelegate(OnClickBrand2));
                        break;
                }
                // With no current brand the first item is checked. Otherwise the item whose Brand
                // equals CurBrandName is checked and kept as preItem for scrolling.
                if (string.IsNullOrEmpty(CurBrandName))
                {
                    if (i == 0)
                    {
                        checkbox.value = true;
                    }
                }
                else
                {
                    if (CurBrandName == b.Brand)
                    {
                        checkbox.value = true;
                        preItem = obj;
                        
                    }
                }
               var img =  NGUITools.AddMissingComponent<NetWork.LoadWebImg>(obj);
                
                img.Url = string.Format("{0}{1}.png/1", Global.ImgUrl, Uri.EscapeUriString(b.Img));
                // The name "0|{Brand}" is split on '|' by the click handlers, which take element 1
                // as the brand; for example, brand "X" gives "0|X" and then "X".
                obj.name =  string.Format("0|{0}", b.Brand);
                
            }
            // Repositioning waits for the end of the frame so the new items are in place, and a
            // second wait lets the layout settle before scrolling.
            yield return new WaitForEndOfFrame();
            Ui.Grid1.Reposition();
            
            yield return new WaitForEndOfFrame();

            if (preItem != null)
            {
                UIScrollView panel = Ui.Line1.GetComponent<UIScrollView>();
                // Moving by the negated local position brings the preselected item to the scroll
                // view's origin.
                panel.MoveRelative(preItem.transform.localPosition*-1);
                yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// Runs on every brand toggle change, but only the toggle turning on is handled. It tears
        /// down the year/car, product and wheel‑colour grids, creates a fresh Product2LineGrid and
        /// requests the year list for the chosen brand.
        /// </summary>
        void OnClickBrand1()
        {
            if (!UIToggle.current.value)
            {
                return;
            }
            var go = UIToggle.current.gameObject;
            var nameParts = go.name.Split('|');

            if (WhiteCarSelectGrid != null)
            {
                Destroy(WhiteCarSelectGrid);
                WhiteCarSelectGrid = null;
            }

            if (ProductSelectGrid != null)
            {
                Destroy(ProductSelectGrid);
                ProductSelectGrid = null;
            }

            if (WheelColorGrid != null)
            {
                Destroy(WheelColorGrid);
                WheelColorGrid = null;
            }

            CurBrandCheckbox = go.GetComponent<UIToggle>();
            CurBrandCheckbox.value = true;
            WhiteCarSelectGrid = NGUITools.AddChild(WndObject, Resources.Load<GameObject>("ListItem2/Product2LineGrid"));
            // The brand is passed to the request directly, while CurBrandName is set afterwards;
            // later steps such as OnLoadProduct1CarList read the brand from that field.
            WindowHelper.StartCoroutine(GetCarList1(0, nameParts[1]));
            IsCarGridShow = true;
            CurBrandName = nameParts[1];
        }

        /// <summary>
        /// Same flow as OnClickBrand1, but it builds a WhiteLineGrid and continues with
        /// GetCarList2.
        /// </summary>
        void OnClickBrand2()
        {
            if (!UIToggle.current.value)
            {
                return;
            }
            var go = UIToggle.current.gameObject;
            var nameParts = go.name.Split('|');

            if (WhiteCarSelectGrid != null)
            {
                Destroy(WhiteCarSelectGrid);
                WhiteCarSelectGrid = null;
            }

            if (ProductSelectGrid != null)
            {
                Destroy(ProductSelectGrid);
                ProductSelectGrid = null;
            }

            if (WheelColorGrid != null)
            {
                Destroy(WheelColorGrid);
                WheelColorGrid = null;
            }

            CurBrandCheckbox = go.GetComponent<UIToggle>();
            CurBrandCheckbox.value = true;
            WhiteCarSelectGrid = NGUITools.AddChild(WndObject, Resources.Load<GameObject>("ListItem2/WhiteLineGrid"));
            WindowHelper.StartCoroutine(GetCarList2(0,nameParts[1]));
            IsCarGridShow = true;
            CurBrandName = nameParts[1];
        }

        /// <summary>
        /// Requests the model years for brand and shows them in the year column. A network error
        /// retries after 2 seconds with the same brand; a failed CheckRawResult is only logged
        /// before deserializing.
        /// </summary>
        IEnumerator GetCarList1(float delay, string brand)
        {
            yield return new WaitForSeconds(delay);

            string action = string.Format("GetYearList/{0}",brand);

            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = action,
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    if (!o.CheckRawResult())
                    {
                        Debug.Log("GetCarList2 err");
                    }
                    var result = o.Deserialize<GetYearListResult>();
                    WindowHelper.StartCoroutine(ShowCarYearList1(result.Years));
                },
                OnErr = o =>
                {
                    WindowHelper.StartCoroutine(GetCarList1(2,brand));
                    Global.PluginMakeToast("网络错误");
                },
            }, true);
        }

        /// <summary>
        /// Fills the year column of WhiteCarSelectGrid. Each item is named with its year so
        /// OnProduce1Year can read the year from the toggle name. The first item is checked; an
        /// empty list checks nothing, so no car list is requested.
        /// </summary>
        IEnumerator ShowCarYearList1(List<int> years)
        {
            var grid1 = Global.FindComponent<UITable>(WhiteCarSelectGrid, "Bg/Panel1/grid");
            Global.ClearGameObjectChild(grid1.gameObject);
            
            var p1 = Global.FindComponent<UIScrollView>(WhiteCarSelectGrid, "Bg/Panel1");

            yield return new WaitForEndOfFrame();
            
            var prefab1 = Resources.Load<GameObject>("ListItem2/MaterailItem"); //车型年份 item

            UIToggle first = null;
            for (var i = 0; i < years.Count; i++)
            {
                var y = years[i];
                var obj = NGUITools.AddChild(grid1.gameObject, prefab1);

                var t = obj.GetComponent<UIToggle>();
                t.onChange.Add(new EventDelegate(OnProduce1Year));
                obj.name = y.ToString();
                Global.FindComponent<UILabel>(obj, "LbName").text = y.ToString();
                if (first == null)
                {
                    first = t;
                    t.value = true;
                }
            }

            grid1.Reposition();
            p1.ResetPosition();
        }

        /// <summary>
        /// Ignores toggles turning off and requests the cars for the year stored in the toggle's
        /// name.
        /// </summary>
        void OnProduce1Year()
        {
            if (!UIToggle.current.value)
            {
                return;
            }

            WindowHelper.StartCoroutine(OnLoadProduct1CarList(0,UIToggle.current.name));
        }

        /// <summary>
        /// Requests the cars for a year and CurBrandName, for example "GetCarByYearBrand/2015/X".
        /// The result is stored in Cars, which FindCar and the sub‑model view read later. The brand
        /// is read when the request is built, so a retry uses the brand that is current at that
        /// moment.
        /// </summary>
        IEnumerator OnLoadProduct1CarList(float delay, string year)
        {
            yield return new WaitForSeconds(delay);

            string action = string.Format("GetCarByYearBrand/{0}/{1}",year, CurBrandName);

            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = action,
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    if (!o.CheckRawResult())
                    {
                        Debug.Log("GetCarByYearBrand err");
                    }
                    Cars = o.Deserialize<GetCarByBrandResult>().Cars;
                    WindowHelper.StartCoroutine(ShowCarList1(Cars));
                },
                OnErr = o =>
                {
                    WindowHelper.StartCoroutine(OnLoadProduct1CarList(2, year));
                    Global.PluginMakeToast("网络错误");
                },
            }, true);
        }

        /// <summary>
        /// Fills the car column of WhiteCarSelectGrid. Each item is named with the car Id so the
        /// click handler can find the car through FindCar.
        /// </summary>
        IEnumerator ShowCarList1(List<Car> cars)
        {
            var grid2 = Global.FindComponent<UITable>(WhiteCarSelectGrid, "Bg/Panel2/grid");
            Global.ClearGameObjectChild(grid2.gameObject);
            var p2 = Global.FindComponent<UIScrollView>(WhiteCarSelectGrid, "Bg/Panel2");
            yield return new WaitForEndOfFrame();
            var prefab2 = Resources.Load<GameObject>("ListItem2/CarLine2");

            UIToggle first = null;
            for (var i = 0; i < cars.Count; i++)
            {
                var c = cars[i];
                var obj = NGUITools.AddChild(grid2.gameObject, prefab2);
                Global.FindComponent<UILabel>(obj, "LbName").text = c.Model;
                obj.name = c.Id.ToString();
                UIEventListener.Get(obj).onClick = OnClickProduct1CarModelIcon;
                
                // For demo users, cars marked LockDemoUser show the Lock icon, and a click opens
                // the contract prompt instead of the sub‑model view.
                if (LocalSaveData.Instance.IsDemoUser && c.LockDemoUser)
                {
                    Global.FindGameObject(obj, "Lock").SetActive(true);
                    UIEventListener.Get(obj).onClick = OnClickShowContract;
                }
                else
                {
                    Global.FindGameObject(obj, "Lock").SetActive(false);
                    UIEventListener.Get(obj).onClick = OnClickProduct1CarModelIcon; //可以看
                }

                // A web image is attached only when the car has an image path; it goes on the
                // first UITexture found in the item.
                if (!string.IsNullOrEmpty(c.Img))
                {
                    var load =
                        obj.GetComponentInChildren<UITexture>()
                            .gameObject.AddComponent<NetWork.LoadWebImg>();
                    load.Url = string.Format("{0}{1}/1", Global.ImgUrl, Uri.EscapeUriString(c.Img));
                }
            }
            grid2.Reposition();
            p2.ResetPosition();
        }

        /// <summary>
        /// Asks for confirmation; on confirm it sets ShowContractWnd, closes this window and opens
        /// the contract view in OptionWnd.
        /// </summary>
        private void OnClickShowContract(GameObject go)
        {
            Window<ConfirmWnd>.Instance.Open("是否前往签约?", () =>
            {
                ShowContractWnd = true;
                Close(0);
                Window<OptionWnd>.Instance.OpenContract();
            });
        }

        /// <summary>
        /// Looks up the clicked car by the Id stored in the item name; an unknown Id does nothing.
        /// </summary>
        void OnClickProduct1CarModelIcon(GameObject go)
        {
            var car = FindCar(go.name);
            if (car == null)
            {
                return;
            }
            WindowHelper.StartCoroutine(LoadProduct1SubModelInfo(0, car.Year, car.Brand, car.Model));
        }

        /// <summary>
        /// Requests the variants of one year, brand and model, stores them in Cars and shows them.
        /// A network error retries after 2 seconds with the same arguments.
        /// </summary>
        IEnumerator LoadProduct1SubModelInfo(float delay, int year, string brand, string model)
        {
            yield return new WaitForSeconds(delay);
            string action = string.Format("GetCarByYearBrandModel/{0}/{1}/{2}", year, brand, model);
            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = action,
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    if (!o.CheckRawResult())
                    {
                        Debug.Log("LoadProduct1SubModelInfo err");
                    }
                    Cars = o.Deserialize<GetCarByBrandResult>().Cars;
                    WindowHelper.StartCoroutine(ShowProduct1SubModel(Cars));
                },
                OnErr = o =>
                {
                    WindowHelper.StartCoroutine(LoadProduct1SubModelInfo(2, year, brand, model));
                    Global.PluginMakeToast("网络错误");
                },
            }, true);
            
        }

        /// <summary>
        /// Rebuilds ProductSelectGrid from the car list. The left column gets one tab for each run
        /// of equal SubModel values, and the right column lists the cars whose SubModel equals the
        /// first car's. A null or empty list only removes the old grid.
        /// </summary>
        IEnumerator ShowProduct1SubModel(List<Car> cars)
        {
            if (ProductSelectGrid != null)
            {
                Destroy(ProductSelectGrid);
                ProductSelectGrid = null;
            }

            if (cars == null || cars.Count == 0)
            {
                yield break;
            }
            ProductSelectGrid = NGUITools.AddChild(WndObject, Resources.Load<GameObject>("ListItem2/Car2LineGrid"));
            var p1 = Global.FindComponent<UIScrollView>(ProductSelectGrid, "Bg/Panel1");
            var p2 = Global.FindComponent<UIScrollView>(ProductSelectGrid, "Bg/Panel2");
            var grid1 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel1/grid");
            var grid2 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel2/grid");

            UIEventListener.Get(Global.FindGameObject(ProductSelectGrid, "Bg/BtnRet")).onClick = OnClickCloseProduct;

            var partPrefab = Resources.Load<GameObject>("ListItem2/MaterailItem");
            var carPrefab = Resources.Load<GameObject>("ListItem2/CarLine2");

            UIToggle firsToggle = null;

            // The first tab uses the first car's SubModel, or its Model when SubModel is empty.
            var submodel = string.IsNullOrEmpty(cars[0].SubModel) ? cars[0].Model : cars[0].SubModel;
            var obj = NGUITools.AddChild(grid1.gameObject, partPrefab);
            obj.name = submodel;
            Global.FindComponent<UILabel>(obj, "LbName").text = string.Format("{0} ", submodel);
            var t = obj.GetComponent<UIToggle>();
            t.value = true;
            t.onChange.Add(new EventDelegate(OnClickProduct1SubModel));

            // The loop reads the Cars field; the only caller shown passes that same list. A tab is
            // added whenever SubModel differs from the previous tab, so only neighbouring
            // duplicates are merged; for example A, A, B, A gives the tabs A, B, A.
            for (var i = 0; i < Cars.Count; i++)
            {
                var c = Cars[i];
                if (submodel != c.SubModel)
                {
                    obj = NGUITools.AddChild(grid1.gameObject, partPrefab);
                    obj.name = c.SubModel;
                    Global.FindComponent<UILabel>(obj, "LbName").text = string.Format("{0} ", c.SubModel);
                    t = obj.GetComponent<UIToggle>();
                    t.onChange.Add(new EventDelegate(OnClickProduct1SubModel));
                    submodel = c.SubModel;
                }
                // Car items are named with their Id, labelled with Series or else SubModel, and
                // never show the Lock icon here.
                if (c.SubModel == cars[0].SubModel)
                {
                    var o = NGUITools.AddChild(grid2.gameObject, carPrefab);
                    o.name = c.Id.ToString();
                    Global.FindComponent<UILabel>(o, "LbName").text = string.IsNullOrEmpty(c.Series) ? c.SubModel : c.Series;
                    var load = Global.FindGameObject(o, "Icon").AddComponent<NetWork.LoadWebImg>();
                    load.Url = string.Format("{0}{1}/1", Global.ImgUrl, c.Img);
                    Global.FindGameObject(o, "Lock").SetActive(false);
                    UIEventListener.Get(o).onClick = OnClickCarIcon;
                }
            }
            grid1.Reposition();
            grid2.Reposition();

            // Scroll views are reset one frame after repositioning so they measure the new layout.
            yield return new WaitForEndOfFrame();
            p1.ResetPosition();
            p2.ResetPosition();
        }
    }
}
