/*
 * Builds the order window's product pickers: service packages with part thumbnails, film materials
 * with rendered colour swatches, and wheel brands. Each picker destroys the current
 * ProductSelectGrid and adds a new grid prefab under WndObject, then fills its tables from an HTTP
 * GET whose callback deserializes into shared fields (PackageInfo, MaterailInfo, WheelsInfo).
 * Toggle and click handlers then read UIToggle.current and the shared selection fields to update
 * highlights, the order button and the 3D car through Car3DManager. Material and wheel requests
 * retry every two seconds on error, while package requests only show a toast.
 */
namespace Assets.Scripts.Windows
{
    using UnityEngine;
    using System;
    using System.Collections;
    using Assets.Scripts.NetWork;
    using Assets.Scripts.Models;
    using Car3D;
    using System.Linq;
    using System.Collections.Generic;
    using Command;
    using LitJson;
    using Global = Assets.Scripts.Global;

    partial class OrderWndV2 : Window<OrderWndV2>
    {
        /// <summary>
        /// Rebuilds the tab strip with three tabs and replaces any open picker grid with a
        /// WhiteLineGrid. It then requests the packages for CurCar and the clicked object's name.
        /// The callback lists one toggle per package in Ui.Grid1 and one thumbnail per distinct
        /// part in the grid's table.
        /// </summary>
        void OnClickProduct1Group(GameObject go)
        {
            // The tab strip is cleared first so that repeated clicks do not stack duplicate tabs.
            Global.ClearGameObjectChild(Ui.TipGrid.gameObject);
            var go_tab2 = NGUITools.AddChild(Ui.TipGrid.gameObject, Resources.Load<GameObject>("ListItem2/Tab2"));
            Global.FindComponent<UILabel>(go_tab2, "Label").text = "车型选择";
            UIEventListener.Get(go_tab2).onClick = OnSwitchToSelectCar;
            go_tab2.GetComponent<UISprite>().spriteName = "tab_red";
            var go_tab2_1 = NGUITools.AddChild(Ui.TipGrid.gameObject, Resources.Load<GameObject>("ListItem2/Tab2"));
            Global.FindComponent<UILabel>(go_tab2_1, "Label").text = "美容选择";
            UIEventListener.Get(go_tab2_1).onClick = OnClickSelectProduct1Service;
            go_tab2_1.GetComponent<UISprite>().spriteName = "tab_green";
            var go_tab1 = NGUITools.AddChild(Ui.TipGrid.gameObject, Resources.Load<GameObject>("ListItem2/Tab1"));
            Global.FindComponent<UILabel>(go_tab1, "Label").text = "套餐选择";
            UIEventListener.Get(go_tab1).onClick = OnClickPackageTab;
            Ui.TipGrid.Reposition();
            // All three floating grids are destroyed and set to null, so at most one picker panel
            // is open and later null checks see the real state.
            if (ProductSelectGrid != null)
            {
                GameObject.Destroy(ProductSelectGrid);
                ProductSelectGrid = null;
            }
            if (WhiteCarSelectGrid != null)
            {
                GameObject.Destroy(WhiteCarSelectGrid);
                WhiteCarSelectGrid = null;
            }
            if (WheelColorGrid != null)
            {
                GameObject.Destroy(WheelColorGrid);
                WheelColorGrid = null;
            }
            ProductSelectGrid = NGUITools.AddChild(WndObject, Resources.Load<GameObject>("ListItem2/WhiteLineGrid"));
            Global.ClearGameObjectChild(Ui.Grid1.gameObject);
            var grid2 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel/grid");
            // The request below is built from CurProductId, so it must be set from the clicked
            // object's name before the request is sent.
            CurProductId = go.name;
            UIScrollView scroll = Global.FindComponent<UIScrollView>(ProductSelectGrid, "Bg/Panel");
            GameObject prefab1 = Resources.Load<GameObject>("ListItem/CarPartItem");
            GameObject prefab2 = Resources.Load<GameObject>("ListItem2/Product1PackageItem");
            // The callback runs later, when the response arrives. It works on the locals captured
            // here (grid2, scroll, both prefabs) rather than looking them up again.
            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = string.Format("GetPackages/{0}/{1}", CurCar.Id, CurProductId),
                Controller = "MobileApi",
                OnFinish = o =>
                {
                    PackageInfo = o.Deserialize<Command.PackageInfo>();
                    Ui.Grid1.maxPerLine = 1;
                    // The old toggles were destroyed when Grid1 was cleared above. Clearing the
                    // list keeps OnPackageSelect from switching destroyed toggles.
                    PackToggleList.Clear();
                    if (PackageInfo.Packages.Count > 0)
                    {
                        var t1 = PackageInfo.Packages[0];
                        // Holds the extension-free image names already shown, so a part that
                        // appears in several packages gets only one thumbnail.
                        var addedParts = new List<string>();
                        for (int i = 0; i < PackageInfo.Packages.Count; i++)
                        {

                            var x = PackageInfo.Packages[i];
                            GameObject obj = NGUITools.AddChild(Ui.Grid1.gameObject, prefab2);
                            Global.FindComponent<UILabel>(obj, "L1").text = x.Name;
                            var t = obj.GetComponent<UIToggle>();
                            t.onChange.Add(new EventDelegate(OnPackageSelect));
                            // OnPackageSelect reads the toggle's name as the package id, and
                            // FindPackage and SelectedPackageIds match on that same id.
                            obj.name = x.PackageId;
                            PackToggleList.Add(t);
                            if (i == 0)
                            {
                                t.value = true;
                            }
                            double price = 0;
                            // Only the first five part prices of each package are turned into
                            // thumbnails. Parts past the fifth get no thumbnail even when their
                            // package is selected.
                            for (int j = 0; j < x.PartPrices.Count && j < 5; j++)
                            {
                                var p = x.PartPrices[j];
                                price += p.Price;
                                var imgName = GetCarPartImgByPartId(p.Part);
                                // Example: an image name of "door_12.png" gives the base "door_12"
                                // and the URL ImgUrl + "door_12.png/1". If the name has neither
                                // extension, fullUrl stays empty.
                                string imgNameOrigi = imgName.Replace(".jpg", string.Empty).Replace(".png", string.Empty);
                                string fullUrl = string.Empty;
                                if (imgName.IndexOf(".jpg") > 0)
                                {
                                    fullUrl = string.Format("{0}{1}.jpg/1", Global.ImgUrl, imgNameOrigi);
                                }
                                if (imgName.IndexOf(".png") > 0)
                                {
                                    fullUrl = string.Format("{0}{1}.png/1", Global.ImgUrl, imgNameOrigi);
                                }
                                
                                // The duplicate check runs before the empty check, so an empty
                                // base name is recorded once and then skipped by either test.
                                if (addedParts.Contains(imgNameOrigi))
                                {
                                    continue;
                                }
                                addedParts.Add(imgNameOrigi);
                                if (string.IsNullOrEmpty(imgNameOrigi))
                                {
                                    continue;
                                }
                                GameObject obj1 = NGUITools.AddChild(grid2.gameObject, prefab1);
                                var Icon = obj1.GetComponentInChildren<UITexture>().gameObject.AddComponent<Assets.Scripts.NetWork.LoadWebImg>();
                                Icon.Url = fullUrl;
                                Icon.Format = TextureFormat.RGB24;
                                // The segment after the first underscore is used only in the
                                // warning text below.
                                var partId = imgNameOrigi.Split("_".ToCharArray())[1];

                                // When a part has no display name, a warning is logged. The
                                // thumbnail already added stays without labels or a part-id name.
                                if (!CarPartDisplayNames.ContainsKey(p.Part.ToString()))
                                {
                                    Debug.LogWarning("part id err " + partId);
                                    continue;
                                }
                                Global.FindComponent<UILabel>(obj1, "Lb1").text = CarPartDisplayNames[p.Part.ToString()];
                                Global.FindComponent<UILabel>(obj1, "Lb2").text = string.Format("￥{0:f0}", p.Price);
                                // The part id becomes the item's name. OnPackageSelect matches
                                // child names against the part ids of selected packages to turn on
                                // the "s" marker.
                                obj1.name = p.Part.ToString();
                                Global.FindGameObject(obj1, "s").SetActive(false);

                            }
                            // The package label shows the package's own Price. "f0" rounds it to a
                            // whole number, for example 199.6 becomes "￥200".
                            Global.FindComponent<UILabel>(obj, "L2").text = string.Format("￥{0:f0}", x.Price);


                        }
                        Ui.Grid1.Reposition();
                        grid2.Reposition();
                        scroll.ResetPosition();
                    }
                    else
                    {
                        // An empty package list creates no toggles and opens a message box
                        // instead.
                        Window<SystemMsgWnd>.Instance.Open("没有此车辆的服务套餐");

                    }
                },
                OnErr = (o) => { Global.PluginMakeToast("网络错误"); return; }
            }
            , true);
        }

        /// <summary>
        /// While full screen is active, the click only leaves full screen. Otherwise it hides the
        /// order info panel.
        /// </summary>
        void OnClickPackageTab(GameObject go)
        {
            if (IsFullSceen)
            {
                SwithFullSceen();
                return;
            }
            Ui.OrderInfo.SetActive(false);
        }

        /// <summary>
        /// Linear search of PackageInfo.Packages by id, returning null when nothing matches.
        /// PackageInfo must already be loaded.
        /// </summary>
        Command.ProductPackage FindPackage(string id)
        {
            foreach (var a in PackageInfo.Packages)
            {
                if (a.PackageId == id)
                {
                    return a;
                }
            }
            return null;
        }
        /// <summary>
        /// Runs on every package toggle change. It updates SelectedPackageIds and curPackage, then
        /// rebuilds the car image table, the part highlights and the order button from the full
        /// selection.
        /// </summary>
        void OnPackageSelect()
        {
            // UIToggle.current is the toggle whose change fired this callback, and its name holds
            // the package id.
            var isSelect = UIToggle.current.value;
            var id = UIToggle.current.name;
            if (isSelect)
            {
                var curP = FindPackage(id);
                if (curP != null && curP.Name == "整车套餐")
                {
                    SelectedPackageIds.Clear();
                    foreach (var t in PackToggleList)
                    {
                        if (t != UIToggle.current)
                        {
                            t.value = false;
                        }
                    }
                }
                else
                {
                    // Selecting any other package switches off the first package named "整车套餐" and
                    // drops its id, so the two kinds are never selected together.
                    bool witeTrim = false;
                    string wId = string.Empty;
                    foreach (var p in PackageInfo.Packages)
                    {
                        if (p.Name == "整车套餐")
                        {
                            witeTrim = true;
                            wId = p.PackageId;
                            break;
                        }
                    }
                    if (witeTrim)
                    {
                        foreach (var t in PackToggleList)
                        {
                            if (wId == t.name)
                            {
                                t.value = false;
                            }
                        }
                        SelectedPackageIds.Remove(wId);
                    }
                }
                // The Contains guard keeps each id in the set only once.
                if (!SelectedPackageIds.Contains(id))
                {
                    SelectedPackageIds.Add(id);
                }
            }
            else
            {
                SelectedPackageIds.Remove(id);
            }
            // curPackage is the package most recently switched on, or null after a switch-off. It
            // decides which car image gets centred.
            if (isSelect)
            {
                curPackage = FindPackage(id);
            }
            else
            {
                curPackage = null;
            }
            double price = PackageInfo.BasePrice;
            // The car image table is rebuilt from scratch on each change, one image per selected
            // package.
            Global.ClearGameObjectChild(Ui.CarImgTable.gameObject);
            Transform selected = null;
            var grid2 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel/grid");
            // Every part marker is hidden first, and then only the parts of selected packages are
            // turned back on.
            for (int i = 0; i < grid2.transform.childCount; i++)
            {
                var t = grid2.transform.GetChild(i);
                Global.FindGameObject(t.gameObject, "s").SetActive(false);
            }
            List<string> seletedParts = new List<string>();
            // Images follow the order of PackageInfo.Packages, not the order of the clicks.
            foreach (var p in PackageInfo.Packages)
            {
                if (SelectedPackageIds.Contains(p.PackageId))
                {
                    price += p.Price;
                    var img = NGUITools.AddChild<UITexture>(Ui.CarImgTable.gameObject);
                    var imgLoader = img.gameObject.AddComponent<Assets.Scripts.NetWork.LoadWebImg>();
                    // The CarImg name is URI-escaped and gets the ".png/3" suffix on the image
                    // host.
                    imgLoader.Url = string.Format("{0}{1}.png/3", Global.ImgUrl, Uri.EscapeUriString(p.CarImg));
                    // The image and its BoxCollider share the size 1644 by 950. The collider lets
                    // UIDragScrollView receive drags anywhere on the image and pass them to the
                    // scroll view.
                    img.width = 1644;
                    img.height = 950;
                    img.gameObject.AddComponent<UIDragScrollView>();


                    var cl = img.gameObject.AddComponent<BoxCollider>();
                    cl.size = new Vector3(1644, 950, 0);

                    img.name = p.CarImg;
                    if (curPackage == p)
                    {
                        selected = img.transform;
                    }

                    // Collects the union of part ids over all selected packages, including parts
                    // past the fifth that have no thumbnail.
                    foreach (var pp in p.PartPrices)
                    {
                        if (!seletedParts.Contains(pp.Part.ToString()))
                        {
                            seletedParts.Add(pp.Part.ToString());
                        }

                    }
                }
            }

            for (int i = 0; i < grid2.transform.childCount; i++)
            {
                var t = grid2.transform.GetChild(i);
                // Part ids are matched against the thumbnail names set when the list was built.
                if (seletedParts.Contains(t.name))
                {
                    Global.FindGameObject(t.gameObject, "s").SetActive(true);
                }

            }
            // The order button appears only when at least one package is selected and the user is
            // not a demo user. Emptying the selection hides it for everyone.
            if (SelectedPackageIds.Count > 0)
            {
                if (!Singleton<LocalSaveData>.Instance.IsDemoUser)
                {
                    Ui.BtnOrder.SetActive(true);
                }
            }
            else
            {
                Ui.BtnOrder.SetActive(false);
            }

            Ui.CarImgTable.Reposition();
            // Centring is deferred to a coroutine so that the table can reposition before it runs.
            WindowHelper.StartCoroutine(CenterOnImg(selected));
            UIScrollView scro = Ui.CarImgTable.gameObject.GetComponentInParent<UIScrollView>();
            if (scro != null)
            {
                scro.ResetPosition();
            }

        }

        /// <summary>
        /// Waits half a second, then centres the table on the given image, or on its first child
        /// when none is given. It does nothing if the table has no children.
        /// </summary>
        IEnumerator CenterOnImg(Transform t)
        {
            yield return new WaitForSeconds(0.5f);

            UICenterOnChild uiCenterOnChild = Ui.CarImgTable.GetComponent<UICenterOnChild>();
            if (Ui.CarImgTable.transform.childCount > 0)
            {
                uiCenterOnChild.CenterOn(t != null ? t : Ui.CarImgTable.transform.GetChild(0));
            }




        }
        #region 材料相关
        /// <summary>
        /// Leaves full screen if active and returns. Otherwise it rebuilds a two-tab strip, hides
        /// the order button and info panel, adds a single switched-on product toggle named "1", and
        /// starts GetProduct1List(0).
        /// </summary>
        void OnClickSelectProduct1Service(GameObject go)
        {
            if (IsFullSceen)
            {
                SwithFullSceen();
                return;
            }
            Global.ClearGameObjectChild(Ui.TipGrid.gameObject);
            Ui.BtnOrder.SetActive(false);
            Ui.OrderInfo.SetActive(false);
            var go_tab2 = NGUITools.AddChild(Ui.TipGrid.gameObject, Resources.Load<GameObject>("ListItem2/Tab2"));
            Global.FindComponent<UILabel>(go_tab2, "Label").text = "车型选择";
            UIEventListener.Get(go_tab2).onClick = OnSwitchToSelectCar;
            go_tab2.GetComponent<UISprite>().spriteName = "tab_red";
            var go_tab2_1 = NGUITools.AddChild(Ui.TipGrid.gameObject, Resources.Load<GameObject>("ListItem2/Tab2"));
            Global.FindComponent<UILabel>(go_tab2_1, "Label").text = "美容选择";
            UIEventListener.Get(go_tab2_1).onClick = OnClickSelectProduct1Service;
            go_tab2_1.GetComponent<UISprite>().spriteName = "tab_green";
            Ui.TipGrid.Reposition();
            Global.ClearGameObjectChild(Ui.Grid1.gameObject);

            var prefab = Resources.Load<GameObject>("ListItem2/Product1");
            var item = NGUITools.AddChild(Ui.Grid1.gameObject, prefab);
            var iw = item.GetComponent<UIWidget>();
            var it = item.GetComponent<UIToggle>();
            // The value is set before the listener is added, so this initial switch-on does not
            // call OnProductToggleChange.
            it.value = true;
            it.onChange.Add(new EventDelegate(OnProductToggleChange));
            Global.FindComponent<UILabel>(item, "L1").text = "透明膜";
            Global.FindComponent<UILabel>(item, "L2").text = "COLOR CHANGING";
            item.name = "1";
            Ui.Grid1.Reposition();
            Ui.BtnPlayMovie.SetActive(true);

            WindowHelper.StartCoroutine(GetProduct1List(0));
        }

        /// <summary>
        /// Ignores switch-off events and shows the order button for non-demo users.
        /// </summary>
        void OnClickProduct1Item()
        {
            if (!UIToggle.current.value)
            {
                return;
            }
            if (!Singleton<LocalSaveData>.Instance.IsDemoUser)
            {
                Ui.BtnOrder.SetActive(true);
            }

        }

        /// <summary>
        /// The item name holds two parts split on '|'. The first goes in as the brand argument and
        /// the second as the name argument, and CurProductBrand is also set to the second part.
        /// StartCoroutine runs up to the first yield in LoadMaterails, so CurProductBrand is set
        /// before the request is sent and before IsConfigExist reads it.
        /// </summary>
        void OnProdcut2BrandSelect(GameObject go)
        {
            var idstr = go.name.Split('|');
            WindowHelper.StartCoroutine(LoadMaterails(0, idstr[0], idstr[1]));
            CurProductBrand = idstr[1];
        }

        /// <summary>
        /// After the delay, requests the material images for CurCar. Success starts
        /// ShowFirstMaterails. Each error shows a toast and schedules the same request again after
        /// two seconds, so retries go on for as long as errors continue.
        /// </summary>
        IEnumerator LoadMaterails(float delay, string brand, string name)
        {
            yield return new WaitForSeconds(delay);
            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = string.Format("GetProduct1Imgs/{0}/{1}/{2}/2", CurCar.Id, Uri.EscapeUriString(brand), Uri.EscapeUriString(name)),
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    WindowHelper.StartCoroutine(ShowFirstMaterails(o));
                },
                OnErr = (o) =>
                {
                    WindowHelper.StartCoroutine(LoadMaterails(2, brand, name));
                    Global.PluginMakeToast("网络错误"); return;
                }
            }
            , true);
        }

        /// <summary>
        /// Replaces the picker with a ProductMaterailLineGrid. grid1 gets one toggle per material
        /// that has at least one config found by IsConfigExist; materials without one are skipped,
        /// with a log in the editor. Only the first listed material is switched on and has its
        /// colour configs listed in grid2, and CurProductId takes that material's first config Id.
        /// </summary>
        IEnumerator ShowFirstMaterails(RequestState o)
        {
            if (ProductSelectGrid != null)
            {
                GameObject.Destroy(ProductSelectGrid);
            }
            // The new grid replaces the reference right away, while Unity's Destroy removes the
            // old object later in the frame.
            ProductSelectGrid = NGUITools.AddChild(WndObject, Resources.Load<GameObject>("ListItem2/ProductMaterailLineGrid"));
            var grid1 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel1/grid");
            var grid2 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel2/grid");

            UIEventListener.Get(Global.FindGameObject(ProductSelectGrid, "Panel/Sprite/BtnRet")).onClick = OnClickCloseProduct;
            yield return new WaitForEndOfFrame();
            if (!o.CheckRawResult())
            {
                Debug.Log("GetBrandList err");
            }
            MaterailInfo = o.Deserialize<Command.GetProduct1ImgsResult>().Imgs;
            GameObject prefab1 = Resources.Load<GameObject>("ListItem2/MaterailItem");
            GameObject prefab2 = Resources.Load<GameObject>("ListItem2/MaterailColorItem");
            UIToggle first = null;

            for (int i = 0; i < MaterailInfo.Count; i++)
            {
                var m = MaterailInfo[i];
                bool isSubExit = false;
                for (int j = 0; j < m.Configs.Count; j++)
                {
                    var c = m.Configs[j];
                    if (IsConfigExist(m.Material, c.Name) != null)
                    {
                        isSubExit = true;
                        break;
                    }
                }
                if (!isSubExit)
                {
                    if (Application.isEditor)
                    {
                        Debug.LogFormat("材质配置文件不存在 :{0}", m.Material);
                    }
                    continue;
                }
                GameObject obj = NGUITools.AddChild(grid1.gameObject, prefab1);
                UIToggle t = obj.GetComponent<UIToggle>();
                t.onChange.Add(new EventDelegate(OnMaterails));
                t.name = m.Material;
                if (first == null)
                {
                    first = t;
                    t.value = true;

                    for (int j = 0; j < m.Configs.Count; j++)
                    {
                        var c = m.Configs[j];

                        if (j == 0)
                        {
                            CurProductId = c.Id;
                        }

                        GameObject cobj = NGUITools.AddChild(grid2.gameObject, prefab2);
                        // The empty child's name holds "Id|PackageId". OnClickColorImg reads the
                        // last child, so this child must stay last. The item's own name holds
                        // "Material|ConfigName" for the config lookup.
                        GameObject oid = new GameObject();
                        oid.transform.parent = cobj.transform;
                        oid.name = string.Format("{0}|{1}", c.Id, c.PackageId);
                        cobj.name = string.Format("{0}|{1}", m.Material, c.Name);
                        Global.FindComponent<UILabel>(cobj, "Label1").text = c.Name;
                        // The price is printed with the default ToString formatting, unlike the
                        // "f0" format used for packages.
                        Global.FindComponent<UILabel>(cobj, "Label2").text = string.Format("￥{0}", c.Price.ToString());
                        UIEventListener.Get(cobj).onClick = OnClickColorImg;
                    }
                    grid2.Reposition();
                }
                Global.FindComponent<UILabel>(obj, "LbName").text = m.Material;
            }
            grid1.Reposition();
        }

        /// <summary>
        /// Destroys the picker grid without setting the field to null, and hides the order button.
        /// </summary>
        void OnClickCloseProduct(GameObject go)
        {
            if (ProductSelectGrid != null)
            {
                GameObject.Destroy(ProductSelectGrid);
            }
            Ui.BtnOrder.SetActive(false);
        }

        /// <summary>
        /// Ignores switch-off events. It also returns while CarObj is missing or destroyed, because
        /// UnityEngine.Object's implicit bool is false in both cases. Otherwise it rebuilds the
        /// colour items for the material named by the toggle.
        /// </summary>
        void OnMaterails()
        {
            if (!UIToggle.current.value)
            {
                return;
            }
            if (!CarObj)
            {
                return;
            }
            var name = UIToggle.current.name;
            WindowHelper.StartCoroutine(UpdateColorItems(name));


        }



        /// <summary>
        /// Looks up a material config in matConfigDics under CurProductBrand, trying "mat/name" and
        /// then "mat系列/name" after stripping "系列" from mat. For example, mat "X系列" with name "Red"
        /// tries "X/Red" and then "X系列/Red". Returns null when the brand is empty, the brand has no
        /// dictionary, or neither key exists; only the last case is logged.
        /// </summary>
        Dictionary<string, object> IsConfigExist(string mat, string name)
        {
            mat = mat.Replace("系列", string.Empty);
            string keyPart = string.Format("{0}/{1}", mat, name);
            string keyPart2 = string.Format("{0}系列/{1}", mat, name);
            if (string.IsNullOrEmpty(CurProductBrand))
            {
                return null;
            }
            Dictionary<string, object> dic;
            lock (matConfigDics)
            {
                if (!matConfigDics.TryGetValue(CurProductBrand, out dic))
                {
                    return null;
                }
            }
            if (dic.ContainsKey(keyPart))
            {
                // Stored values must be Dictionary<string, object>, or this cast throws
                // InvalidCastException.
                return (Dictionary<string, object>)dic[keyPart];
            }
            if (dic.ContainsKey(keyPart2))
            {
                return (Dictionary<string, object>)dic[keyPart2];
            }
            Debug.LogFormat("config not exist {0}  {1} ", mat, name);
            return null;
        }

        /// <summary>
        /// Lists the colour configs of the named material in grid2 and builds one Standard-shader
        /// Material per found config. The temporary RenderMaterialShot camera renders all of them
        /// into one texture, and each swatch shows its share of it through uvRect. The first
        /// config, if found, is also applied to the car.
        /// </summary>
        IEnumerator UpdateColorItems(string name)
        {
            var grid1 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel1/grid");
            var grid2 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel2/grid");
            var scroll = Global.FindComponent<UIScrollView>(ProductSelectGrid, "Bg/Panel2");

            var materialShotGo = Resources.Load<GameObject>("Camera");
            List<Material> matList = new List<Material>();
            RenderMaterialShot renderMatShot = Instantiate(materialShotGo).GetComponent<RenderMaterialShot>();
            List<UITexture> createdChildren = new List<UITexture>();
            Shader sh = Shader.Find("Standard");
            if (sh == null)
            {
                Debug.LogFormat(" sh is null");
            }
            // Only entries whose Material equals the name are handled. Each match clears and
            // rebuilds grid2.
            for (int i = 0; i < MaterailInfo.Count; i++)
            {
                var m = MaterailInfo[i];
                if (name != m.Material)
                {
                    continue;
                }

                Global.ClearGameObjectChild(grid2.gameObject);

                yield return new WaitForEndOfFrame();

                GameObject prefab2 = Resources.Load<GameObject>("ListItem2/MaterailColorItem");
                for (int j = 0; j < m.Configs.Count; j++)
                {
                    var c = m.Configs[j];

                    var config = IsConfigExist(name, c.Name);
                    // In the editor, items without a config are still listed without a swatch. In
                    // builds they are left out.
                    if (!Application.isEditor)
                    {
                        if (config == null)
                        {
                            continue;
                        }
                    }

                    GameObject cobj = NGUITools.AddChild(grid2.gameObject, prefab2);
                    GameObject oid = new GameObject();
                    oid.transform.parent = cobj.transform;
                    oid.name = string.Format("{0}|{1}", c.Id, c.PackageId);
                    cobj.name = string.Format("{0}|{1}", name, c.Name);
                    Global.FindComponent<UILabel>(cobj, "Label1").text = c.Name;
                    Global.FindComponent<UILabel>(cobj, "Label2").text = string.Format("￥{0}", c.Price.ToString());


                    // matList and createdChildren grow together, so uvAreas[n] from the render
                    // belongs to createdChildren[n].
                    if (config != null)
                    {
                        Material matItem = new Material(sh);
                        matItem = MaterialUtils.SetMaterialByDictionary(config, matItem);
                        matList.Add(matItem);
                        var childTex = cobj.GetComponent<UITexture>();
                        createdChildren.Add(childTex);
                        // Only the config at index 0 is applied, without animation, and it becomes
                        // curMaterailsDictionary. If index 0 has no config, the car is left
                        // unchanged.
                        if (j == 0)
                        {
                            curMaterailsDictionary = config;

                            Car3DManager.ChangeTypeWithOutAnim(curMaterailsDictionary);
                        }
                    }

                    UIEventListener.Get(cobj).onClick = OnClickColorImg;
                    Global.FindGameObject(cobj, "Lock").SetActive(false);

                }
                
                // A single render call handles every swatch material and returns the shared
                // texture plus one UV area per material, in matList order.
                var matShotData = renderMatShot.RenderToTextureByMaterial(matList.ToArray());
                
                int len = createdChildren.Count;
                for (int n = 0; n < len; n++)
                {
                    createdChildren[n].mainTexture = matShotData.mainTexture;
                    createdChildren[n].uvRect = matShotData.uvAreas[n];
                }
                // The temporary camera object is destroyed immediately once its texture has been
                // handed to the swatches.
                DestroyImmediate(renderMatShot.gameObject);
                grid2.Reposition();
                scroll.ResetPosition();
            }
        }

        /// <summary>
        /// Requires CarObj. It reads "Id|PackageId" from the item's last child, so "12|7" sets
        /// CurProductId "12" and CurPackageId "7". It then queries the showcase, applies the config
        /// named by the item's own "Material|ConfigName", and shows the order button for non-demo
        /// users.
        /// </summary>
        void OnClickColorImg(GameObject go)
        {
            if (CarObj == null)
            {
                return;
            }
            var idPara = go.transform.GetChild(go.transform.childCount - 1).name.Split('|');
            CurProductId = idPara[0];
            CurPackageId = idPara[1];
            QueryProductShowCase(CurProductId);
            var names = go.name.Split('|');
            var config = IsConfigExist(names[0], names[1]);
            if (config != null)
            {
                Car3DManager.ChangeTypeWithOutAnim(config);
            }
            if (!Singleton<LocalSaveData>.Instance.IsDemoUser)
            {
                Ui.BtnOrder.SetActive(true);
            }
        }

        #endregion
        #region 返修工时

        /// <summary>
        /// After the delay, fetches packages from MobileApiV2 and shows the first package's price
        /// times RepairProductUiCount in OrderLabels[3]. For example, 150 and 2 give "￥300". Errors
        /// only show a toast.
        /// </summary>
        IEnumerator GetRepairPackages(float delay)
        {
            yield return new WaitForSeconds(delay);
            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = string.Format("GetPackages/{0}/{1}", CurCar.Id, CurProductId),
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    PackageInfo = o.Deserialize<Command.PackageInfo>();
                    if (PackageInfo.Packages.Count > 0)
                    {
                        Ui.OrderLabels[3].text = string.Format("￥{0}", PackageInfo.Packages[0].Price * RepairProductUiCount);
                    }
                    else
                    {
                        Window<SystemMsgWnd>.Instance.Open("没有此车辆的服务套餐");

                    }
                },
                OnErr = (o) => { Global.PluginMakeToast("网络错误"); return; }
            }
            , true);
        }

        #endregion

        /// <summary>
        /// The item name holds two parts split on '|'. The first part becomes
        /// CurWheelHubProductName and the brand argument. The second part is passed as name but is
        /// only used again when a failed request retries.
        /// </summary>
        void OnProdcut3BrandSelect(GameObject go)
        {
            var idstr = go.name.Split('|');
            CurWheelHubProductName = idstr[0];
            WindowHelper.StartCoroutine(LoadWheelMaterails(0, idstr[0], idstr[1]));
        }

        /// <summary>
        /// Only CurCar.Id and the escaped brand go into the URL. An error shows a toast and
        /// schedules the same request again after two seconds.
        /// </summary>
        IEnumerator LoadWheelMaterails(float delay, string brand, string name)
        {
            yield return new WaitForSeconds(delay);
            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = string.Format("GetProduct3Imgs/3/{0}/{1}", CurCar.Id, Uri.EscapeUriString(brand)),
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    WindowHelper.StartCoroutine(ShowFirstWheel(o));
                },
                OnErr = (o) =>
                {
                    WindowHelper.StartCoroutine(LoadWheelMaterails(2, brand, name));
                    Global.PluginMakeToast("网络错误"); return;
                }
            }
            , true);
        }

        /// <summary>
        /// Replaces the picker with a Product2LineGrid and adds a brand toggle to grid1 for each
        /// run of equal consecutive Brand values. For example, brands A, A, B, A give toggles A, B,
        /// A. The first toggle is switched on, and a second end-of-frame wait comes before
        /// repositioning and resetting both scroll views.
        /// </summary>
        IEnumerator ShowFirstWheel(RequestState o)
        {

            if (ProductSelectGrid != null)
            {
                GameObject.Destroy(ProductSelectGrid);
            }
            ProductSelectGrid = NGUITools.AddChild(WndObject, Resources.Load<GameObject>("ListItem2/Product2LineGrid"));
            var grid1 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel1/grid");
            var grid2 = Global.FindComponent<UITable>(ProductSelectGrid, "Bg/Panel2/grid");
            var scroll1 = Global.FindComponent<UIScrollView>(ProductSelectGrid, "Bg/Panel1");
            var scroll2 = Global.FindComponent<UIScrollView>(ProductSelectGrid, "Bg/Panel2");

            UIEventListener.Get(Global.FindGameObject(ProductSelectGrid, "Panel/Sprite/BtnRet")).onClick = OnClickCloseProduct;
            yield return new WaitForEndOfFrame();
            if (!o.CheckRawResult())
            {
                Debug.Log("GetBrandList err");
            }
            WheelsInfo = o.Deserialize<Command.GetProduct3ImgsResult>().Imgs;
            GameObject prefab1 = Resources.Load<GameObject>("ListItem2/MaterailItem");
            GameObject prefab3 = Resources.Load<GameObject>("ListItem2/WheelItem");
            UIToggle first = null;
            string brandname = string.Empty;
            for (int i = 0; i < WheelsInfo.Count; i++)
            {
                var m = WheelsInfo[i];
                // Only consecutive entries are compared, so brands must arrive grouped to get one
                // toggle each.
                if (brandname == m.Brand)
                {
                    continue;
                }
                brandname = m.Brand;
                GameObject obj = NGUITools.AddChild(grid1.gameObject, prefab1);
                UIToggle t = obj.GetComponent<UIToggle>();
                t.onChange.Add(new EventDelegate(OnWheelBrand));
                t.name = m.Brand;
                if (first == null)
                {
                    first = t;
                    t.value = true;
                }
                Global.FindComponent<UILabel>(obj, "LbName").text = m.Brand;
            }
            yield return new WaitForEndOfFrame();
            grid1.Reposition();
            scroll1.ResetPosition();
            scroll2.ResetPosition();
        }
    }
}
