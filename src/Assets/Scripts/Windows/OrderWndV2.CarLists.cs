/*
 * Builds the car-product picker lists and the wheel-hub material panel for the order window. Each
 * of the three list coroutines waits its delay and swaps WhiteCarSelectGrid for a fresh grid
 * prefab. It then requests one product category from MobileApiV2 and adds one row per product,
 * named "Id|Name" so that the click handler bound to that category can split it back. On a request
 * error each list coroutine restarts itself after two seconds. OnHubProductSelected builds
 * WheelColorGrid with part toggles chosen from the brand of the wheel product that owns
 * CurPackageId. It also adds one color toggle per entry in
 * hubMatConfigDics[CurWheelHubProductName], each with a rendered preview of its material.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LitJson;
using Command;
using Assets.Scripts;
using Assets.Scripts.NetWork;
using Car3D;

namespace Assets.Scripts.Windows
{
    partial class OrderWndV2 : Window<OrderWndV2>
    {
        /// <summary>
        /// Fills the list for product category 2; delay is the wait before anything is rebuilt, and
        /// the error path passes 2 seconds.
        /// </summary>
        IEnumerator GetCarList2(float delay)
        {
            yield return new WaitForSeconds(delay);

            // Both the old list and any open wheel color panel are removed, so only the new list
            // sits on the window; the fields are nulled because other code, such as the
            // full-screen toggle, tests them for null before moving them.
            if (WhiteCarSelectGrid != null)
            {
                UnityEngine.GameObject.Destroy(WhiteCarSelectGrid);
                WhiteCarSelectGrid = null;
            }
            if (WheelColorGrid != null)
            {
                UnityEngine.GameObject.Destroy(WheelColorGrid);
                WheelColorGrid = null;
            }
            // The new grid is a child of WndObject; rows go into the UITable found inside it.
            WhiteCarSelectGrid = NGUITools.AddChild(WndObject, UnityEngine.Resources.Load<UnityEngine.GameObject>("ListItem2/WhiteLineGrid"));
            UITable grid1 = WhiteCarSelectGrid.GetComponentInChildren<UITable>();

            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = "GetCarProduct1List/2",
                Controller = "MobileApiV2",
                OnFinish = (o) =>
                {
                    if (!o.CheckRawResult())
                    {
                        Debug.Log("GetCarList2 err");
                    }
                    List<CarProductInfo> list = o.Deserialize<GetCarProduct1ListResult>().Products;
                    UnityEngine.GameObject prefab = UnityEngine.Resources.Load<UnityEngine.GameObject>("ListItem2/CarProductLine");
                    foreach (var item in list)
                    {
                        UnityEngine.GameObject obj = NGUITools.AddChild(grid1.gameObject, prefab);
                        // Clicks on a row go to the category-2 handler, which receives the row
                        // object itself.
                        UIEventListener.Get(obj).onClick = OnProdcut2BrandSelect;
                        // The row name carries the product as "Id|Name"; for example Id 12 and
                        // Name X give "12|X".
                        obj.name = string.Format("{0}|{1}", item.Id, item.Name);
                        // In this category the label is blanked, so the row shows only its image.
                        Global.FindComponent<UILabel>(obj, "LbName").text = string.Empty;
                        if (!string.IsNullOrEmpty(item.Img))
                        {
                            UITexture UiTex = obj.GetComponentInChildren<UITexture>();
                            LoadWebImg webimg = UiTex.gameObject.AddComponent<LoadWebImg>();
                            // The image URL is Global.ImgUrl, then the escaped image path, then
                            // "/4"; an Img of "a b.png" becomes ImgUrl + "a%20b.png/4". Rows with
                            // no Img keep the prefab's texture.
                            webimg.Url = string.Format("{0}{1}/4", Global.ImgUrl, Uri.EscapeUriString(item.Img));
                        }
                    }
                    // Reposition lays out the rows just added, and ResetPosition scrolls the panel
                    // back to its start.
                    grid1.Reposition();
                    UIScrollView view = Global.FindComponent<UIScrollView>(WhiteCarSelectGrid, "Bg/Panel");
                    view.ResetPosition();
                },
                OnErr = (o) =>
                {
                    // A failed request reruns the whole coroutine after 2 seconds, which rebuilds
                    // the grid again before the new request.
                    WindowHelper.StartCoroutine(this.GetCarList2(2));
                    Global.PluginMakeToast("网络错误");
                }
            }, true);
        }
        /// <summary>
        /// Same flow as GetCarList2 for category 3, with clicks going to the category-3 handler;
        /// unlike category 2 it leaves WheelColorGrid alone.
        /// </summary>
        IEnumerator GetCarWheelList(float delay)
        {
            yield return new WaitForSeconds(delay);

            if (WhiteCarSelectGrid != null)
            {
                UnityEngine.GameObject.Destroy(WhiteCarSelectGrid);
                WhiteCarSelectGrid = null;
            }
            WhiteCarSelectGrid = NGUITools.AddChild(WndObject, UnityEngine.Resources.Load<UnityEngine.GameObject>("ListItem2/WhiteLineGrid"));
            UITable grid1 = WhiteCarSelectGrid.GetComponentInChildren<UITable>();

            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = "GetCarProduct1List/3",
                Controller = "MobileApiV2",
                OnFinish = (o) =>
                {
                    if (!o.CheckRawResult())
                    {
                        Debug.Log("GetCarList2 err");
                    }
                    List<CarProductInfo> list = o.Deserialize<GetCarProduct1ListResult>().Products;
                    UnityEngine.GameObject prefab = UnityEngine.Resources.Load<UnityEngine.GameObject>("ListItem2/CarProductLine");
                    foreach (var item in list)
                    {
                        UnityEngine.GameObject obj = NGUITools.AddChild(grid1.gameObject, prefab);
                        UIEventListener.Get(obj).onClick = OnProdcut3BrandSelect;
                        obj.name = string.Format("{0}|{1}", item.Id, item.Name);
                        Global.FindComponent<UILabel>(obj, "LbName").text = string.Empty;
                        if (!string.IsNullOrEmpty(item.Img))
                        {
                            UITexture UiTex = obj.GetComponentInChildren<UITexture>();
                            LoadWebImg webimg = UiTex.gameObject.AddComponent<LoadWebImg>();
                            webimg.Url = string.Format("{0}{1}/4", Global.ImgUrl, Uri.EscapeUriString(item.Img));
                        }
                    }
                    grid1.Reposition();
                    UIScrollView view = Global.FindComponent<UIScrollView>(WhiteCarSelectGrid, "Bg/Panel");
                    view.ResetPosition();
                },
                OnErr = (o) =>
                {
                    WindowHelper.StartCoroutine(this.GetCarWheelList(2));
                    Global.PluginMakeToast("网络错误");
                }
            }, true);
        }
        /// <summary>
        /// Category 4 (pipes) differs from the other two lists: rows show the product name followed
        /// by a space, the image path is appended as it is, and the scroll position is not reset.
        /// </summary>
        IEnumerator GetCarExhaustList(float delay)
        {
            yield return new WaitForSeconds(delay);

            if (WhiteCarSelectGrid != null)
            {
                UnityEngine.GameObject.Destroy(WhiteCarSelectGrid);
                WhiteCarSelectGrid = null;
            }
            WhiteCarSelectGrid = NGUITools.AddChild(WndObject, UnityEngine.Resources.Load<UnityEngine.GameObject>("ListItem2/WhiteLineGrid"));
            UITable grid1 = WhiteCarSelectGrid.GetComponentInChildren<UITable>();

            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = "GetCarProduct1List/4",
                Controller = "MobileApiV2",
                OnFinish = (o) =>
                {
                    if (!o.CheckRawResult())
                    {
                        Debug.Log("GetCarList2 err");
                    }
                    List<CarProductInfo> list = o.Deserialize<GetCarProduct1ListResult>().Products;
                    UnityEngine.GameObject prefab = UnityEngine.Resources.Load<UnityEngine.GameObject>("ListItem2/CarProductLine");
                    foreach (var item in list)
                    {
                        UnityEngine.GameObject obj = NGUITools.AddChild(grid1.gameObject, prefab);
                        // OnProdcut4BrandSelect splits the row name on '|' and passes the Id part
                        // as the brand argument of LoadPipeMaterails.
                        UIEventListener.Get(obj).onClick = OnProdcut4BrandSelect;
                        obj.name = string.Format("{0}|{1}", item.Id, item.Name);
                        Global.FindComponent<UILabel>(obj, "LbName").text = string.Format("{0} ", item.Name);
                        if (!string.IsNullOrEmpty(item.Img))
                        {
                            UITexture UiTex = obj.GetComponentInChildren<UITexture>();
                            LoadWebImg webimg = UiTex.gameObject.AddComponent<LoadWebImg>();
                            webimg.Url = string.Format("{0}{1}/4", Global.ImgUrl, item.Img);
                        }
                    }
                    grid1.Reposition();
                },
                OnErr = (o) =>
                {
                    WindowHelper.StartCoroutine(this.GetCarExhaustList(2));
                    Global.PluginMakeToast("网络错误");
                }
            }, true);
        }

        /// <summary>
        /// Started from OnClickSelectHubColor. Clearing WheelColorInfo first means the
        /// part-to-color choices recorded by OnWheelColorChange start empty for each new panel.
        /// </summary>
        IEnumerator OnHubProductSelected()
        {
            WheelColorInfo.Clear();
            WheelColorGrid = NGUITools.AddChild(WndObject, UnityEngine.Resources.Load<UnityEngine.GameObject>("ListItem2/WheelMaterailLineGrid"));
            // BtnRet closes the panel through OnClickCloseHubColorSelect, which destroys
            // WheelColorGrid.
            UIEventListener.Get(Global.FindGameObject(WheelColorGrid, "Panel/Sprite/BtnRet")).onClick = OnClickCloseHubColorSelect;

            //找出轮毂的品牌
            string brand = string.Empty;
            // Looks for the wheel product that has a config whose PackageId equals CurPackageId,
            // as set by OnClickWheelItem. The break leaves only the inner loop, so if several
            // products match, the last one's brand is kept.
            foreach (Product3Imgs product19 in WheelsInfo)
            {
                foreach (var config in product19.Configs)
                {
                    if (config.PackageId == CurPackageId)
                    {
                        brand = product19.Brand;
                        break;
                    }
                }
            }

            // With no matching product, or no config for the current hub name, the coroutine stops
            // and the panel just added stays open with no items.
            if (string.IsNullOrEmpty(brand))
            {
                Debug.LogFormat("轮毂产品未找到");
                yield break;
            }

            if (!hubMatConfigDics.ContainsKey(CurWheelHubProductName))
            {
                Debug.LogFormat("config 不存在");
                yield break;
            }

            UITable material1Grid = Global.FindComponent<UITable>(WheelColorGrid, "Bg/Panel1/grid");
            UIScrollView Panel1 = Global.FindComponent<UIScrollView>(WheelColorGrid, "Bg/Panel1");
            
            UITable material2Grid = Global.FindComponent<UITable>(WheelColorGrid, "Bg/Panel2/grid");
            UIScrollView Panel2 = Global.FindComponent<UIScrollView>(WheelColorGrid, "Bg/Panel2");


            // The part toggles depend on the brand text. Each of the three markers adds one, two
            // or three toggles named "1", "2" and "3", which OnWheelColorPartChange maps to
            // HubColorIndex 0, 1 and 2. The three checks are independent, so a brand containing
            // more than one marker gets the toggles of each.
            UnityEngine.GameObject materialItemPrefab =  UnityEngine.Resources.Load<UnityEngine.GameObject>("ListItem2/MaterailItem");

            //1 单片 2 双片 3 三片
            if (brand.IndexOf("单片", StringComparison.Ordinal) > -1)
            {
               GameObject item1 = NGUITools.AddChild(material1Grid.gameObject, materialItemPrefab);
                Global.FindComponent<UILabel>(item1, "LbName").text = "轮辐" ;
               item1.name ="1";
               UIToggle toggle = item1.GetComponent<UIToggle>();
               // The first part toggle is switched on before its onChange handler is added, so
               // turning it on does not run OnWheelColorPartChange.
               toggle.value = true;
               toggle.onChange.Add(new EventDelegate(OnWheelColorPartChange));
            }

            if (brand.IndexOf("双片", StringComparison.Ordinal) > -1)
            {
                GameObject item1 = NGUITools.AddChild(material1Grid.gameObject, materialItemPrefab);
                Global.FindComponent<UILabel>(item1, "LbName").text = "轮辐";
                GameObject item2 = NGUITools.AddChild(material1Grid.gameObject, materialItemPrefab);
                Global.FindComponent<UILabel>(item2, "LbName").text = "轮缘";


                item1.name = "1";
                item2.name = "2";

                UIToggle toggle1 = item1.GetComponent<UIToggle>();
                UIToggle toggle2 = item2.GetComponent<UIToggle>();

                // The first part starts selected, and its handler is added only afterwards, as in
                // the single-part case.
                toggle1.value = true;

                toggle1.onChange.Add(new EventDelegate(OnWheelColorPartChange));
                toggle2.onChange.Add(new EventDelegate(OnWheelColorPartChange));
            }

            if (brand.IndexOf("三片", StringComparison.Ordinal) > -1)
            {
                GameObject item1 = NGUITools.AddChild(material1Grid.gameObject, materialItemPrefab);
                Global.FindComponent<UILabel>(item1, "LbName").text = "轮辐";
                GameObject item2 = NGUITools.AddChild(material1Grid.gameObject, materialItemPrefab);
                Global.FindComponent<UILabel>(item2, "LbName").text = "轮缘";
                GameObject item3 = NGUITools.AddChild(material1Grid.gameObject, materialItemPrefab);
                Global.FindComponent<UILabel>(item3, "LbName").text = "轮辋";

                item1.name = "1";
                item2.name = "2";
                item3.name = "3";

                UIToggle toggle1 = item1.GetComponent<UIToggle>();
                UIToggle toggle2 = item2.GetComponent<UIToggle>();
                UIToggle toggle3 = item3.GetComponent<UIToggle>();

                toggle1.value = true;

                toggle1.onChange.Add(new EventDelegate(OnWheelColorPartChange));
                toggle2.onChange.Add(new EventDelegate(OnWheelColorPartChange));
                toggle3.onChange.Add(new EventDelegate(OnWheelColorPartChange));
            }
            
            material1Grid.Reposition();
            Panel1.ResetPosition();


            //加载轮毂颜色材质
            Dictionary<string, object> dict = hubMatConfigDics[CurWheelHubProductName];
            // Each key of dict is a color name, and each value is the config dictionary used to
            // build that color's material.
            UnityEngine.GameObject materialColorItemPrefab =  UnityEngine.Resources.Load<UnityEngine.GameObject>("ListItem2/HubMaterailColorItem");
            UnityEngine.GameObject cameraPrefab = UnityEngine.Resources.Load<UnityEngine.GameObject>("Camera");

            List<Material> materialList = new List<Material>();
            // A camera prefab carrying RenderMaterialShot is created to render every preview in
            // one pass, and it is destroyed right after.
            RenderMaterialShot renderShot = GameObject.Instantiate<GameObject>(cameraPrefab).GetComponent<RenderMaterialShot>();
            List<UITexture> uiTexList = new List<UITexture>(); //展示材质的纹理
            
            // If the Standard shader is not found, every color item is still added, but without a
            // preview.
            Shader sh = UnityEngine.Shader.Find("Standard");


            if(sh == null)
            {
                Debug.LogFormat("sh is null");
            }

            foreach (var colorName in dict.Keys)
            {
                Debug.LogFormat("{0}", colorName);
                // A null config also gives an item with a label and toggle but no preview.
                Dictionary<string, object> configDict = (Dictionary<string, object>)dict[colorName];
                GameObject materialItem = NGUITools.AddChild(material2Grid.gameObject, materialColorItemPrefab);

                //构造材质
                if(configDict != null && sh != null)
                {
                    Material material = new Material(sh);
                    // The material is filled from the config dictionary, and the returned instance
                    // is kept.
                    material = MaterialUtils.SetMaterialByDictionary(configDict, material);
                    materialList.Add(material);
                    // materialList and uiTexList grow together, so preview i lines up with
                    // material i and with uvAreas[i] of the render result.
                    UITexture tex = materialItem.GetComponentInChildren<UITexture>();
                    uiTexList.Add(tex);
                }

                Global.FindComponent<UILabel>(materialItem, "Label2").text = colorName;
                // The color name is stored on the item so that OnWheelColorChange can look up its
                // config when the toggle turns on.
                NGUITools.AddMissingComponent<UiData>(materialItem).StringData = colorName;
                UIToggle toggle = materialItem.GetComponent<UIToggle>();
                toggle.onChange.Add(new EventDelegate(OnWheelColorChange));
            }
            
            // All materials are rendered into one shared texture, and each gets its own uv area
            // within it.
            RenderMaterialShot.MaterialShotData shotData = renderShot.RenderToTextureByMaterial(materialList.ToArray());

            int count = uiTexList.Count;
            // Each preview shows the shared texture cropped by uvRect; with three materials, the
            // second preview uses uvAreas[1].
            for (int i = 0; i < count; i++)
            {
                uiTexList[i].mainTexture = shotData.mainTexture;
                uiTexList[i].uvRect = shotData.uvAreas[i];
            }

           

            // The render camera is destroyed at once; the previews keep pointing at the texture it
            // returned.
            UnityEngine.Object.DestroyImmediate(renderShot.gameObject);
            
            material2Grid.Reposition();
            // The scroll position is reset after the color grid has been repositioned and 0.2
            // seconds have passed.
            yield return new UnityEngine.WaitForSeconds(0.2f);
            Panel2.ResetPosition();
        }
    }
}
