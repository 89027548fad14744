/*
 * Runs the order window's product controls: the wheel list with size steppers and hub color
 * picking, the exhaust-pipe lists, full-screen mode, background scene cycling and closing.
 * Clicking a wheel row reads "Id|PackageId" from the row's last child and "Model|Audio" from the
 * row name. The model is then loaded from a file under persistentDataPath named by the hash of its
 * URL, or downloaded into that file first, and ChangeWheelHub receives the bundle's two hub
 * objects. Pipe lists come from a GetProduct2Imgs request handled by ShowFirstPipe, which fills
 * PipesInfo; brand toggles later filter it through UpdatePipeItem. The handlers share state
 * through partial-class fields such as WheelsInfo, PreWheelUiItem, HubColorIndex, CurProductId and
 * CurPackageId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Models;
using Assets.Scripts;
using Assets.Scripts.NetWork;
using Car3D;
using Command;
using UnityEngine;
using UniExtensions;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Windows
{
    partial class OrderWndV2:Window<OrderWndV2>
    {
        #region Wheel

        /// <summary>
        /// Rows are built by UpdateWheelItem, which names each row "Model|Audio", stores its
        /// WheelsInfo index in UiData and adds a hidden last child named "Id|PackageId".
        /// </summary>
        private void OnClickWheelItem(GameObject go)
        {
            // The hidden child added last by UpdateWheelItem holds the ids; part 0 is the product
            // id and part 1 the package id.
            var nameInfo = go.transform.GetChild(go.transform.childCount - 1).name.Split('|');

            if (string.IsNullOrEmpty(go.name))
            {
                return;
            }
        
            CurProductId = nameInfo[0];
            CurPackageId = nameInfo[1];

            QueryProductShowCase(CurProductId);

            // Demo users never get the order button.
            if (!LocalSaveData.Instance.IsDemoUser)
            {
                Ui.BtnOrder.SetActive(true);
            }

			Resources.UnloadUnusedAssets();

            // The row name splits into the model asset name and the version used to build the
            // bundle URL.
            var materailSplit = go.name.Split('|');

            var ud = go.GetComponent<UiData>();

            var decObj = Global.FindGameObject(go, "b1");
            var incObj = Global.FindGameObject(go, "b2");
            var btnColor = Global.FindGameObject(go, "BtnColor");
            btnColor.SetActive(true);

            UIEventListener.Get(decObj).onClick = OnClickSizeUp;
            UIEventListener.Get(incObj).onClick = OnClickSizeDown;

            // Both stepper buttons carry the wheel's index into WheelsInfo, copied from the row's
            // own UiData.
            var decUi = NGUITools.AddMissingComponent<UiData>(decObj.gameObject);
            var incUi = NGUITools.AddMissingComponent<UiData>(incObj.gameObject);
            decUi.intData = ud.intData;
            incUi.intData = ud.intData;

            var wheelInfo = WheelsInfo[ud.intData];

            var lbSize = Global.FindComponent<UILabel>(go, "LbSize");
            // A newly selected row shows its first size.
            lbSize.text = wheelInfo.SizeList[0];

            if (wheelInfo.SizeList.Count==1)
            {
                
            }
            else
            {
                // With more than one size, b1 is shown holding "1": OnClickSizeUp treats this as
                // the config index to load, so the first click loads Configs[1].
                decObj.SetActive(true);
                decUi.StringData = "1";
            }
                    

            // Only one row at a time shows its steppers, color button and size; the previous row
            // is collapsed and its size label cleared.
            if (PreWheelUiItem != null && PreWheelUiItem != go)
            {
                var preB1 = Global.FindGameObject(PreWheelUiItem, "b1");
                var preB2 = Global.FindGameObject(PreWheelUiItem, "b2");
                var preColor = Global.FindGameObject(PreWheelUiItem, "BtnColor");
                preColor.SetActive(false);
                preB1.SetActive(false);
                preB2.SetActive(false);

                var pv = Global.FindComponent<UILabel>(PreWheelUiItem, "LbSize");
                pv.text = string.Empty;
            }

            PreWheelUiItem = go;

            WindowHelper.StartCoroutine(LoadWheelModel(materailSplit[0], materailSplit[1]));
        }

      

        IEnumerator LoadWheelModel(string modelAsset, string version)
        {
            yield return new WaitForEndOfFrame();
            string url = string.Empty;
            // In the editor no asset bundle is used: the prefab path is handed to
            // ShowEditorWheelHubModel and the coroutine ends.
            if (Application.isEditor)
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.OSXEditor:
                    case RuntimePlatform.IPhonePlayer:
                    {
                        string path = string.Format("Assets/Car3D/WheelPrefab/{0}.prefab", modelAsset);
                        Debug.Log(path);
                        WindowHelper.StartCoroutine(ShowEditorWheelHubModel(path));
                    }
                        break;
                    default:
                    {
                        string path = string.Format("Assets/Car3D/WheelPrefab/{0}.prefab", modelAsset);
                        Debug.Log(path);
                        StartCoroutine(ShowEditorWheelHubModel(path));
                    }
                        break;
                }
               
                yield break;
            }
            // The bundle URL is ModelUrlBase/WheelHub/{ios|android|pc}/{escaped
            // model}_{version}.assetbundle; model W1 with version 3 on Android gives
            // base/WheelHub/android/W1_3.assetbundle.
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    url = string.Format("{0}/WheelHub/ios/{1}_{2}.assetbundle",
                            MainScript.Instance.ModelUrlBase,Uri.EscapeUriString(modelAsset), version);
                    break;
                case RuntimePlatform.Android:
                    url = string.Format("{0}/WheelHub/android/{1}_{2}.assetbundle",
                            MainScript.Instance.ModelUrlBase,Uri.EscapeUriString(modelAsset), version);
                    break;
                default:
                    url = string.Format("{0}/WheelHub/pc/{1}_{2}.assetbundle",
                        MainScript.Instance.ModelUrlBase, Uri.EscapeUriString(modelAsset), version);
                    break;
            }

            
			// The cache file name is the hash of the full URL, so each platform, model and version
			// gets its own file directly in persistentDataPath.
			string hash = HtmlLocalCache.Md5String(url);

            string filePath = System.IO.Path.Combine(Application.persistentDataPath, hash);

            if (System.IO.File.Exists(filePath))
            {
                WindowHelper.StartCoroutine(ShowWheelHubModel(filePath));
            }
            else
            {

                WindowHelper.StartCoroutine(DownloadRemoteWheelModel(url, filePath, 0));
            }
        }

        /// <summary>
        /// The loading window stays up during the download. On success the raw bytes are written to
        /// filePath before ShowWheelHubModel reads that same file, so later clicks find it cached.
        /// </summary>
        IEnumerator DownloadRemoteWheelModel(string url, string filePath, float delay)
        {
            yield return new WaitForSeconds(delay);
            Window<LoadingWnd2>.Instance.Open();
            HttpNetClient.Instance.HttpGet(new RequestState()
            {
                FullUrl = url,
                ResponseType = RequestState.EnumResponseType.Byte,
                OnFinish =
                    o =>
                    {
                        System.IO.File.WriteAllBytes(filePath, o.ResponseDataRaw);
                        WindowHelper.StartCoroutine(ShowWheelHubModel(filePath));
                    },
                OnErr =
                    o =>
                    {
                        HttpNetClient.Instance.AddClientLog("DownloadRemoteWheelModel",
                            string.Format("url :{0}  o {1} e {2}", url, o.StatusCode, o.ResponseData));
                        // A 404 ends the attempt with a toast; any other error reopens the loading
                        // window with a callback that restarts the download after 2 seconds.
                        if (o.StatusCode == 404)
                        {
                            Global.PluginMakeToast("模型不存在");
                            Window<LoadingWnd2>.Instance.Close();
                        }
                        else
                        {
                            Window<LoadingWnd2>.Instance.Open(() =>
                            {
                                WindowHelper.StartCoroutine(DownloadRemoteWheelModel(url, filePath, 2f));
                            });
                        }
                    },
                OnUpdate =
                    o =>
                    {
                        if (Window<LoadingWnd2>.Exist)
                        {
                            // Progress from 0 to 1 is shown as a percentage rounded up; 0.423
                            // becomes 43.
                            Window<LoadingWnd2>.Instance.UpdateLabel((Mathf.CeilToInt((o.DownloadProcess*100))));
                        }
                        if (Window<LoadingWnd2>.Exist)
                        {
                            Window<LoadingWnd2>.Instance.UpdateLabel((Mathf.CeilToInt((o.DownloadProcess * 100))));
                        }
                    },
                TimeOut = 500

            }, false);
        }

        IEnumerator ShowEditorWheelHubModel(string filePath)
        {
            yield break;
        }

        /// <summary>
        /// Expects the file written by DownloadRemoteWheelModel or found in the cache; if it is
        /// missing, the loading window is closed and nothing changes.
        /// </summary>
        IEnumerator ShowWheelHubModel(string filePath)
        {

            if(!System.IO.File.Exists(filePath))
            {
                Window<LoadingWnd2>.Instance.Close();
                Debug.LogFormat("模型下载失败");
                yield break;
            }
            Window<LoadingWnd2>.Instance.Open();

            WWW www = new WWW("file:///"+filePath);
            while (!www.isDone)
            {
                Window<LoadingWnd2>.Instance.UpdateLabel((Mathf.CeilToInt((www.progress * 100))));
                yield return 0;
            }
            yield return www;
            Window<LoadingWnd2>.Instance.Close();

            // The bundle's main asset must contain HubAndTire_1 and HubAndTire_2. On both paths
            // the bundle is unloaded with false, which keeps objects already loaded from it, and
            // the temporary instance is destroyed.
            GameObject wheel = Object.Instantiate(www.assetBundle.mainAsset) as GameObject;
            var hub1 = wheel.transform.Find("HubAndTire_1");
            var hub2 = wheel.transform.Find("HubAndTire_2");
            if (hub1 == null||hub2 == null)
            {
                Global.PluginMakeToast("模型下载错误");
                www.assetBundle.Unload(false);
                Object.Destroy(wheel);
                yield break;
            }
            // The two hub objects are handed over before the instance holding them is destroyed.
            Car3DManager.ChangeWheelHub(new GameObject[]{hub1.gameObject,hub2.gameObject});
            www.assetBundle.Unload(false);
            Object.Destroy(wheel);
        }

        /// <summary>
        /// onChange fires both when a toggle turns on and when it turns off; only the one turning
        /// on acts, and only once a car exists. The toggle's name is the brand.
        /// </summary>
        void OnWheelBrand()
        {
            if (!UIToggle.current.value)
                return;
            if (!CarObj)
                return;
            WindowHelper.StartCoroutine(UpdateWheelItem(UIToggle.current.name));
        }

        /// <summary>
        /// Rebuilds the right-hand list for one brand: a default item first, then one row per
        /// WheelsInfo entry whose Brand equals name. Each row shows only that entry's first config.
        /// HubColorIndex is reset to the first part.
        /// </summary>
        IEnumerator UpdateWheelItem(string name)
        {
            HubColorIndex = 0;
            var grid1 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel1/grid");
            var grid2 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel2/grid");
            var p1 = Global.FindComponent<UIScrollView>(ProductSelectGrid, "Bg/Panel1");
            var p2 = Global.FindComponent<UIScrollView>(ProductSelectGrid, "Bg/Panel2");

            WheelItemsConfig.Clear();
            Global.ClearGameObjectChild(grid2.gameObject);
            // Children are cleared and a frame passes before new rows are added.
            yield return new WaitForEndOfFrame();
            var prefab2 = Resources.Load<GameObject>("ListItem2/WheelItemDefault");
            var cobjDefault = NGUITools.AddChild(grid2.gameObject, prefab2);

            UIEventListener.Get(cobjDefault).onClick = OnClickDefaultWheelItem;

            for (var index = 0; index < WheelsInfo.Count; index++)
            {
                var ware = WheelsInfo[index];
                if (name != ware.Brand)
                    continue;

                var prefab = Resources.Load<GameObject>("ListItem2/WheelItem");
                var c = ware.Configs[0];

                WheelItemsConfig.Add(c.Id,c);
                var cobj = NGUITools.AddChild(grid2.gameObject, prefab);
                var b1 = Global.FindGameObject(cobj, "b1");
                var b2 = Global.FindGameObject(cobj, "b2");

                UIEventListener.Get(b1).onClick = OnClickSizeUp;
                UIEventListener.Get(b2).onClick = OnClickSizeDown;

                var btnColor = Global.FindGameObject(cobj, "BtnColor");
                UIEventListener.Get(btnColor).onClick = OnClickSelectHubColor;
                btnColor.SetActive(false);

                var data1 = NGUITools.AddMissingComponent<UiData>(b1.gameObject);
                var data2 = NGUITools.AddMissingComponent<UiData>(b2.gameObject);
                // index is the position in the whole WheelsInfo list, not in the filtered rows, so
                // the handlers can index WheelsInfo directly.
                data1.intData = index;
                data2.intData = index;

                b1.SetActive(false);
                b2.SetActive(false);

                if (ware.SizeList.Count == 1)
                {

                }
                else
                {
                    // The up button starts at config index 1 when there are several sizes; with
                    // one size it keeps no number and stays hidden.
                    data1.StringData = "1";
                }

                var lbSize = Global.FindComponent<UILabel>(cobj, "LbSize");

                lbSize.text = ""; 

                // The id child is parented after the prefab is built, so it is the row's last
                // child, which is where OnClickWheelItem and the other item handlers look for ids.
                var idObj = new GameObject();
                idObj.transform.parent = cobj.transform;
                idObj.name = string.Format("{0}|{1}",c.Id,c.PackageId);

                cobj.name = string.Format("{0}|{1}",c.Model,c.Audio);
                Global.FindComponent<UILabel>(cobj, "Label1").text = c.Name;
                Global.FindComponent<UILabel>(cobj, "Label2").text = c.Price;
                // A row with no image falls back to null_mini.png, with the same "/4" suffix as
                // the other image URLs.
                cobj.FindChild("Img").AddComponent<LoadWebImg>().Url = Global.ImgUrl + (string.IsNullOrEmpty(c.Img) ? "null_mini.png" : c.Img) + "/4";

                UIEventListener.Get(cobj).onClick = OnClickWheelItem;
                NGUITools.AddMissingComponent<UiData>(cobj).intData = index;
            }
            yield return new WaitForEndOfFrame();
            
            
            grid2.Reposition();
            p1.ResetPosition();
            p2.ResetPosition();
        }

       
       
        /// <summary>
        /// OnHubProductSelected runs up to its first yield inside this call and creates
        /// WheelColorGrid. ShowHubColorItem, started next, then finds LineRoot in that grid.
        /// </summary>
        private void OnClickSelectHubColor(GameObject go)
        {
            StartCoroutine(OnHubProductSelected());
            StartCoroutine(ShowHubColorItem());
        }
        /// <summary>
        /// Takes a point 3.1 units from the main camera toward the car and moves it into this
        /// window's local space. For Chinese it is shifted 0.1 on x, then mapped through the panel
        /// camera's view matrix. The result is scaled by 624 and lowered by 390 to place LineRoot,
        /// so (0.5, 0.2) gives (312, -265.2).
        /// </summary>
        IEnumerator ShowHubColorItem()
        {
            var towardDir = (CarObj.transform.position - Camera.main.transform.position).normalized;
            var towardCarPos2 = Camera.main.transform.position + towardDir * 3.1f;

            var inverseClickPos = transform.InverseTransformPoint(towardCarPos2);

            if (Singleton<LocalSaveData>.Instance.Language == EnumLanguage.Chinese)
            {
               inverseClickPos += new Vector3(0.1f, 0, 0);
            }
            var clickPos = MainScript.Instance.PanelCamera.worldToCameraMatrix.MultiplyPoint(inverseClickPos);

            var root = Global.FindGameObject(WheelColorGrid, "Bg/Panel/Sprite/LineRoot");

            root.transform.localPosition = new Vector3(clickPos.x * 624, clickPos.y * 624 - 390, 0);

            yield return null;

            yield break;
        }

		/// <summary>
		/// Part toggles "1", "2" and "3" select HubColorIndex 0, 1 and 2; any other name falls back
		/// to 0.
		/// </summary>
		void OnWheelColorPartChange()
		{
			if (!UIToggle.current.value)
				return;

			switch(UIToggle.current.name)
			{
				case "1":
					HubColorIndex = 0;
				break;
				case "2":
					HubColorIndex = 1;
				break;
				case "3":
					HubColorIndex = 2;
				break;
				default:
					HubColorIndex = 0;
				break;
			}

		}
        
        /// <summary>
        /// Applies the chosen color to the part in HubColorIndex and records it per part, replacing
        /// an earlier choice. Choosing color C while part "2" is on sets WheelColorInfo[1] = C.
        /// </summary>
        void OnWheelColorChange()
        {
            if (!UIToggle.current.value)
                return;

            var matConfigDic = hubMatConfigDics[CurWheelHubProductName];

            var colorName = UIToggle.current.gameObject.GetComponent<UiData>().StringData;
            var mat = (Dictionary<string, object>) matConfigDic[colorName];

            Car3DManager.ChagneHubMaterial(HubColorIndex,mat);

            if (WheelColorInfo.ContainsKey(HubColorIndex))
            {
                WheelColorInfo[HubColorIndex] = colorName;
            }
            else
            {
                WheelColorInfo.Add(HubColorIndex,colorName);
            }
        }

        /// <summary>
        /// Closing only removes the color panel; colors already applied stay on the car.
        /// </summary>
        private void OnClickCloseHubColorSelect(GameObject go)
        {
            if (WheelColorGrid != null)
            {
                Object.Destroy(WheelColorGrid);
                WheelColorGrid = null;
            }

        }

        /// <summary>
        /// Loads Configs[curIndex] and shows its price and size. This button's own number then
        /// drops by one and it hides at index 0, and b1 is shown holding curIndex + 1. Starting
        /// from "1", it loads config 1, then holds "0" while b1 holds "2".
        /// </summary>
        void OnClickSizeDown(GameObject go)
        {
            var ud = go.GetComponent<UiData>();
            var wheelInfo = WheelsInfo[ud.intData];

            var curIndex = int.Parse(ud.StringData);

            ud.StringData = (curIndex - 1).ToString();
            if (curIndex == 0)
            {
                go.SetActive(false);
            }
            else
            {
            }
            var incObj = go.transform.parent.Find("b1").gameObject;
            incObj.SetActive(true);
            var newUD = incObj.GetComponent<UiData>();
            newUD.StringData = (curIndex + 1).ToString();

            Global.FindComponent<UILabel>(go.transform.parent.gameObject, "Label2").text = wheelInfo.Configs[curIndex].Price;

            WindowHelper.StartCoroutine(LoadWheelModel(wheelInfo.Configs[curIndex].Model, wheelInfo.Configs[curIndex].Audio));

            var lbSize = Global.FindComponent<UILabel>(go.transform.parent.gameObject, "LbSize");
            lbSize.text = wheelInfo.SizeList[curIndex];

        }

        /// <summary>
        /// Loads Configs[curIndex], then raises its own number by one and hides itself once
        /// curIndex is the last size index. It shows b2 holding curIndex - 1. With three sizes and
        /// "1", it loads config 1, then holds "2" while b2 holds "0".
        /// </summary>
        void OnClickSizeUp(GameObject go)
        {
            var ud = go.GetComponent<UiData>();
            var wheelInfo = WheelsInfo[ud.intData];

            var curIndex = int.Parse(ud.StringData);

            ud.StringData = (curIndex + 1).ToString();
            if (curIndex == wheelInfo.SizeList.Count - 1)
            {
                go.SetActive(false);
            }
            else
            {
            }
            var decObj = go.transform.parent.Find("b2").gameObject;
            decObj.SetActive(true);
            var newUD = decObj.GetComponent<UiData>();
            newUD.StringData = (curIndex - 1).ToString();

            Global.FindComponent<UILabel>(go.transform.parent.gameObject, "Label2").text = wheelInfo.Configs[curIndex].Price;

            WindowHelper.StartCoroutine(LoadWheelModel(wheelInfo.Configs[curIndex].Model, wheelInfo.Configs[curIndex].Audio));
            var lbSize = Global.FindComponent<UILabel>(go.transform.parent.gameObject, "LbSize");

            lbSize.text = wheelInfo.SizeList[curIndex];
        }

        /// <summary>
        /// The default item restores the original hub and clears CurPackageId, so the hub color
        /// panel cannot find a product until a wheel is chosen again.
        /// </summary>
        void OnClickDefaultWheelItem(GameObject go)
        {
            Car3DManager.ResetWheelHub();

            CurPackageId = string.Empty;

            if (PreWheelUiItem != null)
            {
                var b1 = Global.FindGameObject(PreWheelUiItem, "b1");
                var b2 = Global.FindGameObject(PreWheelUiItem, "b2");
                b1.SetActive(false);
                b2.SetActive(false);

                var lbSize = Global.FindComponent<UILabel>(PreWheelUiItem, "LbSize");
                lbSize.text = string.Empty;
            }
            PreWheelUiItem = null;
        }
        #endregion

        #region ChassisPipe

        /// <summary>
        /// The row's last child holds the product id and the row name holds the audio value, both
        /// set in UpdatePipeItem or ShowFirstPipe.
        /// </summary>
        private void OnClickPipeItem(GameObject go)
        {
            if (CarObj == null)
                return;
            CurProductId = go.transform.GetChild(go.transform.childCount - 1).name;
            Car3DManager.CheckExhaustPipe();
            CurPipeAudio = go.name;
            if (!LocalSaveData.Instance.IsDemoUser)
            {
                Ui.BtnOrder.SetActive(true);
            }
        }


        /// <summary>
        /// As with wheels, only a brand toggle turning on acts, and only while a car exists.
        /// </summary>
        void OnPipeBrand()
        {
            if (!UIToggle.current.value)
                return;
            if (!CarObj)
                return;
            WindowHelper.StartCoroutine(UpdatePipeItem(UIToggle.current.name));
        }

        /// <summary>
        /// For each PipesInfo entry whose Brand equals name, grid2 is emptied and refilled with one
        /// row per config. The first config of the entry becomes the current product and audio, so
        /// the order uses it until another row is clicked.
        /// </summary>
        IEnumerator UpdatePipeItem(string name)
        {
            PipeItemsConfig.Clear();
            var grid1 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel1/grid");
            var grid2 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel2/grid");
            var p1 = Global.FindComponent<UIScrollView>(ProductSelectGrid, "Bg/Panel1");
            var p2 = Global.FindComponent<UIScrollView>(ProductSelectGrid, "Bg/Panel2");
            
            for (var index = 0; index < PipesInfo.Count; index++)
            {
                var ware = PipesInfo[index];
                if (name != ware.Brand)
                    continue;
                Global.ClearGameObjectChild(grid2.gameObject);
                yield return new WaitForEndOfFrame();
                var prefab2 = Resources.Load<GameObject>("ListItem2/OtherColorItem");
                for (var index2 = 0; index2 < ware.Configs.Count;index2++)
                {
                    var c = ware.Configs[index2];
                    PipeItemsConfig.Add(c.Id,c);
                    var cobj = NGUITools.AddChild(grid2.gameObject, prefab2);

                    var idObj = new GameObject();
                    idObj.transform.parent = cobj.transform;
                    idObj.name = c.Id;

                    cobj.name = c.Audio;
                    cobj.AddComponent<LoadWebImg>().Url = Global.ImgUrl + c.Img + "/4";
                    UIEventListener.Get(cobj).onClick = OnClickPipeItem;

                    Global.FindComponent<UILabel>(cobj, "Label1").text = c.Name;
                    // The price is shown with a yen sign in front.
                    Global.FindComponent<UILabel>(cobj, "Label2").text = string.Format("￥{0}", c.Price);

                    if (index2 == 0)
                    {
                        CurProductId = c.Id;
                        CurPipeAudio = c.Audio;
                    }
                }
                yield return new WaitForEndOfFrame();
                grid2.Reposition();
                p1.ResetPosition();
                p2.ResetPosition();
            }
        }

        #endregion

        #region Material

        /// <summary>
        /// The row name comes from GetCarExhaustList as "Id|Name".
        /// </summary>
        void OnProdcut4BrandSelect(GameObject go)
        {
            var split = go.name.Split('|');
            WindowHelper.StartCoroutine(LoadPipeMaterails(0, split[0], split[1]));

        }

        /// <summary>
        /// Requests the pipe products for the current car, with brand escaped into the path, and
        /// retries after 2 seconds on error.
        /// </summary>
        IEnumerator LoadPipeMaterails(float delay, string brand, string name)
        {
            yield return new WaitForSeconds(delay);
            HttpNetClient.Instance.HttpGet(new RequestState()
            {
                Action = string.Format("GetProduct2Imgs/4/{0}/{1}", CurCar.Id, Uri.EscapeUriString(brand)),
                Controller = "MobileApiV2",
                OnFinish = o => WindowHelper.StartCoroutine(ShowFirstPipe(o)),
                OnErr = o =>
                {
                    WindowHelper.StartCoroutine(LoadPipeMaterails(2f, brand, name));
                    Global.PluginMakeToast("网络错误");
                },
            }, true);
        }

        /// <summary>
        /// Replaces ProductSelectGrid, waits a frame, then stores the response in PipesInfo. It
        /// adds one brand toggle per entry, and only the first entry's configs are listed right
        /// away.
        /// </summary>
        IEnumerator ShowFirstPipe(RequestState o)
        {
            if (ProductSelectGrid != null)
                Object.Destroy(ProductSelectGrid);
            var prefab = Resources.Load<GameObject>("ListItem2/Product2LineGrid");
            ProductSelectGrid = NGUITools.AddChild(WndObject, prefab);


            var grid1 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel1/grid");
            var grid2 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel2/grid");
            var p1 = Global.FindComponent<UIScrollView>(ProductSelectGrid, "Bg/Panel1");
            var p2 = Global.FindComponent<UIScrollView>(ProductSelectGrid, "Bg/Panel2");


            UIEventListener.Get(Global.FindGameObject(ProductSelectGrid, "Panel/Sprite/BtnRet")).onClick = OnClickCloseProduct;
            yield return new WaitForEndOfFrame();
            if (!o.CheckRawResult())
            {
                Debug.Log("GetBrandList err");
            }

            PipesInfo = o.Deserialize<GetProduct2ImgsResult>().Imgs;
            var prefab1 = Resources.Load<GameObject>("ListItem/MaterailItem");

            var prefab2 = Resources.Load<GameObject>("ListItem2/OtherColorItem");

            UIToggle first = null;

            for (var index = 0; index < PipesInfo.Count; index++)
            {
                var v = PipesInfo[index];
                var obj = NGUITools.AddChild(grid1.gameObject, prefab1);
                var t = obj.GetComponent<UIToggle>();
                t.onChange.Add(new EventDelegate(OnPipeBrand));
                // The toggle object is named after the brand, which OnPipeBrand passes to
                // UpdatePipeItem.
                t.name = v.Brand;
                if (first == null)
                {
                    first = t;
                    t.value = true;

                    for (var index2 = 0; index2 < v.Configs.Count; index2++)
                    {
                        var c = v.Configs[index2];
                        if (index2 == 0)
                        {
                            // As in UpdatePipeItem, the first config of the first brand becomes
                            // the current selection.
                            CurProductId = c.Id;
                            CurPipeAudio = c.Audio;
                        }
                        var cobj = NGUITools.AddChild(grid2.gameObject, prefab2);

                        var idObj = new GameObject();
                        idObj.transform.parent = cobj.transform;
                        idObj.name = c.Id;

                        cobj.name = c.Audio;
                        cobj.AddComponent<LoadWebImg>().Url = Global.ImgUrl + c.Img + "/4";
                        UIEventListener.Get(cobj).onClick = OnClickPipeItem;
                    }
                    grid2.Reposition();

                }
                Global.FindComponent<UILabel>(obj, "LbName").text = v.Brand;
            }
            grid1.Reposition();
            p1.ResetPosition();
            p2.ResetPosition();
        }

       

        #endregion

        void ResetLinePos()
        {
            Ui.Grid1.transform.localPosition = Line1InitPos;
        }

        /// <summary>
        /// While in full screen, the first press only leaves full screen. The next press closes the
        /// product lists, hides the order controls and reloads the brand list.
        /// </summary>
        void OnSwitchToSelectCar(GameObject go)
        {
            if (IsFullSceen)
            {
                SwithFullSceen();
                return;
            }

            Ui.Grid1.cellWidth = 200;
            if (ProductSelectGrid != null){
                Object.Destroy(ProductSelectGrid);
            }
            if (WhiteCarSelectGrid != null)
            {
                Object.Destroy(WhiteCarSelectGrid);
                WhiteCarSelectGrid = null;
            }

            Ui.BtnOrder.SetActive(false);
            Ui.OrderInfo.SetActive(false);

            CurProductType = "0";

            IsCarGridShow = false;

            WindowHelper.StartCoroutine(GetBrandList(0f));

        }

        #region PrivateMethos

        /// <summary>
        /// Linear search that returns the first car with a matching Id, or null when none matches.
        /// </summary>
        private Car FindCar(string id)
        {
            foreach (var car in Cars)
            {
                if (car.Id == id)
                {
                    return car;
                }
            }
            return null;
        }
        #endregion

        public void Open(int serviceType)
        {
            ServiceType = serviceType;
            Open();
        }

		public void OnBtnHome(GameObject go)
		{
			Close(0);
		}
		
       
        /// <summary>
        /// Tears the view down in order. The car object is destroyed, the empty scene is loaded and
        /// unused assets are unloaded. Coroutines started through WindowHelper, such as retries and
        /// model loads, are then stopped. The product list reopens unless ShowContractWnd is set,
        /// and CurCar is reset to the default model for the next open.
        /// </summary>
        protected override void OnClose()
        {
            CurProductType = "0";

            CurBrandName = string.Empty;
            IsCarGridShow = false;

            if (CarObj != null)
            {
                Object.DestroyImmediate(CarObj);
                CarObj = null;
            }

            CarPrefab = null;

            Application.LoadLevel("EmptyScene");

            Resources.UnloadUnusedAssets();

            WindowHelper.StopAllCoroutines();


            if (!ShowContractWnd)
            {
                ProductListWnd.Instance.Open();
            }

            UICamera.mainCamera.clearFlags = CameraClearFlags.SolidColor;

            LoadingWnd.Instance.Close();
            Window<LoadingWnd2>.Instance.Close(0);

            CurCar = new Car()
            {
                ModelAsset = DefaultCarModel
            };
        }

		
		public void OnBtnFull(GameObject go)
		{
            SwithFullSceen(); 
		}
        
        /// <summary>
        /// Toggles full screen. Entering moves Bottom and every open grid down 410 units and raises
        /// the camera's parent by 5. Leaving reverses both moves, all over 0.3 seconds.
        /// </summary>
        private void SwithFullSceen()
        {

            var panelOffset = 410;

            if (IsFullSceen)
            {
                Ui.BtnFull.GetComponent<UISprite>().spriteName = "+";

                
                TweenPosition.Begin(Ui.Bottom, 0.3f, Ui.Bottom.transform.localPosition + new Vector3(0,panelOffset));
                if (WhiteCarSelectGrid != null)
                {
                    TweenPosition.Begin(WhiteCarSelectGrid, 0.3f, WhiteCarSelectGrid.transform.localPosition + new Vector3(0, panelOffset));
                }
                if (ProductSelectGrid != null)
                {
                    TweenPosition.Begin(ProductSelectGrid, 0.3f, ProductSelectGrid.transform.localPosition + new Vector3(0, panelOffset));
                }

                if (WheelColorGrid != null)
                {
                    TweenPosition.Begin(WheelColorGrid, 0.3f, WheelColorGrid.transform.localPosition + new Vector3(0, panelOffset));
                }
                if (Camera.main != null)
                {
                    Camera.main.transform.parent.transform.MoveTo(Camera.main.transform.parent.localPosition - new Vector3(0, 5f, 0), 0.3f,Space.Self);
                }
            }
            else
            {
                Ui.BtnFull.GetComponent<UISprite>().spriteName = "-";
                 
                TweenPosition.Begin(Ui.Bottom, 0.3f, Ui.Bottom.transform.localPosition - new Vector3(0, panelOffset));

                if (WhiteCarSelectGrid != null)
                {
                    TweenPosition.Begin(WhiteCarSelectGrid, 0.3f, WhiteCarSelectGrid.transform.localPosition - new Vector3(0, panelOffset));
                }
                if (ProductSelectGrid != null)
                {
                    TweenPosition.Begin(ProductSelectGrid, 0.3f, ProductSelectGrid.transform.localPosition - new Vector3(0, panelOffset));
                }

                if (WheelColorGrid != null)
                {
                    TweenPosition.Begin(WheelColorGrid, 0.3f, WheelColorGrid.transform.localPosition - new Vector3(0, panelOffset));
                }

                if (Camera.main != null)
                {
                    Camera.main.transform.parent.transform.MoveTo(Camera.main.transform.parent.localPosition - new Vector3(0, -5f, 0), 0.3f,Space.Self);
                }

            }
            IsFullSceen = !IsFullSceen;
        }

        public void OnBtnScene(GameObject go)
        {
            // Presses within 6 seconds of the last scene change are ignored.
            if (Time.time - LastChangeSceneTime < 6)
            {
                return;
            }

            LastChangeSceneTime = Time.time;
            // The scene index wraps around: with 3 scene files, index 2 becomes 3 and then goes
            // back to 0.
            SceneIndex++;
            if (SceneIndex >= CurSceneFile.Length)
            {
                SceneIndex = 0;
            }

            string sceneFile = CurSceneFile[SceneIndex];

            var circle = Car3DManager.Instance.transform.parent.Find("LineAndCircle");
            // An empty scene name shows the LineAndCircle floor, and any other name hides it.
            if (sceneFile == string.Empty)
            {
                circle.gameObject.SetActive(true);
            }
            else
            {
                circle.gameObject.SetActive(false);
            }

            StartCoroutine(ChangeScene(sceneFile));
        }

        /// <summary>
        /// Loads the scene prefab asynchronously from Resources and hands the loaded asset to
        /// Scene3DManager.
        /// </summary>
        IEnumerator ChangeScene(string s)
        {
            var load = Resources.LoadAsync<GameObject>(s);
            yield return load;
            Scene3DManager.ChangeScene(load.asset as GameObject);
        }
    }
}
