/*
 * A two-step car picker driven by the left, right, OK and cancel buttons that MojingMain raises.
 * On open it requests the brand list from the MobileApiV2 controller and fills the BrandsGrid with
 * brand toggles; left and right move the checked toggle, and OK requests that brand's cars and
 * refills the same grid with car rows. CurStatus decides which list the buttons act on, and
 * CurBrandName, CurBrandGameObj and CurCarItem hold the current choice. OK on a car row builds a
 * platform-specific model URL and looks for a file in persistentDataPath named by the URL's MD5;
 * if none exists it downloads one. On iPhone and Android the file goes through a native decode
 * plugin before ShowModel instantiates the asset bundle's main GameObject in place of the current
 * car. Button handlers are attached in OnOpen and detached in OnClose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.NetWork;
using Command;
using DG.Tweening;
using LitJson;
using UnityEngine;

namespace Assets.Scripts.Windows
{
    internal class SelectCarWnd : Window<SelectCarWnd>
    {
        /// <summary>
        /// Seconds to wait before GetBrandList retries after a network error.
        /// </summary>
        private const float NetDelay = 2f;
        /// <summary>
        /// Brand toggles in grid order. Left and right step to the neighbouring node of the current
        /// one.
        /// </summary>
        private readonly LinkedList<GameObject> BrandGameObjs = new LinkedList<GameObject>();
        /// <summary>
        /// Cars of the chosen brand, set by the GetCarList2 response. FindCar searches it by Id.
        /// </summary>
        private List<Car> Cars;
        /// <summary>
        /// Car rows in grid order, used by left and right in car mode.
        /// </summary>
        private readonly LinkedList<GameObject> CarGameObjs = new LinkedList<GameObject>();
        private readonly UiClass Ui = new UiClass();
        private GameObject CurBrandGameObj;
        /// <summary>
        /// Kept across list rebuilds, so ShowCarBrands checks the toggle whose brand matches this
        /// name.
        /// </summary>
        private string CurBrandName;
        private GameObject CurCarItem;
        private GameObject CarPrefab;
        /// <summary>
        /// The car object currently shown. ShowModel and ShowEditorModel destroy it before a new
        /// model takes its place.
        /// </summary>
        private GameObject CarObj;
        private UiStatus CurStatus;
        public override string PrefabName
        {
            get
            {
                return "SelectCarWnd";
            }
        }

        protected override void OnBindUi()
        {
            base.OnBindUi();
            // Ui is the only entry in AUi. Its BrandsGrid field carries the prefab path attribute.
            AUi = new AUiClass[] {Ui};
        }

        protected override void OnOpen()
        {
            MojingMain.Instance.SwitchControlStatus(MojingMain.ControlStatus.Ui);
            // Each opening starts in brand mode and asks for brands at once (delay 0).
            CurStatus = UiStatus.SelectBrand;
            StartCoroutine(GetBrandList(0f));
            // These four subscriptions are removed in OnClose. Each open adds them again.
            MojingMain.Instance.BtnCancelDown += InstanceOnBtnCancelDown;
            MojingMain.Instance.BtnOkDown += InstanceOnBtnOkDown;
            MojingMain.Instance.BtnLeftDown += Instance_BtnLeftDown;
            MojingMain.Instance.BtnRightDown += InstanceOnBtnRightDown;

            // The first model loaded replaces the parent object of Car3DManager, which is the car
            // already in the scene.
            if (Car3DManager.Instance != null)
                CarObj = Car3DManager.Instance.transform.parent.gameObject;
        }

        /// <summary>
        /// Moves the selection one item forward. With nothing selected, the first press only
        /// selects the first item. At the last item it does nothing. Example: brands A, B, C with B
        /// current goes to C, and a further press stays on C.
        /// </summary>
        private void InstanceOnBtnRightDown()
        {
            switch (CurStatus)
            {
                case UiStatus.SelectBrand:
                    if (CurBrandGameObj == null)
                    {
                        // An empty brand list leaves nothing to select.
                        if (BrandGameObjs.Count == 0)
                            return;
                        CurBrandGameObj = BrandGameObjs.First.Value;
                        CurBrandName = CurBrandGameObj.name;
                        CurBrandGameObj.GetComponent<UIToggle>().value = true;
                        return;
                    }
                    // LinkedList.Find is a linear search from the head, so each step costs O(n) in
                    // the list length.
                    var nextNode = BrandGameObjs.Find(CurBrandGameObj).Next;
                    if (nextNode == null)
                    {
                        return;
                    }
                    CurBrandGameObj = nextNode.Value;
                    CurBrandName = CurBrandGameObj.name;
                    CurBrandGameObj.GetComponent<UIToggle>().value = true;
                    break;
                // Car mode uses the same first-press and end-of-list rules on CarGameObjs but
                // keeps no name.
                case UiStatus.SelectCar:
                    if (CurCarItem == null)
                    {
                        CurCarItem = CarGameObjs.First.Value;
                        CurCarItem.GetComponent<UIToggle>().value = true;
                        return;
                    }
                    var nextNode2 = CarGameObjs.Find(CurCarItem).Next;
                    if (nextNode2 == null)
                    {
                        return;
                    }
                    CurCarItem = nextNode2.Value;
                    CurCarItem.GetComponent<UIToggle>().value = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Mirror of the right-button handler. It steps to the previous node and stays put on the
        /// first item.
        /// </summary>
        private void Instance_BtnLeftDown()
        {
            switch (CurStatus)
            {
                case UiStatus.SelectBrand:
                    if (CurBrandGameObj == null)
                    {
                        if (BrandGameObjs.Count == 0)
                            return;
                        CurBrandGameObj = BrandGameObjs.First.Value;
                        CurBrandName = CurBrandGameObj.name;
                        CurBrandGameObj.GetComponent<UIToggle>().value = true;
                        return;
                    }
                    var node = BrandGameObjs.Find(CurBrandGameObj).Previous;
                    if (node == null)
                    {
                        return;
                    }
                    CurBrandGameObj = node.Value;
                    CurBrandName = CurBrandGameObj.name;
                    CurBrandGameObj.GetComponent<UIToggle>().value = true;
                    break;
                case UiStatus.SelectCar:
                    if (CurCarItem == null)
                    {
                        CurCarItem = CarGameObjs.First.Value;
                        CurCarItem.GetComponent<UIToggle>().value = true;
                        return;
                    }
                    var n = CarGameObjs.Find(CurCarItem).Previous;
                    if (n == null)
                    {
                        return;
                    }
                    CurCarItem = n.Value;
                    CurCarItem.GetComponent<UIToggle>().value = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// In brand mode, OK needs a brand name. In car mode, OK needs a highlighted row.
        /// </summary>
        private void InstanceOnBtnOkDown()
        {
            switch (CurStatus)
            {
                case UiStatus.SelectBrand:
                    if (string.IsNullOrEmpty(CurBrandName))
                    {
                        return;
                    }
                    // Status switches to car mode right after the request is started, before the
                    // car list arrives.
                    StartCoroutine(GetCarList2(0f, CurBrandName));
                    CurStatus = UiStatus.SelectCar;
                    break;
                case UiStatus.SelectCar:
                    if (CurCarItem == null)
                    {
                        return;
                    }
                    // Car rows are named by car Id in ShowCarList2, so the row name maps back to
                    // its Car.
                    var car = FindCar(CurCarItem.name);
                    StartCoroutine(LoadModel(car.ModelAsset, car.ModelVersion));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Waits one second, then picks a source. In the editor it always loads the prefab at
        /// Assets/Car3D/Prefab/&lt;asset&gt;.prefab through ShowEditorModel and stops, so the URL
        /// built here is never fetched. In a player the URL is chosen by platform: iPhone uses
        /// base/iose/&lt;asset&gt;_&lt;version&gt;.ab, Android uses
        /// base/androide/&lt;asset&gt;_&lt;version&gt;.ab, and the rest use
        /// base/pc/&lt;asset&gt;.assetbundle with no version. Example: asset "A 1", version 3 on
        /// Android gives base/androide/A%201_3.ab.
        /// </summary>
        private IEnumerator LoadModel(string modelAsset, int version = 0)
        {
            yield return new WaitForSeconds(1f);
            var url = string.Empty;
            var urlVersion = string.Empty;
            var localVersionFile = string.Empty;
            if (Application.isEditor)
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.OSXEditor:
                    case RuntimePlatform.IPhonePlayer:
                        url = string.Format("{0}/mac/{1}.assetbundle",
                            MojingMain.Instance.ModelUrlBase,
                            Uri.EscapeUriString(modelAsset));
                        {
                            var path = string.Format("Assets/Car3D/Prefab/{0}.prefab", modelAsset);
                            Debug.Log(path);
                            StartCoroutine(ShowEditorModel(path));
                        }
                        yield break;
                    case RuntimePlatform.WindowsPlayer:
                    case RuntimePlatform.WindowsEditor:
                    default:
                        url = string.Format("{0}/pc/{1}.assetbundle",
                            MojingMain.Instance.ModelUrlBase,
                            Uri.EscapeUriString(modelAsset));

                        {
                            var path = string.Format("Assets/Car3D/Prefab/{0}.prefab", modelAsset);
                            Debug.Log(path);
                            StartCoroutine(ShowEditorModel(path));
                        }
                        yield break;
                }
            }
            else
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.IPhonePlayer:
                    {
                        url = string.Format("{0}/iose/{1}_{2}.ab", MojingMain.Instance.ModelUrlBase,
                            Uri.EscapeUriString(modelAsset),
                            version);
                        break;
                    }
                    case RuntimePlatform.Android:
                    {
                        url = string.Format("{0}/androide/{1}_{2}.ab", MojingMain.Instance.ModelUrlBase,
                            Uri.EscapeUriString(modelAsset),
                            version);
                        break;
                    }
                    default:
                    {
                        url = string.Format("{0}/pc/{1}.assetbundle", MojingMain.Instance.ModelUrlBase,
                            Uri.EscapeUriString(modelAsset));
                        break;
                    }
                }
            }
            // A missing version file or text that is not an integer leaves localVersion at 0.
            var localVersion = 0;
            if (File.Exists(localVersionFile))
            {
                var txt = File.ReadAllText(localVersionFile);
                if (!int.TryParse(txt, out localVersion))
                {
                    localVersion = 0;
                }
            }
            // The cache file name is the MD5 of the full URL. A new version number gives a new
            // URL, and so a new file.
            var hash = HtmlLocalCache.Md5String(url);
            var filePath = Path.Combine(Application.persistentDataPath, hash);
            // A cached file is used without any network call. Mobile files are decoded first,
            // while other players load them directly.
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
                yield break;
            }

            // 需要下载
            WindowHelper.StartCoroutine(DownloadRemoteModel(url, filePath, 0f));
            yield break;
        }

        /// <summary>
        /// After the delay, issues a byte GET with TimeOut 500. On success the bytes are written to
        /// filePath, which is the same cache path LoadModel checks, and then handled per platform
        /// as in LoadModel. Errors are only written to the client log, with a 404 reported
        /// separately, and no retry is scheduled.
        /// </summary>
        private IEnumerator DownloadRemoteModel(string url, string filePath, float delay)
        {
            yield return new WaitForSeconds(delay);
            Debug.LogFormat("DownloadRemoteModel {0}", url);
            HttpNetClient.Instance
                .HttpGet(new RequestState
                {
                    FullUrl = url,
                    ResponseType = RequestState.EnumResponseType.Byte,
                    OnFinish = o =>
                    {
                        File.WriteAllBytes(filePath, o.ResponseDataRaw);
                        switch (Application.platform)
                        {
                            case RuntimePlatform.IPhonePlayer:
                                // On iPhone the plugin sets a backup attribute on the cached file
                                // before decoding.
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
                    OnErr = o =>
                    {
                        if (o.StatusCode == 404)
                        {
                            HttpNetClient.Instance.AddClientLog("DownloadRemoteModel",
                                string.Format("url not found:{0}", url));
                            return;
                        }
                        HttpNetClient.Instance.AddClientLog("DownloadRemoteModel",
                            string.Format("url :{0}  o {1} e {2}", url, o.StatusCode, o.ResponseData));
                    },
                    OnUpdate = o =>
                    {
                    },
                    TimeOut = 500
                }, false);
        }

        /// <summary>
        /// Sets DecodeFinish as the callback before starting the plugin, so the callback is in
        /// place when decoding reports back with the path to show.
        /// </summary>
        private void DecodeIos(string path)
        {
            MojingMain.Instance.FileDecodeEvent = DecodeFinish;
            Global.PluginDecodefile(path);
        }

        /// <summary>
        /// Also sets the callback, but shows path + ".de" right after the plugin call returns. This
        /// relies on the decoded copy existing by then, beside the cached file.
        /// </summary>
        private void DecodeAndroid(string path)
        {
            MojingMain.Instance.FileDecodeEvent = DecodeFinish;
            Debug.LogFormat("DecodeAndroid start");
            Global.PluginDecodefile(path);
            Debug.LogFormat("DecodeAndroid finish");
            StartCoroutine(ShowModel(path + ".de"));
        }

        private void DecodeFinish(string path)
        {
            Debug.LogFormat("DecodeFinish");
            StartCoroutine(ShowModel(path));
        }

        /// <summary>
        /// Removes the current car. On low-memory devices it destroys and clears CarObj and waits
        /// for unused assets to unload first.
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
                yield return Resources.UnloadUnusedAssets();
            }
            if (CarObj != null)
            {
                Destroy(CarObj);
            }
            yield break;
        }

        /// <summary>
        /// On low-memory devices the old car is freed before the new bundle loads, so both are not
        /// in memory at once. Elsewhere the old car is destroyed only once the new bundle has
        /// finished loading.
        /// </summary>
        private IEnumerator ShowModel(string filePath)
        {
            if (Global.isLowMemoryDevice)
            {
                if (CarObj != null)
                {
                    Destroy(CarObj);
                }
                CarObj = null;
                yield return Resources.UnloadUnusedAssets();
            }


            var www = new WWW(string.Format("file:///{0}", filePath));
            {
                if (!www.isDone)
                {
                }
            }
            while (!www.isDone)
            {
                yield return 0;
            }
            if (CarObj != null)
            {
                Destroy(CarObj);
            }
            yield return Resources.UnloadUnusedAssets();
            // Takes the bundle's mainAsset as a GameObject. If it is missing, the bundle is
            // unloaded and the method stops with no car shown.
            CarPrefab = www.assetBundle != null ? www.assetBundle.mainAsset as GameObject : null;
            if (CarPrefab == null)
            {
                Debug.LogFormat(" carprefab is null");
                if (www.assetBundle != null)
                {
                    www.assetBundle.Unload(false);
                }
                yield break;
            }
            // Unload(false) below frees the bundle but keeps the assets that the instantiated car
            // uses.
            CarObj = Instantiate(CarPrefab);
            for (var i = 0; i < Car3DManager.Instance.transform.childCount;i++)
            {
                var t = Car3DManager.Instance.transform.GetChild(i);
            }
            // Moves the new car and its children to the Default layer.
            Global.MoveToLayer(CarObj.transform, LayerMask.NameToLayer("Default"));
            www.assetBundle.Unload(false);
            // The UI camera clears only depth, so the car rendered by other cameras stays visible
            // behind the UI.
            UICamera.mainCamera.clearFlags = CameraClearFlags.Depth;

            // On mobile the loaded file is deleted. On Android this is the ".de" copy, so the
            // downloaded cache file stays for the next load.
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.Android)
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Linear search by Id. Returns null when no car matches.
        /// </summary>
        private Car FindCar(string id)
        {
            foreach (var c in Cars)
            {
                if (c.Id == id)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// Cancel closes the window in both modes.
        /// </summary>
        private void InstanceOnBtnCancelDown()
        {
            Close(0f);
        }

        private void OnUiRay(GameObject gameObject)
        {
            Debug.LogFormat("on ui ray {0}", gameObject.name);
        }

        /// <summary>
        /// Requests GetBrandList/2 from MobileApiV2. Each error shows a toast and schedules another
        /// attempt after NetDelay, so attempts continue until one succeeds.
        /// </summary>
        private IEnumerator GetBrandList(float delay)
        {
            yield return new WaitForSeconds(delay);
            var action = string.Empty;
            action = string.Format("GetBrandList/{0}", 2);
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
                    WindowHelper.StartCoroutine(GetBrandList(NetDelay));
                    Global.PluginMakeToast("网络错误");
                }
            }, true);
        }

        /// <summary>
        /// Rebuilds the brand grid. The old items and BrandGameObjs are cleared first, and new
        /// items are added after the end of the frame. With no remembered brand the first item is
        /// checked. Otherwise the item whose brand equals CurBrandName is checked.
        /// </summary>
        private IEnumerator ShowCarBrands(List<CarBrand> brands)
        {
            Global.ClearGameObjectChild(Ui.BrandsGrid.gameObject);
            BrandGameObjs.Clear();
            yield return new WaitForEndOfFrame();
            var prefab = Resources.Load<GameObject>("VrItem/BrandImgItem");
            GameObject preItem = null;
            for (var i = 0; i < brands.Count; i++)
            {
                var b = brands[i];
                GameObject obj = null;
                obj = NGUITools.AddChild(Ui.BrandsGrid.gameObject, prefab);
                BrandGameObjs.AddLast(obj);
                var t = obj.GetComponent<UIToggle>();
                t.onChange.Add(new EventDelegate(OnClickBrand2));
                if (string.IsNullOrEmpty(CurBrandName))
                {
                    if (i == 0)
                    {
                        t.value = true;
                        CurBrandGameObj = obj;
                    }
                }
                else if (CurBrandName == b.Brand)
                {
                    t.value = true;
                    CurBrandGameObj = obj;
                    preItem = obj;
                }
                // The image URL is Global.ImgUrl + escaped Img + ".png/1".
                obj.AddMissingComponent<LoadWebImg>().Url = string.Format("{0}{1}.png/1", Global.ImgUrl,
                    Uri.EscapeUriString(b.Img));

                // The object name is the brand, which OnClickBrand2 and the button handlers copy
                // into CurBrandName.
                obj.name = string.Format("{0}", b.Brand);
            }
            yield return new WaitForEndOfFrame();
            // Reposition runs one frame after the items are added.
            Ui.BrandsGrid.Reposition();
        }

        /// <summary>
        /// Ignores toggles turning off, and records the name of the toggle just turned on
        /// (UIToggle.current) as the chosen brand.
        /// </summary>
        private void OnClickBrand2()
        {
            if (!UIToggle.current.value)
            {
                return;
            }
            CurBrandName = UIToggle.current.name;
        }

        private IEnumerator GetCarList2(float delay, string brand)
        {
            yield return new WaitForSeconds(delay);
            // The brand is inserted into the action path without escaping, for example
            // GetCarByBrand/<brand>/2.
            var action = string.Format("GetCarByBrand/{0}/{1}", brand, 2);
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
                    Cars = o.Deserialize<GetCarByBrandResult>().Cars;
                    WindowHelper.StartCoroutine(ShowCarList2());
                },
                OnErr = o =>
                {
                    // Retries after a fixed 2 seconds on each error, again with a toast.
                    WindowHelper.StartCoroutine(GetCarList2(2f, brand));
                    Global.PluginMakeToast("网络错误");
                }
            }, true);
        }

        /// <summary>
        /// Reuses BrandsGrid, so the car rows replace the brand items. The first row is checked and
        /// becomes CurCarItem. A row gets a web image only when its Img is non-empty, and its URL
        /// has no ".png" suffix.
        /// </summary>
        private IEnumerator ShowCarList2()
        {
            Global.ClearGameObjectChild(Ui.BrandsGrid.gameObject);
            CarGameObjs.Clear();
            yield return new WaitForEndOfFrame();
            var prefab = Resources.Load<GameObject>("VrItem/CarLine");
            for (var i = 0; i < Cars.Count; i++)
            {
                var b = Cars[i];
                var obj = NGUITools.AddChild(Ui.BrandsGrid.gameObject, prefab);
                CarGameObjs.AddLast(obj);
                Global.FindComponent<UILabel>(obj, "LbName").text = b.Model;
                obj.name = b.Id;
                if (!string.IsNullOrEmpty(b.Img))
                {
                    var load = obj.GetComponentInChildren<UITexture>().gameObject.AddComponent<LoadWebImg>();
                    load.Url = string.Format("{0}{1}/1", Global.ImgUrl,
                        Uri.EscapeUriString(b.Img));
                }
                if (i == 0)
                {
                    obj.GetComponent<UIToggle>().value = true;
                    CurCarItem = obj;
                }
            }
            yield return new WaitForEndOfFrame();
            Ui.BrandsGrid.Reposition();
        }

        /// <summary>
        /// Detaches the handlers attached in OnOpen and hands control back to the scene.
        /// </summary>
        protected override void OnClose()
        {
            base.OnClose();
            MojingMain.Instance.BtnCancelDown -= InstanceOnBtnCancelDown;
            MojingMain.Instance.BtnOkDown -= InstanceOnBtnOkDown;
            MojingMain.Instance.BtnLeftDown -= Instance_BtnLeftDown;
            MojingMain.Instance.BtnRightDown -= InstanceOnBtnRightDown;
            MojingMain.Instance.SwitchControlStatus(MojingMain.ControlStatus.Scene);
        }

        private class UiClass : AUiClass
        {
            /// <summary>
            /// The grid that holds the brand items, and later the car rows.
            /// </summary>
            [NGuiPathAttrib("Brands/Grid")] public UIGrid BrandsGrid;
        }

        /// <summary>
        /// Selects which list the left, right and OK buttons act on.
        /// </summary>
        private enum UiStatus
        {
            SelectBrand = 0,
            SelectCar = 1,
        }
    }
}
