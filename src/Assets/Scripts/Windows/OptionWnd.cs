/*
 * Drives a settings window that shows the signed-in account, changes the password, binds or
 * unbinds a Wx login, verifies a phone number, submits a partner contract with photos, and manages
 * the local cache of model bundles. OnOpen resets the panels and download state, fills the account
 * labels from the LocalSaveData singleton, and calls GetModelList. GetModelList asks the server
 * for model names and queues each bundle whose hashed cache file is missing. StartDownload then
 * works through that queue one bundle at a time and calls GetModelList again so the count is
 * rebuilt from disk. Most actions post to the MobileApiV2 controller and report back through
 * toasts, and UiClass wires each button to its handler by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Models;
using Assets.Scripts.NetWork;
using Command;
using JsonFx.Json;
using UnityEngine;

namespace Assets.Scripts.Windows
{

    class OptionWnd : Window<OptionWnd>
    {
        /// <summary>
        /// Holds every widget reference for this window; OnBindUi passes it to the base class,
        /// which fills its fields from the NGuiPathAttrib paths.
        /// </summary>
        private UiClass Ui = new UiClass();

        /// <summary>
        /// Number of model names returned by the last GetModelList response, used as the
        /// denominator of the "done/total" download label.
        /// </summary>
        private int totleFile = 0;
        /// <summary>
        /// Number of models whose cache file was missing when GetModelList ran. Each finished
        /// bundle download lowers it by one, so totleFile minus waitDownload is the count shown as
        /// done.
        /// </summary>
        private int waitDownload = 0;

        /// <summary>
        /// The five waitDownload lists are parallel: index i in each describes the same missing
        /// model (bundle URL, version URL, local version file, cache path, model name). They must
        /// always be added to and cleared together, or StartDownload will pair the wrong entries.
        /// </summary>
        private List<string> waitDownloadList = new List<string>();
        private List<string> waitDownloadListurlVersion = new List<string>();
        private List<string> waitDownloadListVersionFile= new List<string>();

        /// <summary>
        /// Cache path and raw model name for each queued bundle, at the same index as its URL in
        /// waitDownloadList.
        /// </summary>
        private List<string> waitDownloadPathList = new List<string>();
        private List<string> waitDownloadFileNameList = new List<string>();

        /// <summary>
        /// File names of contract photos whose upload succeeded: StoreImgs for slots P1–P4 and
        /// CardImgs for P5–P7. Both are cleared on each open and sent as-is by
        /// OnClickSubmitContract.
        /// </summary>
        private List<string> StoreImgs = new List<string>();
        private List<string> CardImgs = new List<string>();

        /// <summary>
        /// Name of the photo slot button (P1–P7) last tapped. OnPhotoEvent reads it to decide which
        /// list and which preview texture the picked image goes to.
        /// </summary>
        private string CurSelectImg = string.Empty;

        /// <summary>
        /// Name of the prefab this window is built from.
        /// </summary>
        public override string PrefabName { get { return "OptionWnd2"; } }

        /// <summary>
        /// Exposes the single UiClass instance through AUi so that the base window can bind its
        /// tagged fields.
        /// </summary>
        protected override void OnBindUi()
        {

            base.AUi = new AUiClass[1];
            base.AUi[0] = this.Ui;
        }

        /// <summary>
        /// Opens the window with the contract panel already showing. OnOpen hides PanelContract, so
        /// the panel is shown in the callback given to Open rather than before the call.
        /// </summary>
        public void OpenContract()
        {
            this.Open(() =>
            {
                Ui.PanelContract.SetActive(true);
            });
        }

        /// <summary>
        /// Resets the window on every open: it hides the three sub-panels, clears the photo and
        /// download lists, starts a model list refresh, and fills the account, quality, sleep and
        /// version widgets from saved data.
        /// </summary>
        protected override void OnOpen()
        {

            Ui.PanelContract.SetActive(false);
            Ui.PanelPass.SetActive(false);
            Ui.PanelSetPhone.SetActive(false);
            StoreImgs.Clear();
            CardImgs.Clear();

            // The contract entry is offered only to demo users.
            if (Singleton<LocalSaveData>.Instance.IsDemoUser)
            {
                Ui.BtnContract.SetActive(true);
            }
            else
            {
                Ui.BtnContract.SetActive(false);
            }

            if (Application.isEditor)
            {

            }


            // Clearing the queue here means the download count starts empty until the GetModelList
            // response arrives.
            waitDownloadList.Clear();
            waitDownloadPathList.Clear();
            waitDownloadFileNameList.Clear();

            waitDownloadListurlVersion.Clear();
            waitDownloadListVersionFile.Clear();

            waitDownload = 0;
            totleFile = 0;

            this.GetModelList();

            // The toggles are set from saved values before their change handlers run, so the saved
            // setting is what the user sees on open.
            Ui.CbAd.value = Singleton<LocalSaveData>.Instance.ShowAd;
            Ui.CbAd.onChange.Add(new EventDelegate(OnChangeAd));

            Ui.CbLow.value = Singleton<LocalSaveData>.Instance.ShowLow;
            Ui.CbLow.onChange.Add(new EventDelegate(OnChangeLow));

            Ui.LbVersionCode.text = Global.PluginGetBundleVersion;

            // The Wx bind button stays hidden when there is no third-party info at all. With
            // third-party info, it shows only if no entry has login type "wx", compared with case
            // ignored.
            Ui.BtnWxLogin.SetActive(false);
            if (Singleton<LocalSaveData>.Instance.LoginInfo.ThirdPartyInfo != null)
            {
                var weixin = false;
                foreach (var login in Singleton<LocalSaveData>.Instance.LoginInfo.ThirdPartyInfo)
                {
                    if (login.LoginType.Equals("wx", StringComparison.CurrentCultureIgnoreCase))
                    {
                        weixin = true;
                    }
                }
                Ui.BtnWxLogin.SetActive(!weixin);
            }
            Debug.LogFormat("当前登录类型: {0}", Singleton<LocalSaveData>.Instance.LoginType);
            // Enum.Parse throws if the saved LoginType string is not a member name of LoginType. A
            // Qq login only sets the account text and leaves both bind buttons as they were.
            switch ((LoginType)Enum.Parse(typeof(LoginType), Singleton<LocalSaveData>.Instance.LoginType))
            {
                case LoginType.Mobile:
                    Ui.lAccount.text = Singleton<LocalSaveData>.Instance.Name;
                    Ui.BtnCheckMobile.SetActive(false);
                    Ui.BtnRemoveBind.SetActive(false);
                    break;
                case LoginType.Wx:
                    Ui.lAccount.text = "微信登录 ";
                    // Example: a Wx user whose saved Name has 11 characters gets it appended to
                    // the label and no check-mobile button. A 12-character name is appended but
                    // the button still shows. Any other length appends nothing and shows the
                    // button.
                    if (Singleton<LocalSaveData>.Instance.Name.Length == 11 || Singleton<LocalSaveData>.Instance.Name.Length == 12)
                    {
                        Ui.lAccount.text +=Singleton<LocalSaveData>.Instance.Name;
                    }
                    Ui.BtnRemoveBind.SetActive(true);
                    if (Singleton<LocalSaveData>.Instance.Name.Length != 11)
                    {
                        Ui.BtnCheckMobile.SetActive(true);
                    }
                    else
                    {
                        Ui.BtnCheckMobile.SetActive(false);
                    }
                    break;
                case LoginType.Qq:
                    Ui.lAccount.text = "Qq登录";
                    break;
            }

            // Without contract info, the role labels come straight from RoleCodes: "ST", "SP" and
            // "PP" each add their own label in that order. The shop fields are blanked.
            if (Singleton<LocalSaveData>.Instance.LoginInfo.ContractInfo == null)
            {
                Ui.lAccountType.text = string.Empty;
                if (Singleton<LocalSaveData>.Instance.LoginInfo.RoleCodes.Contains("ST"))
                {
                    Ui.lAccountType.text += "终端店 ";
                }
                if (Singleton<LocalSaveData>.Instance.LoginInfo.RoleCodes.Contains("SP"))
                {
                    Ui.lAccountType.text += "服务店 ";
                }
                if (Singleton<LocalSaveData>.Instance.LoginInfo.RoleCodes.Contains("PP"))
                {
                    Ui.lAccountType.text += "产品商";
                }
                Ui.LbShopName.text = string.Empty;
                Ui.LbAddress.text = string.Empty;
                Ui.LbContact.text = string.Empty;
                Ui.LbMobile.text = string.Empty;
            }
            else
            {
                // Any submitted, in-process, rejected or resubmitted contract shows the guest
                // label. Only "ok" shows the role labels, and a status not listed leaves
                // lAccountType as it was. The shop name, address, contact and mobile labels are
                // filled from the contract info in every case.
                switch (Singleton<LocalSaveData>.Instance.LoginInfo.ContractInfo.ContractStatus)
                {
                    case "submit": Ui.lAccountType.text = "游客"; break;
                    case "process": Ui.lAccountType.text = "游客"; break;
                    case "reject": Ui.lAccountType.text = "游客"; break;
                    case "re-submit": Ui.lAccountType.text = "游客"; break;
                    case "ok":
                        Ui.lAccountType.text = string.Empty;
                        if (Singleton<LocalSaveData>.Instance.LoginInfo.RoleCodes.Contains("ST"))
                        {
                            Ui.lAccountType.text += "终端店 ";
                        }
                        if (Singleton<LocalSaveData>.Instance.LoginInfo.RoleCodes.Contains("SP"))
                        {
                            Ui.lAccountType.text += "服务店 ";
                        }
                        if (Singleton<LocalSaveData>.Instance.LoginInfo.RoleCodes.Contains("PP"))
                        {
                            Ui.lAccountType.text += "产品商";
                        }
                        else
                        {
                        }
                        break;
                }
                Ui.LbShopName.text = Singleton<LocalSaveData>.Instance.LoginInfo.ContractInfo.PartnerName;
                Ui.LbAddress.text = Singleton<LocalSaveData>.Instance.LoginInfo.ContractInfo.Address;
                Ui.LbContact.text = Singleton<LocalSaveData>.Instance.LoginInfo.ContractInfo.ContactName;
                Ui.LbMobile.text = Singleton<LocalSaveData>.Instance.LoginInfo.ContractInfo.ContactNumber;
            }
            // Fetches the partner's balance and shows the raw response text after a yuan sign.
            this.HttpPost(new RequestState()
            {
                Action = "QueryPartnerMoney",
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    Ui.LbPartnerMoney.text = string.Format("￥{0}", o.ResponseData);

                }
            });

        }

        /// <summary>
        /// A checked "low" toggle turns anisotropic filtering off for every texture; an unchecked
        /// one forces it on. The choice is saved so OnOpen can restore the toggle.
        /// </summary>
        void OnChangeLow()
        {
            if (UIToggle.current.value)
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
            }
            else
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            }
            Singleton<LocalSaveData>.Instance.ShowLow = UIToggle.current.value;
        }

        /// <summary>
        /// When checked, the screen never sleeps (sleepTimeout -1 is SleepTimeout.NeverSleep). When
        /// unchecked, it returns to the system setting (-2) and the AdMgr singleton is stopped. The
        /// value is saved either way.
        /// </summary>
        void OnChangeAd()
        {
            if (UIToggle.current.value)
            {
                Screen.sleepTimeout = -1;
            }
            else
            {
                Screen.sleepTimeout = -2;
                Singleton<AdMgr>.Instance.Stop();
            }
            Singleton<LocalSaveData>.Instance.ShowAd = UIToggle.current.value;
        }

        /// <summary>
        /// Rebuilds the download queue from the server's list of model names and updates the
        /// "done/total" label. The OnErr handler does nothing, so a failed request leaves the
        /// previous queue and label in place.
        /// </summary>
        private void GetModelList()
        {
            this.HttpGet(new RequestState()
            {
                Action = "GetModelListV2",
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    // The response is a JSON array of model names. Every list is reset here so
                    // that a second call, such as the one at the end of StartDownload, does not
                    // add duplicates.
                    var arr = JsonReader.Deserialize<List<string>>(o.ResponseData);

                    this.waitDownload = 0;
                    this.totleFile = arr.Count;
                    waitDownloadListurlVersion.Clear();
                    waitDownloadListVersionFile.Clear();
                    waitDownloadPathList.Clear();
                    waitDownloadList.Clear();
                    waitDownloadFileNameList.Clear();

                    foreach (var item in arr)
                    {
                        var url = string.Empty;
                        var urlVersion = string.Empty;
                        var LocalVersionFile = string.Empty;
                        // Each platform has its own bundle folder and version folder on the
                        // server, and its own local version folder. The name is URI-escaped in the
                        // URLs but used raw in the local path. Any platform other than iOS and
                        // Android falls into the pc layout with an .assetbundle extension.
                        switch (Application.platform)
                        {
                            case RuntimePlatform.IPhonePlayer:

                                url = string.Format("{0}/iose/{1}.ab", MainScript.Instance.ModelUrlBase, Uri.EscapeUriString(item));
                                urlVersion = string.Format("{0}/iosVersion/{1}.txt", MainScript.Instance.ModelUrlBase, Uri.EscapeUriString(item));
                                LocalVersionFile=string.Format("{0}/iosVersion/{1}.txt", Application.persistentDataPath, item);
                                break;

                            case RuntimePlatform.Android:
                                url = string.Format("{0}/androide/{1}.ab", MainScript.Instance.ModelUrlBase, Uri.EscapeUriString(item));
                                urlVersion = string.Format("{0}/androidVersion/{1}.txt", MainScript.Instance.ModelUrlBase, Uri.EscapeUriString(item));
                                LocalVersionFile = string.Format("{0}/androidVersion/{1}.txt", Application.persistentDataPath, item);

                                break;

                            default:
                                url = string.Format("{0}/pc/{1}.assetbundle", MainScript.Instance.ModelUrlBase, Uri.EscapeUriString(item));
                                urlVersion = string.Format("{0}/pcVersion/{1}.txt", MainScript.Instance.ModelUrlBase, Uri.EscapeUriString(item));
                                LocalVersionFile = string.Format("{0}/pcVersion/{1}.txt", Application.persistentDataPath, item);
                                break;
                        }
                        // The cache file name is the MD5 string of the full bundle URL. A model
                        // counts as downloaded only if a file with that name exists directly under
                        // persistentDataPath; whether its version is current is not checked here.
                        var fn = HtmlLocalCache.Md5String(url);
                        var path = Path.Combine(Application.persistentDataPath, fn);
                        if (!File.Exists(path))
                        {
                            waitDownload++;
                            waitDownloadListurlVersion.Add(urlVersion);
                            waitDownloadListVersionFile.Add(LocalVersionFile);
                            waitDownloadPathList.Add(path);
                            waitDownloadList.Add(url);
                            waitDownloadFileNameList.Add(item);
                        }
                    }

                    // Example: 10 names returned and 3 cache files missing gives "7/10".
                    Ui.LbDownload.text = string.Format("{0}/{1}", totleFile - waitDownload, totleFile);
                },
                OnErr = o =>
                {
                }
            }, false);
        }

        /// <summary>
        /// Close button handler for the contract panel.
        /// </summary>
        public void OnHideContractPanel(GameObject go)
        {
            Ui.PanelContract.SetActive(false);
        }

        public void OnClickContract(GameObject go)
        {
            Ui.PanelContract.SetActive(true);
        }

        /// <summary>
        /// Closes this window and returns to the product list.
        /// </summary>
        public void OnClickReturn(GameObject go)
        {
            Close(0);
            Window<ProductListWnd>.Instance.Open();
        }

        /// <summary>
        /// Deletes every file directly under persistentDataPath, including the cached bundles.
        /// Directory.GetFiles does not descend into subfolders, so the version folders and WebImg
        /// are left alone. The download label keeps its old count until GetModelList runs again,
        /// for example on the next open.
        /// </summary>
        public void OnClearModelCache(GameObject go)
        {
            var dirPath = Application.persistentDataPath;
            var fileArr = Directory.GetFiles(dirPath);
            foreach (var item in fileArr)
            {
                File.Delete(item);
            }
            Global.PluginMakeToast("清除成功");
        }

        /// <summary>
        /// Deletes the files directly inside the WebImg cache folder. If the folder does not exist,
        /// it returns without a toast.
        /// </summary>
        public void OnClearWebImgCache(GameObject go)
        {
            var dirPath = Path.Combine(Application.persistentDataPath, "WebImg/");
            if (!Directory.Exists(dirPath))
            {
                return;
            }
            var fileArr = Directory.GetFiles(Path.Combine(Application.persistentDataPath, "WebImg"));
            foreach (var item in fileArr)
            {
                File.Delete(item);
            }
            Global.PluginMakeToast("清除成功");
        }

        /// <summary>
        /// Starts the download coroutine only when the last GetModelList found something missing.
        /// </summary>
        public void OnClickDownload(GameObject go)
        {
            if (waitDownloadList.Count > 0)
            {
                StartCoroutine(StartDownload());
            }
        }

        /// <summary>
        /// Downloads the queued bundles one after another. For each index, it requests the version
        /// text without waiting for it and writes it under the local version folder. It then waits
        /// on the bundle request before moving to the next index. When done, it clears the
        /// percentage label and calls GetModelList to recount from disk.
        /// </summary>
        private IEnumerator StartDownload()
        {

            for (var i = 0; i < waitDownloadList.Count; i++)
            {
                var w = waitDownloadList[i];
                var p = waitDownloadPathList[i];
                var m = waitDownloadFileNameList[i];
                var urlVersion = waitDownloadListurlVersion[i];
                var localVersionFile = waitDownloadListVersionFile[i];
                Debug.LogFormat("w {0}",w);
                Debug.LogFormat("p {0}", p);
                Debug.LogFormat("m {0}", m);
                var request = new RequestState();
                request.FullUrl = urlVersion;
                request.ResponseType = RequestState.EnumResponseType.String;
                request.OnFinish = o =>
                {
                    // The version folder, such as androidVersion, may not exist yet, so it is
                    // created before the text is written.
                    string extpath
                    = Path.GetDirectoryName(localVersionFile);
                    if (extpath != null && !Directory.Exists(extpath))
                    {
                        Directory.CreateDirectory(extpath);
                    }
                    File.WriteAllText(localVersionFile,o.ResponseData);
                };
                this.HttpGet(request,false);
                // Yielding on the nested coroutine means only one bundle is in flight at a time;
                // the loop resumes after this request ends, whether it succeeded or failed.
                yield return StartCoroutine(HttpNetClient.Instance.HttpGetInternal(new RequestState
                {
                    FullUrl = w,
                    ResponseType = RequestState.EnumResponseType.Byte,
                    OnFinish = o =>
                    {
                        // The bundle bytes are written to the MD5-named path that GetModelList
                        // checks. On iOS the file is also passed to a plugin call that sets a
                        // backup attribute on it.
                        File.WriteAllBytes(p,o.ResponseDataRaw);
                        if (Application.platform == RuntimePlatform.IPhonePlayer)
                        {
                            Global.PluginAddIosBackupFileAttrib(p);
                        }
                        this.waitDownload--;
                        // A counter below zero means more completions than queued items. In that
                        // case the label is left untouched.
                        if (waitDownload < 0)
                        {
                            return;
                        }
                        Debug.LogFormat("下载完成 {0}", Path.GetFileNameWithoutExtension(p));
                        Ui.LbDownload.text = string.Format("{0}/{1}", totleFile-waitDownload, totleFile);


                    },
                    OnErr = o =>
                    {

                    },
                    OnUpdate = o =>
                    {
                        // Shows the progress fraction as a rounded-up percentage followed by the
                        // model name; for example, 0.423 shows "43 %".
                        Ui.LbDownloadPect.text = string.Format("{0} %: {1} ", Mathf.CeilToInt( o.DownloadProcess * 100), m);
                    },
                    TimeOut = 500
                },false));

            }

            Ui.LbDownloadPect.text = string.Empty;

            this.GetModelList();
        }

        public void OnClickShop(GameObject go)
        {

        }

        /// <summary>
        /// The inputs are old password [0], new password [1] and confirmation [2]. All three must
        /// be non-blank after trimming, and the trimmed new and confirmation values must match
        /// before anything is sent.
        /// </summary>
        void OnClickChangePass(GameObject go)
        {
            if (Ui.UpdatePassInputs[0].value.Trim().Length == 0)
            {
                Global.PluginMakeToast("密码不能为空");
                return;
            }
            if (Ui.UpdatePassInputs[1].value.Trim().Length == 0)
            {
                Global.PluginMakeToast("密码不能为空");
                return;
            }
            if (Ui.UpdatePassInputs[2].value.Trim().Length == 0)
            {
                Global.PluginMakeToast("密码不能为空");
                return;
            }

            if (Ui.UpdatePassInputs[1].value.Trim() != Ui.UpdatePassInputs[2].value.Trim())
            {
                Global.PluginMakeToast("密码不相同");
                return;
            }

            var request = new RequestState();
            request.Action = string.Format("UpdatePass");
            request.Controller = "MobileApiV2";
            // The new password is sent trimmed; the old one is sent exactly as typed.
            request.PostData = JsonWriter.Serialize(new Models.UpdatePassReq()
            {
                NewPass = Ui.UpdatePassInputs[1].value.Trim(),
                OldPass = Ui.UpdatePassInputs[0].value
            });
            request.ResponseType = RequestState.EnumResponseType.String;
            request.OnFinish = o =>
            {
                // Only after the server accepts the change is the trimmed new password stored
                // locally.
                Singleton<LocalSaveData>.Instance.Pass = Ui.UpdatePassInputs[1].value.Trim();
                Global.PluginMakeToast("密码修改成功");
            };

            request.OnErr = o =>
            {
                Global.PluginMakeToast(o.ResponseData);
            };
            this.HttpPost(request);
        }

        void OnClickShowChangePass(GameObject go)
        {
            Ui.PanelPass.SetActive(true);
        }

        void OnClosePassPanel(GameObject go)
        {
            Ui.PanelPass.SetActive(false);
        }

        /// <summary>
        /// Records which slot was tapped and routes the next photo result to OnPhotoEvent. The
        /// plugin is given a tag made of a fresh GUID, an underscore and the slot name.
        /// </summary>
        public void OnSelectImg(GameObject go)
        {
            CurSelectImg = go.name;
            MainScript.Instance.PhotoEvent = OnPhotoEvent;
            Global.PluginSelectImgSource(string.Format("{0}_{1}", Guid.NewGuid(),go.name));
        }

        /// <summary>
        /// Handles a picked photo by uploading it and showing it in its slot straight away. The
        /// preview does not wait for the upload, but only a successful upload adds the file name to
        /// StoreImgs or CardImgs.
        /// </summary>
        void OnPhotoEvent(string filePath)
        {
            // A photo result arriving after the window's object is gone is ignored.
            if (WndObject == null) return;

            var filename=Path.GetFileName(filePath);

            // Clearing the callback stops later photo results from reaching this window.
            MainScript.Instance.PhotoEvent = null;
            HttpNetClient.Instance.HttpPostFile(new RequestState()
            {
                Action = string.Format("AddPartnerImg/{0}",filename),
                PostFile = filePath,
                Controller = "MobileApiV2",
                OnFinish = r =>
                {
                    Debug.Log("add img ok");

                    switch (CurSelectImg)
                    {
                        case "P1":
                        case "P2":
                        case "P3":
                        case "P4":
                            
                            StoreImgs.Add(filename);
                            break;
                        case "P5":
                        case "P6":
                        case "P7":
                            CardImgs.Add(filename);
                            break;
                    }
                },
                OnErr = r =>
                {
                    Debug.Log("add img err");
                }
            });

            // LoadImage replaces the texture's 800×600 size with the picture's own size. The
            // slot's collider is then disabled, so a filled slot cannot be picked again until the
            // window's objects are rebuilt.
            var t2d = new Texture2D(800, 600, TextureFormat.ARGB32, false);
            t2d.LoadImage(File.ReadAllBytes(filePath));
            switch (CurSelectImg)
            {
                case "P1":
                    Ui.BtnSelectImg[0].GetComponent<BoxCollider>().enabled = false;
                    Ui.SelectedImg[0].mainTexture = t2d;
                    break;
                case "P2":
                    Ui.BtnSelectImg[1].GetComponent<BoxCollider>().enabled = false;
                    Ui.SelectedImg[1].mainTexture = t2d;
                    break;
                case "P3":
                    Ui.BtnSelectImg[2].GetComponent<BoxCollider>().enabled = false;
                    Ui.SelectedImg[2].mainTexture = t2d;
                    break;
                case "P4":
                    Ui.BtnSelectImg[3].GetComponent<BoxCollider>().enabled = false;
                    Ui.SelectedImg[3].mainTexture = t2d;
                    break;
                case "P5":
                    Ui.BtnSelectImg[4].GetComponent<BoxCollider>().enabled = false;
                    Ui.SelectedImg[4].mainTexture = t2d;
                    break;
                case "P6":
                    Ui.BtnSelectImg[5].GetComponent<BoxCollider>().enabled = false;
                    Ui.SelectedImg[5].mainTexture = t2d;
                    break;
                case "P7":
                    Ui.BtnSelectImg[6].GetComponent<BoxCollider>().enabled = false;
                    Ui.SelectedImg[6].mainTexture = t2d;
                    break;


            }
        }

        /// <summary>
        /// The name, address, contact name and contact number inputs must all be non-blank after
        /// trimming. They are then sent untrimmed, together with whatever photo names have been
        /// uploaded so far; both photo lists may be empty.
        /// </summary>
        public void OnClickSubmitContract(GameObject go)
        {

            if (Ui.InputTxt[0].value.Trim().Length == 0 ||
                Ui.InputTxt[1].value.Trim().Length == 0 ||
                Ui.InputTxt[2].value.Trim().Length == 0 ||
                Ui.InputTxt[3].value.Trim().Length == 0)
            {
                Global.PluginMakeToast("请填写必须内容");
                return;
            }
            //添加申请请求
            HttpNetClient.Instance.HttpPost(new RequestState()
            {
                PostData = JsonWriter.Serialize(new Models.AddPartnerReq()
                {
                    name = Ui.InputTxt[0].value,
                    address = Ui.InputTxt[1].value,
                    contactName = Ui.InputTxt[2].value,
                    contactNumber = Ui.InputTxt[3].value,
                    storeImgJson = StoreImgs,
                    credImgJson = CardImgs
                }),
                Action = string.Format("AddPartnerContract"),
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    Global.PluginMakeToast("提交成功");
                },
                OnErr = o =>
                {
                    Global.PluginMakeToast(o.ResponseData);
                }
            });
        }

        /// <summary>
        /// Shows the phone-binding panel.
        /// </summary>
        public void OnCheckMobile(GameObject go)
        {
            Ui.PanelSetPhone.SetActive(true);
        }

        public void OnCancelCheckPhone(GameObject go)
        {
            Ui.PanelSetPhone.SetActive(false);
        }

        /// <summary>
        /// Sends a verification code to an 11-character mobile value. Right after the post, the
        /// send button's collider is disabled and a countdown starts, whatever the request's
        /// outcome.
        /// </summary>
        public void OnSendCheckPhoneCode(GameObject go)
        {
            if (Ui.SetPhoneInputMobile.value.Trim().Length != 11)
            {
                Global.PluginMakeToast("手机号长度必须是11位");
                return;
            }
            var form = new WWWForm();
            form.AddField("mobile", Ui.SetPhoneInputMobile.value.Trim());

            var request = new RequestState();
            request.ReqContentType = "application/x-www-form-urlencoded";
            request.Action = string.Format("SendCheckMobileCode");
            request.Controller = "MobileApiV2";
            request.PostDataRaw = form;
            request.ResponseType = RequestState.EnumResponseType.String;

            request.OnFinish = o =>
            {
                Global.PluginMakeToast("验证码已发送");
            };
            // A 400 status shows the server's message text. Any other error shows a generic
            // network error with the base URL.
            request.OnErr = o =>
            {
                if (o.StatusCode == 400)
                {
                    Global.PluginMakeToast(o.ResponseData);
                }
                else
                {
                    Global.PluginMakeToast(string.Format("网络错误: {0}", RequestState.BaseUrl));
                }
            };

            this.HttpPost(request);
            Ui.SetPhoneBtnSendMsg.GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(UpdateSendLabel());
        }

        /// <summary>
        /// Seconds left on the resend countdown; UpdateSendLabel counts it down and resets it to
        /// 15.
        /// </summary>
        int SendLabelNum = 15;


        /// <summary>
        /// Shows 15, 14, … 1 seconds, one per second, on the send button. The post-decrement means
        /// the loop stops once the value reaches 0. The counter is then reset to 15 and the button
        /// is re-enabled.
        /// </summary>
        IEnumerator UpdateSendLabel()
        {
            while (SendLabelNum > 0)
            {
                Ui.BtnSendCodeLabel.text = string.Format("已发送({0}s)", SendLabelNum--);
                yield return new WaitForSeconds(1);
            }
            SendLabelNum = 15;
            Ui.SetPhoneBtnSendMsg.GetComponent<BoxCollider>().enabled = true;
        }

        /// <summary>
        /// Registers OnWxLoginFinish for the plugin's result before starting the Wx login.
        /// </summary>
        public void OnWxLogin(GameObject go)
        {
            MainScript.Instance.WxLoginEvent = OnWxLoginFinish;
            Global.PluginWxLogin();
        }

        /// <summary>
        /// Sends the code from the Wx login to BindWx. A response that fails CheckRawResult only
        /// logs a message. A valid one replaces the saved PartnerId and LoginInfo and reopens the
        /// product list.
        /// </summary>
        private void OnWxLoginFinish(string code)
        {
            WWWForm form = new WWWForm();
            form.AddField("code", code);
            this.HttpPost(new RequestState()
            {
                ReqContentType = "application/x-www-form-urlencoded",
                Action = string.Format("BindWx"),
                Controller = "MobileApiV2",
                PostDataRaw = form,
                OnFinish = o =>
                {
                    if (!o.CheckRawResult())
                    {
                        Debug.Log("login err");
                        return;
                    }
                    var ret = o.Deserialize<LoginResult>();
                    Debug.LogFormat("Wx login finish : {0} ", ret.LoginAccount);
                    Singleton<LocalSaveData>.Instance.PartnerId = ret.PartnerId;
                    Singleton<LocalSaveData>.Instance.LoginInfo = ret;
                    this.Close(0);
                    Window<ProductListWnd>.Instance.Open();
                },
                OnErr = o =>
                {
                    if (o.StatusCode == 400)
                    {
                        Global.PluginMakeToast(o.ResponseData);
                    }
                    else
                    {
                        Global.PluginMakeToast(string.Format("网络错误: {0}", RequestState.BaseUrl));
                    }
                }
            });
        }

        /// <summary>
        /// Completes phone binding. A mobile value that is not 11 characters or a code shorter than
        /// 4 returns silently; only a password shorter than 6 characters shows a message.
        /// </summary>
        public void OnCheckPhone(GameObject go)
        {
            if (Ui.SetPhoneInputMobile.value.Trim().Length != 11)
            {
                return;
            }
            if (Ui.SetPhoneInputCode.value.Trim().Length < 4)
            {
                return;
            }
            if (Ui.SetPhoneInputPass.value.Trim().Length < 6)
            {
                Global.PluginMakeToast("密码长度至少6位");
                return;
            }

            var form = new WWWForm();
            form.AddField("mobile", Ui.SetPhoneInputMobile.value.Trim());
            form.AddField("code", Ui.SetPhoneInputCode.value.Trim());
            form.AddField("pass", Ui.SetPhoneInputPass.value.Trim());

            var request = new RequestState();
            request.ReqContentType = "application/x-www-form-urlencoded";
            request.Action = string.Format("CheckMobile");
            request.Controller = "MobileApiV2";
            request.PostDataRaw = form;
            request.ResponseType = RequestState.EnumResponseType.String;

            request.OnFinish = o =>
            {
                Global.PluginMakeToast("成功");

            };
            request.OnErr = o =>
            {
                if (o.StatusCode == 400)
                {
                    Global.PluginMakeToast(o.ResponseData);
                }
                else
                {
                    Global.PluginMakeToast(string.Format("网络错误: {0}", RequestState.BaseUrl));
                }
            };

            this.HttpPost(request);
        }

        /// <summary>
        /// The form carries the saved LoginType string and is built before the confirm dialog
        /// opens. The request is sent only if the user confirms. On success the user is logged out
        /// and taken to the login window.
        /// </summary>
        public void OnRemoveBind(GameObject go)
        {
            var form = new WWWForm();
            form.AddField("loginType", Singleton<LocalSaveData>.Instance.LoginType);

            Window<ConfirmWnd>.Instance.Open("是否解除绑定?", () =>
            {
                this.HttpPost(new RequestState()
                {
                    ReqContentType = "application/x-www-form-urlencoded",
                    Action = string.Format("RemoveThirdPartyBind"),
                    Controller = "MobileApiV2",
                    PostDataRaw = form,
                    OnFinish = o =>
                    {
                        this.Close(0);
                        Singleton<LocalSaveData>.Instance.Logout();
                        Window<LoginWnd>.Instance.Open();
                    },
                    OnErr = o =>
                    {
                        if (o.StatusCode == 400)
                        {
                            Global.PluginMakeToast(o.ResponseData);
                        }
                        else
                        {
                            Global.PluginMakeToast(string.Format("网络错误: {0}", RequestState.BaseUrl));
                        }
                    },
                });
            });
        }

        /// <summary>
        /// Widget map for the window. Each field is bound by its path under the prefab, and tagged
        /// buttons name their click handler as a string, so that string must match a method of
        /// OptionWnd.
        /// </summary>
        private class UiClass : AUiClass
        {
            [NGuiPathAttrib("SetPhone/BtnCancel", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnCancelCheckPhone")]
            public GameObject SetPhoneBtnCancel;

            [NGuiPathAttrib("SetPhone/BtnSendMsg", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSendCheckPhoneCode")]
            public GameObject SetPhoneBtnSendMsg;

            [NGuiPathAttrib("SetPhone/BtnNext", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnCheckPhone")]
            public GameObject SetPhoneBtnNext;

            [NGuiPathAttrib("SetPhone/InputMobile")]
            public UIInput SetPhoneInputMobile;

            [NGuiPathAttrib("SetPhone/InputCode")]
            public UIInput SetPhoneInputCode;

            [NGuiPathAttrib("SetPhone/InputPass")]
            public UIInput SetPhoneInputPass;

            [NGuiPathAttrib("Right/p1/Bg/BtnWxLogin", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnWxLogin")]
            public GameObject BtnWxLogin;

            [NGuiPathAttrib("Right/p1/Bg/BtnRemoveBind", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnRemoveBind")]
            public GameObject BtnRemoveBind;

            [NGuiPathAttrib("SetPhone/BtnSendMsg/Label")]
            public UILabel BtnSendCodeLabel;

            [NGuiPathAttrib("Right/p1/Bg/BtnCheckMobile", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnCheckMobile")]
            public GameObject BtnCheckMobile;

            [NGuiPathAttrib("SetPhone")]
            public GameObject PanelSetPhone;

            [NGuiPathAttrib("PanelContract/Bg/BtnSubmit", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickSubmitContract")]
            public GameObject PanelContractBtnSubmit;

            [NGuiPathAttrib("PanelContract/Head/BtnClose", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnHideContractPanel")]
            public GameObject PanelContractBtnClose;

            [NGuiPathAttrib("PanelContract")]
            public GameObject PanelContract;

            /// <summary>
            /// The {0} pattern with range 1–7 binds P1…P7 to indexes 0…6. The same objects serve as
            /// click targets here and as preview textures in SelectedImg, which keeps
            /// OnPhotoEvent's slot-to-index mapping in step.
            /// </summary>
            [NGuiPathAttrib("PanelContract/Bg/P{0}", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSelectImg", 1, 7)]
            public GameObject[] BtnSelectImg;
            [NGuiPathAttrib("PanelContract/Bg/P{0}", MutiFormatStart = 1, MutiFormatEnd = 7)]
            public UITexture[] SelectedImg;

            /// <summary>
            /// Binds i1…i4 to the shop name, address, contact name and contact number inputs read
            /// by OnClickSubmitContract.
            /// </summary>
            [NGuiPathAttrib("PanelContract/Bg/i{0}", MutiFormatStart = 1, MutiFormatEnd = 4)]
            public UIInput[] InputTxt;

            [NGuiPathAttrib("PanelPass/Head/BtnClose", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClosePassPanel")]
            public GameObject PanelPassBtnClose;

            [NGuiPathAttrib("PanelPass/Bg/BtnChangePass", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickChangePass")]
            public GameObject BtnSendChangePass;

            /// <summary>
            /// Binds TxtP1…TxtP3 to the old, new and confirmation password inputs.
            /// </summary>
            [NGuiPathAttrib("PanelPass/Bg/TxtP{0}", MutiFormatStart = 1, MutiFormatEnd = 3)]
            public UIInput[] UpdatePassInputs;

            [NGuiPathAttrib("PanelPass")]
            public GameObject PanelPass;

            [NGuiPathAttrib("Right/p1/Bg/LbChangePass", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickShowChangePass")]
            public UILabel BtnChangePass;

            [NGuiPathAttrib("Right/p3/Bg/LbVersionCode")]
            public UILabel LbVersionCode;

            [NGuiPathAttrib("Right/p1/Bg/lAccount")]
            public UILabel lAccount;

            [NGuiPathAttrib("Right/p1/Bg/lAccountType")]
            public UILabel lAccountType;

            [NGuiPathAttrib("Right/p1/Bg2/LbShopName")]
            public UILabel LbShopName;

            [NGuiPathAttrib("Right/p1/Bg2/LbAddress")]
            public UILabel LbAddress;

            [NGuiPathAttrib("Right/p1/Bg2/LbContact")]
            public UILabel LbContact;

            [NGuiPathAttrib("Right/p1/Bg2/LbMobile")]
            public UILabel LbMobile;


            [NGuiPathAttrib("Right/p2/Bg/BtnDownload", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickDownload")]
            public GameObject BtnDownload;

            [NGuiPathAttrib("Right/p1/Bg/LbContract", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickContract")]
            public GameObject BtnContract;

            [NGuiPathAttrib("Bg/BtnReturn", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickReturn")]
            public GameObject BtnReturn;

            [NGuiPathAttrib("Right/p2/Bg2/BtnClearModel", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClearModelCache")]
            public GameObject BtnClearModel;

            [NGuiPathAttrib("Right/p2/Bg2/BtnClearImg", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClearWebImgCache")]
            public GameObject BtnClearWebImg;


            /// <summary>
            /// Shows the "done/total" model count.
            /// </summary>
            [NGuiPathAttrib("Right/p2/Bg/LbDownload")]
            public UILabel LbDownload;

            /// <summary>
            /// Shows the current bundle's percentage and name during a download; it is cleared when
            /// the queue finishes.
            /// </summary>
            [NGuiPathAttrib("Right/p2/Bg/LbDownloadPect")]
            public UILabel LbDownloadPect;

            [NGuiPathAttrib("Right/p3/Bg/CbAd")]
            public UIToggle CbAd;

            [NGuiPathAttrib("Right/p2/Bg2/CbLow")]
            public UIToggle CbLow;

            /// <summary>
            /// Shows the partner balance loaded in OnOpen.
            /// </summary>
            [NGuiPathAttrib("Right/p1/Bg/lAccountMONEY")]
            public UILabel LbPartnerMoney;
        }

    }
}
