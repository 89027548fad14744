/*
 * Shows an order window that displays either a fixed car picture or a 3D car, depending on
 * ServiceType, and keeps material configurations keyed by name for that car. OnAsyncOpen destroys
 * any car left from an earlier opening and loads the brand list. For service types 2 and 3 it then
 * downloads the material and hub material configs, loads the scene, asks the server for the
 * default model's version and loads that model. Each config arrives as a gzip file, is
 * decompressed into persistentDataPath and is parsed on a pool thread, and SetMatConfig stores the
 * result in matConfigDics under a lock. The version-check path compares an integer saved on disk
 * with the server's number and falls back to text bundled in Resources when the server fails or
 * returns a non-number. A wheel hub slider shifts stored car part positions, and in service type 2
 * a tap on the car turns on a product toggle chosen by which part was hit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Models;
using Command;
using Car3D;
using DG.Tweening;
using LitJson;
using UnityEngine;

namespace Assets.Scripts.Windows
{
    partial class OrderWndV2 : Window<OrderWndV2>
    {
        UiClass Ui = new UiClass();
        private const float NetDelay = 2.0f;

        private const string DefaultCarModel = "Audi_2012_R8_Exclusive_Selection_5-2L";
        private GameObject CarPrefab;
        /// <summary>
        /// Static, so every OrderWndV2 instance shares this one car object; OnAsyncOpen destroys
        /// whatever is left in it before loading again.
        /// </summary>
        private static GameObject CarObj = null;
        public int ServiceType = 1; //1,轮毂定制 2，贴膜, 3贴膜 + 轮毂

        bool IsCarGridShow = false;
        private GameObject WhiteCarSelectGrid;
        GameObject ProductSelectGrid;
        private GameObject WheelColorGrid;
        private PackageInfo PackageInfo;
        private string CurProductId = string.Empty;
        private string CurPackageId = string.Empty;
        private string CurBrandName = string.Empty;
        private UIToggle CurBrandCheckbox = null;
        private Vector3 Line1InitPos = Vector3.zero;
        private Vector3 Line2InitPos = Vector3.zero;

        private List<Product1Imgs> MaterailInfo;
        private List<Product3Imgs> WheelsInfo;
        private List<Product2Imgs> PipesInfo;

        public List<string> SelectedPackageIds = new List<string>();

        private List<UIToggle> PackToggleList = new List<UIToggle>();
        private Dictionary<string, object> curMaterailsDictionary;
        private ProductPackage curPackage;
        private string CurPipeAudio = string.Empty;
        private List<CarProductInfo> CarProducts;
        private Dictionary<string, byte[]> RepairPhotos = new Dictionary<string, byte[]>();
        private bool IsFullSceen;
        private bool ShowContractWnd;
        /// <summary>
        /// Holds each car part transform's resting local z. OnWheelHubSliderChange offsets from
        /// these stored values rather than from the current position, so repeated slider moves
        /// never add up.
        /// </summary>
        private Dictionary<Transform, float> CarObjInitPos = new Dictionary<Transform, float>();
        private string CurWheelHubProductName = string.Empty;
        /// <summary>
        /// Has 17 entries, each key a distinct power of two from 1 to 65536 written in decimal, so
        /// no two keys share a bit.
        /// </summary>
        private Dictionary<string, string> CarPartDisplayNames = new Dictionary<string, string>()
        {
            {"1", "前保险杠"},
            {"2", "引擎盖"},
            {"4", "后尾厢盖"},
            {"8", "顶棚"},
            {"16", "侧裙"},
            {"32", "后尾箱盖"},
            {"64", "后叶子板"},
            {"128", "后保险杠"},
            {"256", "车门"},
            {"512", "全车型"},
            {"1024", "后保险杠(下)"},
            {"2048", "后叶子板(左)"},
            {"4096", "后叶子板(右)"},
            {"8192", "车门+后叶子板(左)"},
            {"16384", "车门+后叶子板(右)"},
            {"32768", "后保险杠(上)"},
	        {"65536","顶棚2"}
        };

        /// <summary>
        /// Maps a hit collider's exact name, case included, to the part kind that
        /// WindowHelperOnOnWindowUpdate acts on. Collider_Hub and Collider_Tire map to "hub" and
        /// the other 28 entries map to "body"; a collider whose name is not a key is ignored.
        /// </summary>
        private Dictionary<string, string> ColliderPart = new Dictionary<string, string>()
        {
            {"Collider_Brake", "body"},
            {"Collider_Brake003", "body"},
            {"Collider_BrakeDisk", "body"},
            {"Collider_Door_L_1", "body"},
            {"Collider_Door_R_1", "body"},
            {"Collider_Fender_L", "body"},
            {"Collider_Fender_L_1", "body"},
            {"Collider_Fender_R", "body"},
            {"Collider_Fender_R_1", "body"},
            {"Collider_FrontBumper", "body"},
            {"Collider_FrontSkirt", "body"},
            {"Collider_Glass_F", "body"},
            {"Collider_Glass_L_1", "body"},
            {"Collider_Glass_R", "body"},
            {"Collider_Glass_R_1", "body"},
            {"Collider_Headlights", "body"},
            {"Collider_Hood", "body"},
            {"Collider_Hub", "hub"},
            {"Collider_Other_Door_L_2", "body"},
            {"Collider_Other_Door_R_2", "body"},
            {"Collider_RearBumper", "body"},
            {"Collider_Rearlights", "body"},
            {"Collider_RearSkirt", "body"},
            {"Collider_Roof", "body"},
            {"Collider_SideMirror_L", "body"},
            {"Collider_SideMirror_R", "body"},
            {"Collider_Sideskirt_L", "body"},
            {"Collider_SideSkirt_R", "body"},
            {"Collider_Tire", "hub"},
            {"Collider_Trunk", "body"}
        };

        private int RepairProductUiCount;
        private UILabel RepairProductUiLbCount;

        /// <summary>
        /// Keyed by the config name taken from the server list or the version check. SetMatConfig
        /// writes matConfigDics under a lock because a thread-pool callback may be the writer.
        /// </summary>
        Dictionary<string, Dictionary<string, object>> matConfigDics = new Dictionary<string, Dictionary<string, object>>();
        Dictionary<string, Dictionary<string, object>> hubMatConfigDics = new Dictionary<string, Dictionary<string, object>>();

        public override string PrefabName
        {
            get { return "OrderWndV2"; }
        }


        private string CurProductType = "0";

        #region car data

        /// <summary>
        /// Starts with the default model asset and no Id; WindowHelperOnOnWindowUpdate ignores taps
        /// while Id is null or empty.
        /// </summary>
        private Car CurCar = new Car() { ModelAsset = DefaultCarModel };
        List<Car> Cars = null;

        #endregion

        #region Wheel 

        /// <summary>
        /// Slider value at which parts sit exactly at their stored z. OnOpen applies it and the
        /// change handler subtracts it, so the offset there is zero.
        /// </summary>
        private float InitWheelHubSliderValue = 0.3f;

        #endregion


        #region ScreenShot

        private float ScreenShotWidth;
        private float ScreenShotHeight;
        private GameObject RepairShotPanel;

        #endregion

        private string CurProductBrand = string.Empty;
        private GameObject PreWheelUiItem;
        private Dictionary<string, MaterailsConfig> WheelItemsConfig = new Dictionary<string, MaterailsConfig>();
        private int HubColorIndex;
        private Dictionary<int, string> WheelColorInfo = new Dictionary<int, string>();
        private Dictionary<string, MaterailsConfig> PipeItemsConfig = new Dictionary<string, MaterailsConfig>();
        /// <summary>
        /// Index 0 is empty and indexes 1 to 3 are scene resource paths; OnOpen resets SceneIndex
        /// to 0, the empty entry.
        /// </summary>
        private string[] CurSceneFile = new string[] { string.Empty, "Scene/Scene01", "Scene/Scene02", "Scene/Scene03" };
        private int SceneIndex;
        private float LastChangeSceneTime;
        private List<string> OrderPhotos = new List<string>();
        private string OrderImgIndex = "0";

        protected override void OnBindUi()
        {
            AUi = new AUiClass[] { Ui };
        }

        /// <summary>
        /// Resets the window to its starting state. The photo button, order info, order button and
        /// movie button are hidden, the slider is hidden at its initial value, and the photo slots
        /// show the add-photo placeholder.
        /// </summary>
        protected override void OnOpen()
        {
            Ui.RightTopBtnShowPhoto.SetActive(false);

            Ui.WheelHubSlider.gameObject.SetActive(false);
            Ui.WheelHubSlider.value = InitWheelHubSliderValue;
            // The handler is added on each call, so a window instance that is opened again gets
            // the same delegate added once more.
            Ui.WheelHubSlider.onChange.Add(new EventDelegate(OnWheelHubSliderChange));

            Texture photoAdd = Resources.Load<Texture>("Confirm_Photo_Add");
            // Fills slots 0 to 3, so OrderImgUiTextures must hold at least four textures.
            for (int i = 0; i < 4; i++)
            {
                Ui.OrderImgUiTextures[i].mainTexture = photoAdd;
            }
            SceneIndex = 0;
            CurProductType = "0";
            ShowContractWnd = false;
            Ui.Line1.SetActive(true);
            Ui.LbTitle.text = LocalSaveData.Instance.LoginInfo.PartnerName;
            // Grid1's local position is captured again on every open and stored as Line1InitPos.
            Line1InitPos = Ui.Grid1.transform.localPosition;
            IsFullSceen = false;
            Ui.OrderInfo.SetActive(false);
            Ui.BtnOrder.SetActive(false);
            Ui.BtnPlayMovie.SetActive(false);
        }

        /// <summary>
        /// Runs only while a Car3DManager instance exists. Each stored part except those named
        /// "Wheel" gets z = stored z + (slider - 0.3) × 1.3, and the slider table's row height
        /// follows the same slider value.
        /// </summary>
        private void OnWheelHubSliderChange()
        {
            if (Car3DManager.Instance != null)
            {
                foreach (KeyValuePair<Transform, float> kvc in CarObjInitPos)
                {
                    // A destroyed transform compares equal to null in Unity, so parts removed
                    // since their positions were stored are skipped.
                    if (kvc.Key != null && kvc.Key.name != "Wheel")
                    {
                        // For example, slider 1.0 gives (1.0 - 0.3) × 1.3 = 0.91 added to each
                        // stored z, slider 0.3 gives 0, and slider 0 gives -0.39.
                        float value = (Ui.WheelHubSlider.value - InitWheelHubSliderValue) * 1.3f;
                        Vector3 pos = kvc.Key.transform.localPosition;
                        kvc.Key.transform.localPosition = new Vector3(pos.x, pos.y, kvc.Value + value);
                    }
                }

                // Row height runs from 30 at slider 0 to 65 at slider 1; at the initial 0.3 it is
                // 30 + 35 × 0.3 = 40.5.
                Ui.WheelSliderTable.cellHeight = Mathf.Lerp(30, 65, Ui.WheelHubSlider.value);
                Ui.WheelSliderTable.Reposition();
            }
        }

        /// <summary>
        /// Handles a tap on the car. It goes on only when a touch exists or the left mouse button
        /// was released this frame, and only after a car with an Id is loaded.
        /// </summary>
        private void WindowHelperOnOnWindowUpdate()
        {
            if ((Input.touchCount == 0) && (Input.GetMouseButtonUp(0) != true))
            {
                return;
            }

            if (string.IsNullOrEmpty(CurCar.Id))
            {
                return;
            }

            Vector3 rayInputpos = Vector3.zero;
            // The touch position is used only when the first touch is ending, and a mouse release
            // in the same frame replaces it with the mouse position.
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    rayInputpos = Input.GetTouch(0).position;
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                rayInputpos = Input.mousePosition;
            }

            // Only service type 2 reacts to taps; type 3 and any other value do nothing.
            switch (ServiceType)
            {
                case 2:
                    {
                        Ray ray = Camera.main.ScreenPointToRay(rayInputpos);
                        // RaycastAll does not sort its hits by distance, so the hit handled is the
                        // first one in the returned array whose collider name is in ColliderPart,
                        // not necessarily the nearest.
                        RaycastHit[] hits = Physics.RaycastAll(ray);
                        RaycastHit hit;
                        {
                            foreach (RaycastHit raycastHit in hits)
                            {
                                hit = raycastHit;
                                if (ColliderPart.ContainsKey(hit.collider.name))
                                {
                                    string part = ColliderPart[hit.collider.name];
    
                                    switch (part)
                                    {
                                        case "body":
                                            // Looks for the Grid1 child named "2" and turns its
                                            // toggle on only if that child is active. The method
                                            // returns once the child is found, active or not; if
                                            // no child has that name, control reaches the outer
                                            // break and the loop ends.
                                            for (int i = 0; i < Ui.Grid1.transform.childCount; i++)
                                            {
                                                Transform child = Ui.Grid1.transform.GetChild(i);
                                                if (child.name == "2")
                                                {
                                                    if (child.gameObject.activeSelf)
                                                    {
                                                        child.GetComponent<UIToggle>().value = true;
                                                    }
                                                    return;
                                                }
                                            }
                                            break;
                                        case "hub":
                                            // Same search as the body case, but for the Grid1
                                            // child named "3".
                                            for (int i = 0; i < Ui.Grid1.transform.childCount; i++)
                                            {
                                                Transform child = Ui.Grid1.transform.GetChild(i);
                                                if (child.name == "3")
                                                {
                                                    if (child.gameObject.activeSelf)
                                                    {
                                                        child.GetComponent<UIToggle>().value = true;
                                                    }
                                                    return;
                                                }
                                            }
                                            break;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case 3:
                    break;
            }
        }

        /// <summary>
        /// Loads the window's content in sequence, each step awaited before the next. Service type
        /// 1 only adds the fixed "p1" picture, while types 2 and 3 load configs, the scene and the
        /// 3D model; any other value loads just the brand list.
        /// </summary>
        protected override IEnumerable OnAsyncOpen()
        {
            if (CarObj != null)
            {
                Destroy(CarObj);
                CarObj = null;
            }
            // The brand list is awaited first, so every service type has it before any car content
            // is loaded.
            yield return StartCoroutine(GetBrandList(0f));

            switch (ServiceType)
            {
                case 1:
                    // Adds the picture as a new child of CarImgTable, then repositions the table
                    // and recenters it so the new child is placed and centred.
                    GameObject go = NGUITools.AddChild(Ui.CarImgTable.gameObject);
                    UITexture texture = go.AddComponent<UITexture>();
                    texture.mainTexture = Resources.Load<Texture>("p1");
                    texture.MakePixelPerfect();
                    Ui.CarImgTable.Reposition();
                    Ui.CarImgTable.GetComponent<UICenterOnChild>().Recenter();
                    break;
                case 2:
                case 3:
                    // Both list downloads are awaited, but the per-name parsing they start runs on
                    // its own, so configs may still be arriving in matConfigDics after these steps
                    // finish.
                    yield return StartCoroutine(UpdateMaterailFile());
                    yield return StartCoroutine(UpdateWheelMaterailFile());

                    int version = 0;

                    yield return WindowHelper.StartCoroutine(LoadScene());

                    // version is set only inside OnFinish. A non-numeric reply leaves it 0 because
                    // TryParse writes 0 on failure, and an error leaves it at its initial 0;
                    // either way a toast is shown and LoadModel below still runs with version 0.
                    yield return HttpNetClient.Instance.HttpPostInternal(new RequestState()
                    {
                        Action = "GetModelCurVersion",
                        ReqContentType =  "application/x-www-form-urlencoded",
                        Controller = "Model",
                        PostData = string.Format("name={0}",Uri.EscapeDataString(DefaultCarModel)),
                        ResponseType = RequestState.EnumResponseType.String,
                        OnFinish = o =>
                        {
                            if (!int.TryParse(o.ResponseData, out version))
                            {
                                Global.PluginMakeToast("网络错误,加载默认模型失败");
                                return;
                            }
                        },
                        OnErr = o =>
                        {
                            Global.PluginMakeToast("网络错误,加载默认模型失败");
                        }
                    });

                    yield return StartCoroutine(LoadModel(CurCar.ModelAsset, version));
                    break;
            }
        }


        #region Solution 1 【New CCS】

        /// <summary>
        /// Downloads MaterialList.txt, a "|"-separated list of config names, then fetches,
        /// decompresses and saves each name's gzip config in turn. If the list request fails, the
        /// method ends without loading anything; a failed request for one name is logged and only
        /// that name is skipped.
        /// </summary>
        private IEnumerator UpdateMaterailFile()
        {
            string url1 = string.Format("{0}/{1}",
                           RequestState.BaseUrl, string.Format("CarAssetBundle/Config/MaterialList.txt"));
            var req1 = new WWW(url1);
            yield return req1;
            if (!string.IsNullOrEmpty(req1.error))
            {
                Debug.LogFormat(req1.error);
                yield break;
            }
            string txt = req1.text.Trim();
            Debug.LogFormat("update mat file {0}", txt);
            // After Trim, a list such as "a|b||c" gives the names a, b and c, because empty
            // entries between separators are dropped.
            string[] names = txt.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string name in names)
            {
                // The name is URI-escaped for the remote URL but used unescaped in the local path.
                string remoteConfigUrl = string.Format("{0}/CarAssetBundle/Config/{1}_MaterialConfig.txt.zip", RequestState.BaseUrl,
                                                 Uri.EscapeUriString(name));
                string localConfigFile = string.Format("{0}/Config/{1}_MaterialConfig.txt.zip", Application.persistentDataPath,
                                                 name);
                var reqn = new WWW(remoteConfigUrl);
                yield return reqn;
                if (!string.IsNullOrEmpty(reqn.error))
                {
                    Debug.LogFormat(reqn.error);
                    continue;
                }
                byte[] raw = reqn.bytes;
                try
                {
                    // Reads the gzip stream in 1024-byte blocks until Read returns 0, collecting
                    // the decompressed bytes in ms2.
                    byte[] buff = new byte[1024];
                    using (var ms2 = new MemoryStream())
                    {
                        using (var ms1 = new MemoryStream(raw))
                        {
                            ICSharpCode.SharpZipLib.GZip.GZipInputStream gzi =
                                new ICSharpCode.SharpZipLib.GZip.GZipInputStream(ms1);
                            while (true)
                            {
                                int s = gzi.Read(buff, 0, 1024);
                                if (s > 0)
                                {
                                    ms2.Write(buff, 0, s);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            string foldStr = Path.GetDirectoryName(localConfigFile);
                            if (!Directory.Exists(foldStr))
                            {
                                Directory.CreateDirectory(foldStr);
                            }
                            ms2.Position = 0;
                            // The saved file keeps the .txt.zip name but holds the decompressed
                            // text, which LoadLocalMaterailConfig then reads as plain text.
                            File.WriteAllBytes(localConfigFile, ms2.ToArray());
                        }
                    }
                    // Started on WindowHelper and not awaited, so parsing of this name overlaps
                    // the next download.
                    WindowHelper.StartCoroutine(LoadLocalMaterailConfig(name, localConfigFile));
                }
                catch (Exception ex)
                {
                    // An error in decompression or in writing the file is only logged, and no load
                    // is started for that name.
                    Debug.LogFormat("DownloadRemoteMaterialConfig {0}", ex.ToString());
                }

                // Waits until the end of the frame after each name, even when that name failed.
                yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// Same steps as UpdateMaterailFile, but it reads HubMaterialList.txt and the
        /// _HubMaterialConfig files and passes each saved file to LoadLocalHubMaterailConfig.
        /// </summary>
        private IEnumerator UpdateWheelMaterailFile()
        {
            string url1 = string.Format("{0}/{1}",
                           RequestState.BaseUrl, string.Format("CarAssetBundle/Config/HubMaterialList.txt"));
            var req1 = new WWW(url1);
            yield return req1;
            if (!string.IsNullOrEmpty(req1.error))
            {
                Debug.LogFormat(req1.error);
                yield break;
            }
            string txt = req1.text.Trim();
            Debug.LogFormat("update mat file {0}", txt);
            string[] names = txt.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string name in names)
            {
                string remoteConfigUrl = string.Format("{0}/CarAssetBundle/Config/{1}_HubMaterialConfig.txt.zip", RequestState.BaseUrl,
                                                 Uri.EscapeUriString(name));
                string localConfigFile = string.Format("{0}/Config/{1}_HubMaterialConfig.txt.zip", Application.persistentDataPath,
                                                 name);
                var reqn = new WWW(remoteConfigUrl);
                yield return reqn;
                if (!string.IsNullOrEmpty(reqn.error))
                {
                    Debug.LogFormat(reqn.error);
                    continue;
                }
                byte[] raw = reqn.bytes;
                try
                {
                    byte[] buff = new byte[1024];
                    using (var ms2 = new MemoryStream())
                    {
                        using (var ms1 = new MemoryStream(raw))
                        {
                            ICSharpCode.SharpZipLib.GZip.GZipInputStream gzi =
                                new ICSharpCode.SharpZipLib.GZip.GZipInputStream(ms1);
                            while (true)
                            {
                                int s = gzi.Read(buff, 0, 1024);
                                if (s > 0)
                                {
                                    ms2.Write(buff, 0, s);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            string foldStr = Path.GetDirectoryName(localConfigFile);
                            if (!Directory.Exists(foldStr))
                            {
                                Directory.CreateDirectory(foldStr);
                            }
                            ms2.Position = 0;
                            File.WriteAllBytes(localConfigFile, ms2.ToArray());
                        }
                    }
                    WindowHelper.StartCoroutine(LoadLocalHubMaterailConfig(name, localConfigFile));
                }
                catch (Exception ex)
                {
                    Debug.LogFormat("DownloadRemoteMaterialConfig {0}", ex.ToString());
                }

                yield return new WaitForEndOfFrame();
            }
        }


        /// <summary>
        /// Version-checked loading of one material config. The coroutine only starts an HTTP GET
        /// and ends at once, and the callbacks decide whether to download, load the saved file or
        /// use the bundled default.
        /// </summary>
        private IEnumerator CheckMaterailConfig(string name)
        {
            string matConfigFilePath = string.Empty;
            string remoteVersionUrl = string.Format("{0}/{1}",
                                                    RequestState.BaseUrl,
                                                    string.Format("CarAssetBundle/ConfigVersion/{0}_MaterialConfig.txt",
                                                              Uri.EscapeUriString(name)));
            string localVersionFile = string.Format("{0}/ConfigVersion/{1}_MaterialConfig.txt",
                                                    Application.persistentDataPath, name);
            string remoteConfigUrl = string.Format("{0}/CarAssetBundle/Config/{1}_MaterialConfig.txt.zip", RequestState.BaseUrl,
                                                 Uri.EscapeUriString(name));
            string localConfigFile = string.Format("{0}/Config/{1}_MaterialConfig.txt.zip", Application.persistentDataPath,
                                                 name);
            // A missing or non-numeric local version file counts as version 0, so any positive
            // remote version triggers a download.
            int localVersion = 0;
            if (File.Exists(localVersionFile))
            {
                string buff = File.ReadAllText(localVersionFile);
                if (!int.TryParse(buff, out localVersion))
                {
                    localVersion = 0;
                }
            }
            HttpNetClient.Instance.HttpGet(new RequestState()
            {
                FullUrl = remoteVersionUrl,
                ResponseType = RequestState.EnumResponseType.String,
                OnFinish = o =>
                {
                    int remoteVersion = 0;
                    // A reply that is not an integer sends this name to the config bundled in
                    // Resources instead of the network copy.
                    if (!int.TryParse(o.ResponseData, out remoteVersion))
                    {
                        WindowHelper.StartCoroutine(LoadDefaultLocalMaterailConfig(name));
                        return;
                    }
                    string dir = Path.GetDirectoryName(localVersionFile);
                    if (dir != null && !Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    // The remote number is saved before the download starts, so the next check
                    // will find the two versions equal and load whatever file is already on disk.
                    File.WriteAllText(localVersionFile, remoteVersion.ToString());
                    // For example, local 3 and remote 5 starts a download. With local 5 and remote
                    // 5, the saved file is loaded if it exists and downloaded again if it is
                    // missing.
                    if (remoteVersion > localVersion)
                    {
                        Debug.LogFormat("find new config l:{0} , r :{1} ", localVersion, remoteVersion);
                        WindowHelper.StartCoroutine(DownloadRemoteMaterialConfig(name, remoteConfigUrl, localConfigFile, 0f));
                    }
                    else
                    {
                        if (File.Exists(localConfigFile))
                        {
                            WindowHelper.StartCoroutine(LoadLocalMaterailConfig(name, localConfigFile));
                        }
                        else
                        {
                            Debug.LogWarning("model miss download ");
                            WindowHelper.StartCoroutine(DownloadRemoteMaterialConfig(name, remoteConfigUrl, localConfigFile, 0f));
                        }
                    }
                },
                OnErr = o =>
                {
                    // On a network error the user sees a toast naming the URL, and the bundled
                    // default config is loaded.
                    Global.PluginMakeToast("网络错误，下载材质配置失败 " + remoteVersionUrl);
                    WindowHelper.StartCoroutine(LoadDefaultLocalMaterailConfig(name));
                }
            }, true);
            yield break;
        }

        /// <summary>
        /// Waits delay seconds, then fetches the gzip config as raw bytes, writes the decompressed
        /// text to localConfigFile and starts LoadLocalMaterailConfig on it.
        /// </summary>
        private IEnumerator DownloadRemoteMaterialConfig(string name, string remoteConfigUrl, string localConfigFile,
                                                      float delay)
        {
            yield return new WaitForSeconds(delay);
            HttpNetClient.Instance.HttpGet(new RequestState()
            {
                FullUrl = remoteConfigUrl,
                ResponseType = RequestState.EnumResponseType.Byte,
                OnFinish = o =>
                {
                    try
                    {
                        byte[] buff = new byte[1024];
                        using (var ms2 = new MemoryStream())
                        {
                            // Same 1024-byte decompression loop as UpdateMaterailFile, reading
                            // from the response bytes.
                            using (var ms1 = new MemoryStream(o.ResponseDataRaw))
                            {
                                ICSharpCode.SharpZipLib.GZip.GZipInputStream gzi =
                                    new ICSharpCode.SharpZipLib.GZip.GZipInputStream(ms1);
                                while (true)
                                {
                                    int s = gzi.Read(buff, 0, 1024);
                                    if (s > 0)
                                    {
                                        ms2.Write(buff, 0, s);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                string foldStr = Path.GetDirectoryName(localConfigFile);
                                if (!Directory.Exists(foldStr))
                                {
                                    Directory.CreateDirectory(foldStr);
                                }
                                ms2.Position = 0;
                                File.WriteAllBytes(localConfigFile, ms2.ToArray());
                            }
                        }
                        WindowHelper.StartCoroutine(LoadLocalMaterailConfig(name, localConfigFile));
                    }
                    catch (Exception ex)
                    {
                        Debug.LogFormat("DownloadRemoteMaterialConfig {0}", ex.ToString());
                        // A failure in decompression or writing falls back to the bundled default,
                        // so this name still receives a config.
                        WindowHelper.StartCoroutine(LoadDefaultLocalMaterailConfig(name));
                    }
                },
                OnErr = o =>
                {
                    // Each network error schedules the same download again after 2 seconds; no
                    // attempt count is kept, so retries go on until a response arrives.
                    WindowHelper.StartCoroutine(DownloadRemoteMaterialConfig(name, remoteConfigUrl, localConfigFile, 2f));
                }
            }, true);
        }


        /// <summary>
        /// The file is read on the calling thread with the platform default encoding, and parsing
        /// runs on a thread-pool thread. The coroutine therefore ends before matConfigDics holds
        /// the result, and that is why SetMatConfig locks.
        /// </summary>
        private IEnumerator LoadLocalMaterailConfig(string name, string path)
        {
            string buff = File.ReadAllText(path, System.Text.Encoding.Default);
            System.Threading.ThreadPool.QueueUserWorkItem(o =>
            {
                SetMatConfig(name, MaterialUtils.GetMatConfigDicFromString(buff));
            });
            yield break;
        }

        /// <summary>
        /// Loads TxtConfig/{name}_MaterialConfig from Resources and parses and stores it on the
        /// main thread, with no network involved.
        /// </summary>
        private IEnumerator LoadDefaultLocalMaterailConfig(string name)
        {
            string asset = string.Format("TxtConfig/{0}_MaterialConfig", name);
            Debug.LogFormat("LoadDefaultLocalMaterailConfig : {0}", asset);
            TextAsset textAsset = Resources.Load<TextAsset>(asset);
            string matConfig = textAsset.text;
            SetMatConfig(name, MaterialUtils.GetMatConfigDicFromString(matConfig));
            yield break;
        }

        /// <summary>Called from the main thread and from the pool thread that parses a downloaded config; IsConfigExist reads under the same lock.</summary>
        private void SetMatConfig(string name, Dictionary<string, object> config)
        {
            lock (matConfigDics)
            {
                matConfigDics[name] = config;
            }
        }

        #endregion

        #region Solution 2 【Hub】

        /// <summary>
        /// Mirrors CheckMaterailConfig using the _HubMaterialConfig version and config files, and
        /// starts the hub download, local load and default-load coroutines instead.
        /// </summary>
        private IEnumerator CheckHubMaterailConfig(string name)
        {
            string matConfigFilePath = string.Empty;
            string remoteVersionUrl = string.Format("{0}/{1}",
                                                    RequestState.BaseUrl,
                                                    string.Format("CarAssetBundle/ConfigVersion/{0}_HubMaterialConfig.txt",
                                                              Uri.EscapeUriString(name)));
            string localVersionFile = string.Format("{0}/ConfigVersion/{1}_HubMaterialConfig.txt",
                                                    Application.persistentDataPath, name);
            string remoteConfigUrl = string.Format("{0}/CarAssetBundle/Config/{1}_HubMaterialConfig.txt.zip", RequestState.BaseUrl,
                                                 Uri.EscapeUriString(name));
            string localConfigFile = string.Format("{0}/Config/{1}_HubMaterialConfig.txt.zip", Application.persistentDataPath,
                                                 name);
            int localVersion = 0;
            if (File.Exists(localVersionFile))
            {
                string buff = File.ReadAllText(localVersionFile);
                if (!int.TryParse(buff, out localVersion))
                {
                    localVersion = 0;
                }
            }
            HttpNetClient.Instance.HttpGet(new RequestState()
            {
                FullUrl = remoteVersionUrl,
                ResponseType = RequestState.EnumResponseType.String,
                OnFinish = o =>
                {
                    int remoteVersion = 0;
                    if (!int.TryParse(o.ResponseData, out remoteVersion))
                    {
                        WindowHelper.StartCoroutine(LoadDefaultLocalHubMaterailConfig(name));
                        return;
                    }
                    string dir = Path.GetDirectoryName(localVersionFile);
                    if (dir != null && !Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    // As in CheckMaterailConfig, the remote hub version is saved before its
                    // download runs.
                    File.WriteAllText(localVersionFile, remoteVersion.ToString());
                    if (remoteVersion > localVersion)
                    {
                        Debug.LogFormat("find new config l:{0} , r :{1} ", localVersion, remoteVersion);
                        WindowHelper.StartCoroutine(DownloadRemoteHubMaterialConfig(name, remoteConfigUrl, localConfigFile, 0f));
                    }
                    else
                    {
                        if (File.Exists(localConfigFile))
                        {
                            WindowHelper.StartCoroutine(LoadLocalHubMaterailConfig(name, localConfigFile));
                        }
                        else
                        {
                            Debug.LogWarning("model miss download ");
                            WindowHelper.StartCoroutine(DownloadRemoteHubMaterialConfig(name, remoteConfigUrl, localConfigFile, 0f));
                        }
                    }
                },
                OnErr = o =>
                {
                    Global.PluginMakeToast("网络错误，下载材质配置失败 " + remoteVersionUrl);
                    WindowHelper.StartCoroutine(LoadDefaultLocalHubMaterailConfig(name));
                }
            }, true);
            yield break;
        }
        #endregion

    }
}
