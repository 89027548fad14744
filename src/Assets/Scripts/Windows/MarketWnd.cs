/*
 * Runs the market window: it lists items for sale or wanted, filters them by category or search
 * text, shows one item's details and images, and lets the user publish, edit and delete their own
 * items. Lists come from HTTP calls to the MobileApiV2 controller, are cached in marketItems or
 * mymarketItems, and are drawn by ShowItems, which gives each row the item id as its name so click
 * handlers can look it up again. The publish and edit form shares a cascade of seven category
 * popups, a list of uploaded image names and the id of the item being edited. OnPublish or
 * ViewMyMarketItem must run before the form's accept button is used, since each sets the button's
 * click handler and the state it reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Assets.Scripts;
using Assets.Scripts.Models;
using Assets.Scripts.NetWork;
using Command;
using DG.Tweening;
using JsonFx.Json;
using UnityEngine;

namespace Assets.Scripts.Windows
{
    /// <summary>
    /// Window subclass whose UI fields are bound from UiClass through OnBindUi; public On* methods
    /// are wired to buttons by the NGuiPathAttrib click entries in UiClass.
    /// </summary>
    internal class MarketWnd : Window<MarketWnd>
    {
        /// <summary>
        /// Id of the user's own item open in the editor; ViewMyMarketItem sets it, and
        /// OnEditProduct, UpdateMarketItem and OnDelProduct send it.
        /// </summary>
        private int EditProductId;
        /// <summary>
        /// The add-image tile in the form's image grid; it is destroyed and re-added after each new
        /// photo so it stays the last child.
        /// </summary>
        private GameObject AddProductBtnadd;
        private UiClass Ui = new UiClass();

        /// <summary>
        /// Category id sent with list queries; the literal "null" asks for all categories, and a
        /// type item's name replaces it on selection.
        /// </summary>
        private string CurProductTypeId = string.Empty;

        /// <summary>
        /// Image names attached to the form, joined with '|' into ImgJson on submit; a new photo's
        /// name is added only after its upload succeeds.
        /// </summary>
        private List<string> NewProdcutImgs = new List<string>();
        /// <summary>
        /// TypeId sent with new and edited items; only OnSelectProductType fills it, and OnOpen
        /// empties it.
        /// </summary>
        private string NewProductSelectedId = string.Empty;

        private MarketTypes marketTypes = new MarketTypes();
        /// <summary>
        /// Items from the last category or search listing; Find resolves taps on public rows
        /// against this list.
        /// </summary>
        private MarketItemsV2 marketItems = new MarketItemsV2();
        /// <summary>
        /// The user's own items from QueryMarketMyItemsV2; FindMy resolves taps on rows drawn with
        /// isMyItem true.
        /// </summary>
        private MarketItemsV2 mymarketItems = new MarketItemsV2();

        public MarketWnd() {}

        public override string PrefabName { get { return "MarketWnd"; } }
        protected override void OnBindUi()
        {
            AUi = new AUiClass[] {Ui};
        }

        protected override void OnOpen()
        {
            // Each opening starts on the sale tab with all categories, so the colors below mark
            // the sell tab as the active one.
            ViewTabSale = true;
            CurProductTypeId = "null";
            Ui.ProductTypePanelsell.color = new Color(0.8984375f, 0.41015625f, 0.09765625f);
            Ui.ProductTypePanelsell.effectColor = new Color(0.8984375f, 0.41015625f, 0.09765625f);
            Ui.ProductTypePanelbuy.color = new Color(0.5703125f, 0.56640625f, 0.56640625f, 0.87890625f);
            Ui.ProductTypePanelbuy.effectColor = new Color(0.5703125f, 0.56640625f, 0.56640625f, 0.87890625f);
            Ui.AddProductDetailPanel.SetActive(false);
            Ui.ViewProductDetail.SetActive(false);
            NewProductSelectedId = string.Empty;
            // All seven category popups share one change handler, which tells them apart by the
            // popup's object name.
            Ui.ProductTypePop[0].onChange.Add(new EventDelegate(OnNewProductProductTypeChange));
            Ui.ProductTypePop[1].onChange.Add(new EventDelegate(OnNewProductProductTypeChange));
            Ui.ProductTypePop[2].onChange.Add(new EventDelegate(OnNewProductProductTypeChange));
            Ui.ProductTypePop[3].onChange.Add(new EventDelegate(OnNewProductProductTypeChange));
            Ui.ProductTypePop[4].onChange.Add(new EventDelegate(OnNewProductProductTypeChange));
            Ui.ProductTypePop[5].onChange.Add(new EventDelegate(OnNewProductProductTypeChange));
            Ui.ProductTypePop[6].onChange.Add(new EventDelegate(OnNewProductProductTypeChange));
            NewProdcutImgs.Clear();
            WindowHelper.StartCoroutine(GetMarketType());
            // Level 0 of the cascade is fixed locally; its data values "1" to "3" are the Module
            // numbers that OnAddNewProduct and OnEditProduct parse with int.Parse.
            Ui.ProductTypePop[0].Clear();
            Ui.ProductTypePop[0].AddItem("改装类", "1");
            Ui.ProductTypePop[0].AddItem("美容类", "2");
            Ui.ProductTypePop[0].AddItem("维修类", "3");
            // Deeper levels stay hidden until QueryMarketDictionary gets options for them.
            Ui.ProductTypePop[1].gameObject.SetActive(false);
            Ui.ProductTypePop[2].gameObject.SetActive(false);
            Ui.ProductTypePop[3].gameObject.SetActive(false);
            Ui.ProductTypePop[4].gameObject.SetActive(false);
            Ui.ProductTypePop[5].gameObject.SetActive(false);
            Ui.ProductTypePop[6].gameObject.SetActive(false);
            Ui.InputSearch.onSubmit.Add(new EventDelegate(OnSearch));
            // Centering on an image in either image strip redraws that strip's page dots.
            Ui.NewProductImgList.GetComponent<UICenterOnChild>().onFinished = OnNewProductImgListCenter;
            Ui.ViewProductDetailList.GetComponent<UICenterOnChild>().onFinished = OnViewProductImgListCenter;

            Ui.AddProductDefaultGridDot.gameObject.SetActive(false);
            Ui.ViewProductDefaultGridDot.gameObject.SetActive(false);
            // First listing: all categories on the sale tab.
            WindowHelper.StartCoroutine(GetListItem(CurProductTypeId));
        }

        private void OnViewProductImgListCenter()
        {
            StartCoroutine(ResetViewProdcutImgDotList());
        }

        /// <summary>
        /// Rebuilds the page dots under the detail view's image strip, marking the centered image
        /// with "dot-2" and the rest with "dot-1". The 0.3 second wait gives the strip time to
        /// settle; if nothing is centered the first image is used, and an empty strip leaves the
        /// dots unchanged.
        /// </summary>
        private IEnumerator ResetViewProdcutImgDotList()
        {
            yield return new WaitForSeconds(0.3f);
            var centeredObject = Ui.ViewProductDetailList.GetComponent<UICenterOnChild>().centeredObject;
            if (centeredObject == null)
            {
                if (Ui.ViewProductDetailList.transform.childCount == 0)
                {
                    yield break;
                }
                centeredObject = Ui.ViewProductDetailList.transform.GetChild(0).gameObject;
            }
            var centerName = centeredObject.name;
            Debug.LogFormat("on center {0}", centerName);
            // Every dot except the hidden template is destroyed; Destroy is deferred, so the child
            // count and indexes stay stable during this loop.
            for (var i = 0; i < Ui.ViewProdctDotGrid.transform.childCount; i++)
            {
                var c = Ui.ViewProdctDotGrid.transform.GetChild(i);
                if (c == Ui.ViewProductDefaultGridDot.transform)
                {
                    continue;
                }
                Destroy(c.gameObject);
            }
            // Waiting for the end of frame lets the deferred destroys finish before new dots are
            // added and the grid is repositioned.
            yield return new WaitForEndOfFrame();
            // One dot per child of the strip, matched to the centered image by object name.
            // Example: three images with the second centered give dot-1, dot-2, dot-1.
            for (var i = 0; i < Ui.ViewProductDetailList.transform.childCount; i++)
            {
                var o = NGUITools.AddChild(Ui.ViewProdctDotGrid.gameObject, Ui.ViewProductDefaultGridDot.gameObject);
                o.SetActive(true);
                var s = o.GetComponent<UISprite>();
                if (Ui.ViewProductDetailList.GetChild(i).name == centerName)
                {
                    s.spriteName = "dot-2";
                }
                else
                {
                    s.spriteName = "dot-1";
                }
            }
            Ui.ViewProdctDotGrid.Reposition();
        }

        private void OnNewProductImgListCenter()
        {
            StartCoroutine(ResetNewProdcutImgDotList());
        }

        /// <summary>
        /// Same dot rebuild for the publish and edit form's image strip, but with no wait and no
        /// fallback: if nothing is centered it stops at once. Every child gets a dot, including the
        /// add-image tile.
        /// </summary>
        private IEnumerator ResetNewProdcutImgDotList()
        {
            var centeredObject = Ui.NewProductImgList.GetComponent<UICenterOnChild>().centeredObject;
            if (centeredObject == null)
            {
                yield break;
            }
            var centerName = centeredObject.name;
            Debug.LogFormat("on center {0}", centerName);
            for (var i = 0; i < Ui.AddProductDotGrid.transform.childCount; i++)
            {
                var c = Ui.AddProductDotGrid.transform.GetChild(i);
                if (c == Ui.AddProductDefaultGridDot.transform)
                {
                    continue;
                }
                Destroy(c.gameObject);
            }
            yield return new WaitForEndOfFrame();
            for (var i = 0; i < Ui.NewProductImgList.transform.childCount; i++)
            {
                var o = NGUITools.AddChild(Ui.AddProductDotGrid.gameObject, Ui.AddProductDefaultGridDot.gameObject);
                o.SetActive(true);
                var s = o.GetComponent<UISprite>();
                if (Ui.NewProductImgList.GetChild(i).name == centerName)
                {
                    s.spriteName = "dot-2";
                }
                else
                {
                    s.spriteName = "dot-1";
                }
            }
            Ui.AddProductDotGrid.Reposition();
        }

        /// <summary>
        /// Handles submit on the search box. Blank or whitespace-only text reloads the current
        /// category. Other text is trimmed, URI-escaped and sent with the tab flag, which formats
        /// as True or False; for example "abc" on the sale tab gives SearchMarketV2/abc/True.
        /// </summary>
        private void OnSearch()
        {
            if (Ui.InputSearch.value.Trim().Length == 0)
            {
                if (string.IsNullOrEmpty(CurProductTypeId))
                {
                    return;
                }
                WindowHelper.StartCoroutine(GetListItem(CurProductTypeId));
                return;
            }
            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = string.Format("SearchMarketV2/{0}/{1}", Uri.EscapeUriString(Ui.InputSearch.value.Trim()),ViewTabSale),
                Controller = "MobileApiV2",
                OnFinish = OnSearchOk,
                OnErr = OnSearchErr
            }, true);
        }

        /// <summary>
        /// Shows the search results in the main list and closes both detail panels. The results
        /// replace marketItems, so Find resolves later taps against them.
        /// </summary>
        private void OnSearchOk(RequestState o)
        {
            Ui.ProductListPanel.SetActive(true);
            Ui.AddProductDetailPanel.SetActive(false);
            Ui.ViewProductDetail.SetActive(false);
            marketItems = o.Deserialize<Command.MarketItemsV2>();
            ShowItems(marketItems,false);
        }

        private void OnSearchErr(RequestState o)
        {
            Global.PluginMakeToast("网络错误");
        }

        /// <summary>
        /// Runs when a category popup changes. It stores the chosen value in the slot for that
        /// level and loads the options for the next level. A change with null data is ignored.
        /// Popup P0 shows its display value, because its data is the Module number; deeper popups
        /// use their value as data, so they show the data.
        /// </summary>
        private void OnNewProductProductTypeChange()
        {
            if (UIPopupList.current.data == null)
            {
                return;
            }
            switch (UIPopupList.current.name)
            {
                    case "P0":
                    ProductTypeSelected[0] = UIPopupList.current.data.ToString();
                    StartCoroutine(QueryMarketDictionary(1, string.Empty));
                    Ui.NewProductType[0].text = UIPopupList.current.value;
                    break;
                    case "P1":
                    ProductTypeSelected[1] = UIPopupList.current.data.ToString();
                    StartCoroutine(QueryMarketDictionary(2, string.Empty));
                    Ui.NewProductType[1].text = UIPopupList.current.data.ToString();
                    break;
                    case "P2":
                    ProductTypeSelected[2] = UIPopupList.current.data.ToString();
                    StartCoroutine(QueryMarketDictionary(3, string.Empty));
                    Ui.NewProductType[2].text = UIPopupList.current.data.ToString();
                    break;
                    case "P3":
                    ProductTypeSelected[3] = UIPopupList.current.data.ToString();
                    StartCoroutine(QueryMarketDictionary(4, string.Empty));
                    Ui.NewProductType[3].text = UIPopupList.current.data.ToString();
                    break;
                    case "P4":
                    ProductTypeSelected[4] = UIPopupList.current.data.ToString();
                    StartCoroutine(QueryMarketDictionary(5, string.Empty));
                    Ui.NewProductType[4].text = UIPopupList.current.data.ToString();
                    break;
                    case "P5":
                    ProductTypeSelected[5] = UIPopupList.current.data.ToString();
                    StartCoroutine(QueryMarketDictionary(6, string.Empty));
                    Ui.NewProductType[5].text = UIPopupList.current.data.ToString();
                    break;
            }
        }

        /// <summary>
        /// Loads the options for cascade level lv. The path lists the choices made for levels 0 to
        /// lv-1. For example, with lv 2 and slots ["1","A"], the path is
        /// QueryMarketProductDictionary/1/A. Level 0 is never queried because it is fixed. The
        /// coroutine ends right after HttpGet returns, and the work happens in the callbacks.
        /// </summary>
        private IEnumerator QueryMarketDictionary(int lv,string selectedValue="")
        {
            if (lv == 0)
            {
                yield break;
            }
            var sb = new StringBuilder();
            sb.AppendFormat("QueryMarketProductDictionary");

            for (var i = 0; i < lv; i++)
            {
                sb.AppendFormat("/{0}", ProductTypeSelected[i]);
            }

            HttpGet(new RequestState
            {
                Action = sb.ToString(),
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    // The level is shown only when the server returns options; either way its
                    // label goes back to the placeholder.
                    Ui.ProductTypePop[lv].Clear();
                    var sr = JsonReader.Deserialize<List<string>>(o.ResponseData);
                    if (sr.Count > 0)
                    {
                        Ui.ProductTypePop[lv].gameObject.SetActive(true);
                        foreach (var s in sr)
                        {
                            Ui.ProductTypePop[lv].AddItem(s, s);
                        }
                        Ui.NewProductType[lv].text = "请选择";
                    }
                    else
                    {
                        Ui.ProductTypePop[lv].gameObject.SetActive(false);
                        Ui.NewProductType[lv].text = "请选择";
                    }
                    // Every level below lv is hidden and reset to the placeholder, because its
                    // options depended on the choice that just changed.
                    for (var i = lv + 1; i < Ui.ProductTypePop.Length; i++)
                    {
                        Ui.ProductTypePop[i].gameObject.SetActive(false);
                        Ui.NewProductType[i].text = "请选择";
                        Ui.ProductTypePop[i].value = "请选择";
                    }
                    // When an existing item is being restored, its value is reselected after the
                    // options are filled.
                    if (!string.IsNullOrEmpty(selectedValue))
                    {
                        Ui.ProductTypePop[lv].value = selectedValue;
                    }
                },
                OnErr = o => { Global.PluginMakeToast("网络错误"); }
            }, false);
            yield break;
        }

        /// <summary>
        /// Builds the category side menu: an "all" entry, then a header for each class group, then
        /// one clickable item per type, named by its TypeId. Type, ClassId and TypeId are parallel
        /// lists indexed together.
        /// </summary>
        private IEnumerator GetMarketType()
        {
            Global.ClearGameObjectChild(Ui.ProductTypeList.gameObject);
            HttpGet(new RequestState
            {
                Action = string.Format("QueryMarketType"),
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    marketTypes = o.Deserialize<MarketTypes>();
                    GameObject child = Resources.Load("ListItem2/MarketTypeItem") as GameObject;
                    GameObject rootChild = Resources.Load("ListItem2/MarketRootTypeItem") as GameObject;
                    var all = NGUITools.AddChild(Ui.ProductTypeList.gameObject, rootChild);
                    var alllabel = Global.FindComponent<UILabel>(all, "Label");
                    alllabel.text = "全部分类";
                    UIEventListener.Get(all).onClick = OnClickAllType;

                    // rootLv goes up by at most one per entry. Headers therefore appear correctly
                    // when entries come sorted by ClassId, rising in steps of one. For example,
                    // ClassId [1,1,2,3] adds headers before entries 0, 2 and 3.
                    var rootLv = 0;
                    for (var i = 0; i < marketTypes.Type.Count; i++)
                    {
                        if (marketTypes.ClassId[i] > rootLv)
                        {
                            rootLv++;
                            var root = NGUITools.AddChild(Ui.ProductTypeList.gameObject, rootChild);
                            var rootlabel = Global.FindComponent<UILabel>(root, "Label");
                            switch (rootLv)
                            {
                                    case 1:
                                    rootlabel.text = "改装类";
                                    break;
                                    case 2:
                                    rootlabel.text = "美容类";
                                    break;
                                    case 3:
                                    rootlabel.text = "维修类";
                                    break;
                            }

                        }
                        var t = NGUITools.AddChild(Ui.ProductTypeList.gameObject, child);
                        var label = Global.FindComponent<UILabel>(t, "Label");
                        label.text = marketTypes.Type[i];
                        t.name = marketTypes.TypeId[i];
                        UIEventListener.Get(t).onClick = OnSelectProductType;
                    }
                    Ui.ProductTypeList.Reposition();
                    Ui.ProductTypeScrollView.ResetPosition();
                },
                OnErr = o => { Global.PluginMakeToast("网络错误"); }
            }, false);
            yield break;
        }

        /// <summary>
        /// Picking "all" sends the "null" type id, closes the menu through its toggle and reloads
        /// the list.
        /// </summary>
        private void OnClickAllType(GameObject go)
        {
            CurProductTypeId = "null";
            Ui.ProductTypePanelBtnShowPanel.value = false;
            WindowHelper.StartCoroutine(GetListItem(CurProductTypeId));
        }

        /// <summary>
        /// The picked type becomes both the list filter and the TypeId for items submitted from the
        /// form.
        /// </summary>
        private void OnSelectProductType(GameObject go)
        {
            Ui.ProductTypePanelBtnShowPanel.value = false;
            CurProductTypeId = go.name;
            NewProductSelectedId = go.name;
            WindowHelper.StartCoroutine(GetListItem(CurProductTypeId));
        }

        /// <summary>
        /// Clears the list and requests the items of one type for the current tab; the result
        /// replaces marketItems and is drawn as public rows.
        /// </summary>
        private IEnumerator GetListItem(string typeId)
        {
            Global.ClearGameObjectChild(Ui.ProductList.gameObject);
            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = string.Format("QueryMarketItemByTypeIdV2/{0}/{1}", typeId, ViewTabSale),
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    marketItems = o.Deserialize<MarketItemsV2>();
                    ShowItems(marketItems, false);
                },
                OnErr = o => Global.PluginMakeToast("网络错误")
            },true);
            yield break;
        }

        /// <summary>
        /// Redraws the product list from t. Each row is half the panel width, rounded up (a 721
        /// wide panel gives 361), and is named by the item id. Its picture is the first name in the
        /// '|' separated ImgJson. isMyItem decides whether a tap opens the editor or the read-only
        /// detail view.
        /// </summary>
        private void ShowItems(MarketItemsV2 t,bool isMyItem)
        {
            Global.ClearGameObjectChild(Ui.ProductList.gameObject);
            var child = Resources.Load<GameObject>("ListItem2/MarketListItem");
            var w = Mathf.CeilToInt(Ui.ProductList.GetComponentInParent<UIPanel>().width / 2f);
            foreach (var i in t.Items)
            {
                var marketListItem = NGUITools.AddChild(Ui.ProductList.gameObject, child);
                var marketListItemWidget = marketListItem.GetComponent<UIWidget>();
                marketListItemWidget.width = w;
                var lbshop = Global.FindComponent<UILabel>(marketListItem, "LbShop");
                lbshop.text = i.PartnerId;
                var lbproduct = Global.FindComponent<UILabel>(marketListItem, "LbProduct");
                lbproduct.text = string.Format("{0} {1} {2} {3} {4} {5}", i.P0,i.P1,i.P2,i.P3,i.P4,i.P5);
                var lbprice = Global.FindComponent<UILabel>(marketListItem, "LbPrice");
                lbprice.text = string.Format("￥{0}", i.Price);
                var lbmemo = Global.FindComponent<UILabel>(marketListItem, "Lbmemo");
                lbmemo.text = i.About;
                // Module 1 to 3 pick the row's type icon; any other value keeps the prefab's
                // sprite.
                switch (i.Module)
                {
                        case 1:
                            Global.FindComponent<UISprite>(marketListItem,"MarketTypeImg").spriteName = "Order_list_改装";
                            break;
                        case 2:
                            Global.FindComponent<UISprite>(marketListItem,"MarketTypeImg").spriteName = "Order_list_美容";
                            break;
                        case 3:
                            Global.FindComponent<UISprite>(marketListItem,"MarketTypeImg").spriteName = "Order_list_维修";
                            break;
                }
                marketListItem.name = i.Id.ToString();
                var loadwebimg = Global.FindComponent<UITexture>(marketListItem, "Img").gameObject
                    .AddComponent<LoadWebImg>();
                var img = i.ImgJson.Split('|')[0];
                loadwebimg.Url = string.Format("{0}{1}/6/300/300", Global.ImgUrl, img);
                if (isMyItem)
                {
                    UIEventListener.Get(marketListItem).onClick = OnClickViewMyMarketItem;
                }
                else
                {
                    UIEventListener.Get(marketListItem).onClick = OnClickViewMarketItem;
                }
            }
            Ui.ProductList.Reposition();
            Ui.ProductScrollView.ResetPosition();
        }

        private void OnClickViewMyMarketItem(GameObject go)
        {
            StartCoroutine(ViewMyMarketItem(go));
        }

        /// <summary>
        /// Opens the editor for one of the user's items. It fills the price, about and contact
        /// inputs, restores the category cascade level by level, rebuilds the image strip with
        /// delete buttons, and points the accept button at OnEditProduct. An id not found in
        /// mymarketItems only logs.
        /// </summary>
        private IEnumerator ViewMyMarketItem(GameObject go)
        {
            var item = FindMy(int.Parse(go.name));
            if (item == null)
            {
                Debug.LogFormat("no find item {0} ", go.name);
                yield break;
            }
            Ui.BtnDel.SetActive(true);
            EditProductId = int.Parse(go.name);
            Ui.AddProductDetailPanel.SetActive(true);
            Ui.NewProductInfos[0].value = item.Price;
            Ui.NewProductInfos[1].value = item.About;
            Ui.NewProductInfos[2].value = item.ContactNumber;
            Global.ClearGameObjectChild(Ui.NewProductImgList.gameObject);
            // Waits a frame so the cleared image children are gone before the strip is refilled.
            yield return new WaitForEndOfFrame();
            Ui.ProductTypePop[0].Clear();
            Ui.ProductTypePop[0].AddItem("改装类", "1");
            Ui.ProductTypePop[0].AddItem("美容类", "2");
            Ui.ProductTypePop[0].AddItem("维修类", "3");
            switch (item.Module)
            {
                    case 1:
                    Ui.NewProductType[0].text = "改装类";
                    break;
                    case 2:
                    Ui.NewProductType[0].text = "美容类";
                    break;
                    case 3:
                    Ui.NewProductType[0].text = "维修类";
                    break;
            }
            Ui.ProductTypePop[0].value = Ui.NewProductType[0].text;
            // Slot 0 holds the Module number and slots 1 to 6 hold P0 to P5, matching the layout
            // QueryMarketDictionary reads.
            ProductTypeSelected[0] = item.Module.ToString();
            ProductTypeSelected[1] = item.P0;
            ProductTypeSelected[2] = item.P1;
            ProductTypeSelected[3] = item.P2;
            ProductTypeSelected[4] = item.P3;
            ProductTypeSelected[5] = item.P4;
            ProductTypeSelected[6] = item.P5;

            Ui.NewProductType[1].text = item.P0;
            Ui.NewProductType[2].text = item.P1;
            Ui.NewProductType[3].text = item.P2;
            Ui.NewProductType[4].text = item.P3;
            Ui.NewProductType[5].text = item.P4;
            Ui.NewProductType[6].text = item.P5;
            // Replays the cascade for each filled slot. Slot 0 returns at once. Slot i queries
            // with slots 0 to i-1 and reselects slot i's value. The 0.3 second pause spaces the
            // requests, because the coroutine does not wait for their responses.
            for (var i = 0; i < 10; i++)
            {
                if (!string.IsNullOrEmpty(ProductTypeSelected[i]))
                {
                    yield return StartCoroutine(QueryMarketDictionary(i, ProductTypeSelected[i]));
                    yield return new WaitForSeconds(0.3f);
                }
            }

            // The existing image names count as already uploaded, so the edit can be submitted
            // without new photos.
            NewProdcutImgs.Clear();
            NewProdcutImgs.AddRange(item.ImgJson.Split('|'));
            var shotChild = Resources.Load<GameObject>("ListItem2/MarketShotItem");
            foreach (var img in item.ImgJson.Split('|'))
            {
                var shotItem = NGUITools.AddChild(Ui.NewProductImgList.gameObject, shotChild);
                shotItem.name = img;
                var texture = shotItem.GetComponent<UITexture>();
                var loadcom = NGUITools.AddMissingComponent<LoadWebImg>(texture.gameObject);
                loadcom.Url = string.Format("{0}{1}/6/1024/768", Global.ImgUrl, img);
                var btn = Global.FindGameObject(shotItem, "BtnDel");
                UIEventListener.Get(btn).onClick = OnClickEditRemoveImg;
                // The delete button is renamed to the image name so OnClickEditRemoveImg can drop
                // that name from NewProdcutImgs.
                btn.name = img;
            }
            AddProductBtnadd = NGUITools.AddChild(Ui.NewProductImgList.gameObject,
                Resources.Load<GameObject>("ListItem2/MarketAddProductBtnAdd"));
            UIEventListener.Get(AddProductBtnadd).onClick = OnProductAddImg;
            yield return new WaitForEndOfFrame();
            Ui.NewProductImgList.Reposition();
            Ui.NewProductScrollView.ResetPosition();
            StartCoroutine(ResetNewProdcutImgDotList());
            // This replaces the accept handler set by OnPublish; OnPublish sets it back to
            // OnAddNewProduct.
            UIEventListener.Get(Ui.BtnAddNewProduct).onClick = OnEditProduct;
        }

        /// <summary>
        /// Removes an existing image from the item being edited. It drops the first matching name
        /// from NewProdcutImgs and destroys the button's parent tile.
        /// </summary>
        private void OnClickEditRemoveImg(GameObject go)
        {
            if (NewProdcutImgs.Contains(go.name))
            {
                NewProdcutImgs.Remove(go.name);
            }
            Destroy(go.transform.parent.gameObject);
            Ui.NewProductImgList.Reposition();
            Ui.NewProductScrollView.ResetPosition();
        }

        /// <summary>
        /// Checks and submits the edited item. Field 0 must parse as a float. A type must have been
        /// picked from the side menu, and at least one image name must remain. Convert.ToInt32
        /// rounds the price to the nearest whole number, so 12.6 becomes 13, and it throws on
        /// values beyond int range. Popups still showing the placeholder are sent as empty strings.
        /// </summary>
        private void OnEditProduct(GameObject go)
        {
            if (Ui.NewProductInfos[0].value.Trim().Length == 0)
            {
                Global.PluginMakeToast("产品名字不能为空");
                return;
            }
            var price = 0f;
            if (!float.TryParse(Ui.NewProductInfos[0].value.Trim(), out price))
            {
                Global.PluginMakeToast("价格不能为空");
                return;
            }
            if (NewProductSelectedId.Length == 0)
            {
                Global.PluginMakeToast("类别不能为空");
                return;
            }
            if (NewProdcutImgs.Count == 0)
            {
                Global.PluginMakeToast("必须上传图片");
                return;
            }
            var msg = new Models.EditMarketItemReqV2
            {
                About = Ui.NewProductInfos[1].value.Trim(),
                Module = int.Parse(Ui.ProductTypePop[0].data.ToString()),
                P0 = Ui.ProductTypePop[1].value=="请选择"?string.Empty:Ui.ProductTypePop[1].value,
                P1 = Ui.ProductTypePop[2].value == "请选择" ? string.Empty : Ui.ProductTypePop[2].value,
                P2 = Ui.ProductTypePop[3].value == "请选择" ? string.Empty : Ui.ProductTypePop[3].value,
                P3 = Ui.ProductTypePop[4].value == "请选择" ? string.Empty : Ui.ProductTypePop[4].value,
                P4 = Ui.ProductTypePop[5].value == "请选择" ? string.Empty : Ui.ProductTypePop[5].value,
                P5 = Ui.ProductTypePop[6].value == "请选择" ? string.Empty : Ui.ProductTypePop[6].value,
                ImgJson = string.Join("|", NewProdcutImgs.ToArray()),
                ContactNumber = Ui.NewProductInfos[2].value.Trim(),
                Price = Convert.ToInt32(price),
                Id = EditProductId,
                TypeId = NewProductSelectedId,
            };
            HttpNetClient.Instance.HttpPost(new RequestState
            {
                PostData = JsonWriter.Serialize(msg),
                Action = string.Format("EditMarketItemV2"),
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    Global.PluginMakeToast("提交成功");
                    // After a successful save the cached copy is refreshed by id and the editor
                    // closes.
                    UpdateMarketItem(EditProductId);
                    Ui.AddProductDetailPanel.SetActive(false);
                },
                OnErr = o => Global.PluginMakeToast(o.ResponseData)
            });
        }

        /// <summary>
        /// Fetches one item by id and replaces every entry with that id in both cached lists. An
        /// empty result leaves them unchanged. Only the caches change; the rows on screen keep
        /// their labels until ShowItems runs again.
        /// </summary>
        private void UpdateMarketItem(int id)
        {
            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = string.Format("QueryMarketItemV2/{0}",id),
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    MarketItemsV2 update = o.Deserialize<MarketItemsV2>();
                    if (update.Items.Count == 0)
                    {
                        return;
                    }
                    MarketItemV2 m = update.Items[0];
                    for (var i = 0; i < marketItems.Items.Count; i++)
                    {
                        MarketItemV2 m1 = marketItems.Items[i];
                        if (m1.Id == m.Id)
                        {
                            marketItems.Items[i] = m;
                        }
                    }
                    for (var i = 0; i < mymarketItems.Items.Count; i++)
                    {
                        MarketItemV2 m1 = mymarketItems.Items[i];
                        if (m1.Id == m.Id)
                        {
                            mymarketItems.Items[i] = m;
                        }
                    }
                },
                OnErr = o => Global.PluginMakeToast("网络错误")
            },true);
        }

        /// <summary>
        /// Opens the read-only detail view for a public row, found by id in marketItems. The
        /// contact number is stored in UiData on the phone label and the contact button, where
        /// OnViewPhone reads it. Images appear without delete buttons, and tapping one enlarges it.
        /// </summary>
        private void OnClickViewMarketItem(GameObject go)
        {
            var item = Find(int.Parse(go.name));
            if (item == null)
            {
                Debug.LogFormat("no find item {0} ", go.name);
                return;
            }
            Ui.ViewProductDetail.SetActive(true);
            Ui.ViewLbPhone.text = item.ContactNumber;
            var u = Ui.ViewLbPhone.gameObject.AddMissingComponent<UiData>();
            u.StringData = item.ContactNumber;
            Ui.ViewLbPrice.text = string.Format("￥ {0}", item.Price);
            Ui.ViewLbProductName.text = string.Format("{0} {1} {2} {3} {4} {5}",item.P0,item.P1,item.P2,item.P3,item.P4,item.P5);
            Ui.ViewLbShopName.text = item.PartnerName;
            Ui.ViewLbNote.text = item.About;
            var ucontact = Ui.ViewProductDetailBtnContact.AddMissingComponent<UiData>();
            ucontact.StringData = item.ContactNumber;
            Global.ClearGameObjectChild(Ui.ViewProductDetailList.gameObject);
            var child = Resources.Load<GameObject>("ListItem2/MarketShotItem");
            foreach (var s in item.ImgJson.Split('|'))
            {
                var shotItem = NGUITools.AddChild(Ui.ViewProductDetailList.gameObject, child);
                shotItem.name = s;
                Global.FindGameObject(shotItem, "BtnDel").SetActive(false);
                var texture = shotItem.GetComponent<UITexture>();
                var loadcom = NGUITools.AddMissingComponent<LoadWebImg>(texture.gameObject);
                loadcom.Url = string.Format("{0}{1}/6/1024/768", Global.ImgUrl, s);
                UIEventListener.Get(shotItem).onClick = OnClickImgShotItem;
            }
            Ui.ViewProductDetailList.Reposition();
            Ui.ViewProductDetailScrollView.ResetPosition();
            StartCoroutine(ResetViewProdcutImgDotList());
        }

        /// <summary>
        /// Starting width and height, in pixels, of an enlarged image before it grows to the panel
        /// size.
        /// </summary>
        private int ImgWidth = 500;

        /// <summary>
        /// Shows the full image over PanelImg. It starts at the tapped thumbnail's position at
        /// ImgWidth square, then over one second moves to the world origin and grows to the panel's
        /// size. The 4000 by 4000 collider catches a tap almost anywhere, and a tap destroys the
        /// image.
        /// </summary>
        private void OnClickImgShotItem(GameObject go)
        {
            var newimg = NGUITools.AddChild<UITexture>(Ui.PanelImg);
            var load = newimg.gameObject.AddComponent<LoadWebImg>();
            var panel = Ui.PanelImg.GetComponent<UIPanel>();
            load.Url = string.Format("{0}{1}/6", Global.ImgUrl, go.name);
            UIEventListener.Get(newimg.gameObject).onClick = o => { Destroy(newimg.gameObject); };
            newimg.width = ImgWidth;
            newimg.height = ImgWidth;
            var b = newimg.gameObject.AddComponent<BoxCollider>();
            b.size = new Vector3(4000, 4000);
            newimg.transform.position = go.transform.position;
            newimg.transform.localScale = Vector3.one;
            newimg.transform.DOMove(new Vector3(0, 0, 0), 1f);
            DOTween.To(()=> newimg.width,value=> newimg.width = value,Mathf.CeilToInt(panel.width),1f);
            DOTween.To(()=> newimg.height,value=> newimg.height = value,Mathf.CeilToInt(panel.height),1f);
         }

        /// <summary>
        /// Linear search of the public list by id; returns null when none matches.
        /// </summary>
        private MarketItemV2 Find(int id)
        {
            foreach (var t in marketItems.Items)
            {
                if (t.Id == id)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search over the user's own items, used by the editor path.
        /// </summary>
        private MarketItemV2 FindMy(int id)
        {
            foreach (var t in mymarketItems.Items)
            {
                if (t.Id == id)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Opens an empty form for a new item. Button b0 marks it "buy" and b1 marks it "sale" in
        /// UiData on the accept button, and OnAddNewProduct reads that into IsSale. The contact
        /// field is prefilled from the saved name, delete is hidden and the image list starts
        /// empty.
        /// </summary>
        public void OnPublish(GameObject go)
        {
            switch (go.name)
            {
                    case "b0":
                    Ui.AddProductDetailtype.spriteName = "商品求购";
                    Ui.AddProductDetailBtnAcceptLabel.text = "商品求购";
                    Ui.BtnAddNewProduct.gameObject.AddMissingComponent<UiData>().StringData = "buy";
                    break;
                    case "b1":
                    Ui.AddProductDetailtype.spriteName = "商品发布";
                    Ui.AddProductDetailBtnAcceptLabel.text = "商品发布";
                    Ui.BtnAddNewProduct.gameObject.AddMissingComponent<UiData>().StringData = "sale";
                    break;
            }
            Ui.BtnDel.SetActive(false);
            Ui.AddProductDetailPanel.SetActive(true);
            Ui.NewProductInfos[2].value = LocalSaveData.Instance.Name;
            Global.ClearGameObjectChild(Ui.NewProductImgList.gameObject);
            AddProductBtnadd = NGUITools.AddChild(Ui.NewProductImgList.gameObject,Resources.Load<GameObject>("ListItem2/MarketAddProductBtnAdd"));
            UIEventListener.Get(AddProductBtnadd).onClick = OnProductAddImg;
            Ui.NewProductImgList.Reposition();
            Ui.NewProductScrollView.ResetPosition();
            UIEventListener.Get(Ui.BtnAddNewProduct).onClick = OnAddNewProduct;
            NewProdcutImgs.Clear();
            StartCoroutine(ResetNewProdcutImgDotList());
        }

        /// <summary>
        /// Loads the user's own items into mymarketItems and draws them as editable rows.
        /// </summary>
        public void OnShowMyProduct(GameObject go)
        {
            Ui.ProductListPanel.SetActive(true);
            Global.ClearGameObjectChild(Ui.ProductList.gameObject);
            HttpNetClient.Instance.HttpGet(new RequestState
            {
                Action = string.Format("QueryMarketMyItemsV2"),
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    mymarketItems = o.Deserialize<MarketItemsV2>();
                    ShowItems(mymarketItems, true);
                },
                OnErr = o => Global.PluginMakeToast("网络错误")
            },true);
        }

        #region New Product

        public void OnBtnReturn(GameObject go)
        {
            Close();
            Window<ProductListWnd>.Instance.Open();
        }

        /// <summary>
        /// Registers the photo callback on MainScript before opening the picker, which gets a fresh
        /// Guid string.
        /// </summary>
        public void OnProductAddImg(GameObject go)
        {
            MainScript.Instance.PhotoEvent = OnNewProductPhotoEvent;
            Window<SelectImgWnd>.Instance.Open(Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Receives a picked photo. A local thumbnail is added right away, with the add tile moved
        /// back to the end. The strip centers on the new photo and the callback is cleared so later
        /// photos do not come here. The file name goes into NewProdcutImgs only when its upload
        /// succeeds, so a failed upload leaves a thumbnail that is not submitted.
        /// </summary>
        private void OnNewProductPhotoEvent(string filepath)
        {
            if (AddProductBtnadd != null)
            {
                Destroy(AddProductBtnadd);
            }
            var name = Path.GetFileName(filepath);
            var shotItem = NGUITools.AddChild(Ui.NewProductImgList.gameObject,
                Resources.Load<GameObject>("ListItem2/MarketShotItem"));
            shotItem.name = name;
            // LoadImage replaces the texture's size and contents with the decoded file, so the 600
            // by 600 size is only initial.
            var t = new Texture2D(600, 600, TextureFormat.ARGB32, false);
            t.LoadImage(File.ReadAllBytes(filepath));
            var texture = shotItem.GetComponent<UITexture>();
            texture.mainTexture = t;
            var btnDel = Global.FindGameObject(shotItem, "BtnDel");
            UIEventListener.Get(btnDel).onClick = OnRemoveNewProductPhoto;
            btnDel.name = name;
            AddProductBtnadd = NGUITools.AddChild(Ui.NewProductImgList.gameObject,
                Resources.Load<GameObject>("ListItem2/MarketAddProductBtnAdd"));
            UIEventListener.Get(AddProductBtnadd).onClick = OnProductAddImg;
            Ui.NewProductImgList.Reposition();
            Ui.NewProductScrollView.ResetPosition();
            Ui.NewProductImgList.GetComponent<UICenterOnChild>().CenterOn(shotItem.transform);
            StartCoroutine(ResetNewProdcutImgDotList());
            MainScript.Instance.PhotoEvent = null;

            HttpNetClient.Instance.HttpPostFile(new RequestState
            {
                Action = string.Format("AddMarketImg/{0}", name),
                PostFile = filepath,
                Controller = "MobileApiV2",
                OnFinish = r =>
                {
                    Debug.Log("add img ok");
                    NewProdcutImgs.Add(name);
                },
                OnErr =
                    (r) => { Debug.Log("add img err"); }
            });
        }

        /// <summary>
        /// Removes a new photo from the form. DestroyImmediate drops the tile at once, so the
        /// reposition and the dot rebuild no longer see it.
        /// </summary>
        private void OnRemoveNewProductPhoto(GameObject go)
        {
            if (NewProdcutImgs.Contains(go.name))
            {
                NewProdcutImgs.Remove(go.name);
            }
            var shotItem = go.transform.parent;
            DestroyImmediate(shotItem.gameObject);
            Ui.NewProductImgList.Reposition();
            Ui.NewProductScrollView.ResetPosition();
            StartCoroutine(ResetNewProdcutImgDotList());
        }

        /// <summary>
        /// Checks and submits a new item. Levels 0 and 1 must be chosen, the price must parse as a
        /// float above zero, and at least one image upload must have succeeded. The price is
        /// rounded by Convert.ToInt32, so 9.5 becomes 10. IsSale comes from the tag that OnPublish
        /// stored on go.
        /// </summary>
        public void OnAddNewProduct(GameObject go)
        {
            if (Ui.NewProductType[0].text == "请选择" || Ui.NewProductType[1].text == "请选择")
            {
                Global.PluginMakeToast("至少选择两个类别");
                return;
            }
            if (Ui.NewProductInfos[0].value.Trim().Length == 0)
            {
                Global.PluginMakeToast("价格不能为空");
                return;
            }
            var price = 0f;
            if (!float.TryParse(Ui.NewProductInfos[0].value.Trim(), out price))
            {
                Global.PluginMakeToast("价格不能为空");
                return;
            }
            if (price <= 0f)
            {
                Global.PluginMakeToast("必须填写价格");
                return;
            }
            if (NewProdcutImgs.Count == 0)
            {
                Global.PluginMakeToast("必须上传图片");
                return;
            }
            var msg = new Models.AddMarketItemReqV2
            {
                About = Ui.NewProductInfos[1].value.Trim(),
                Module = int.Parse(Ui.ProductTypePop[0].data.ToString()),
                P0 = Ui.ProductTypePop[1].value=="请选择"?string.Empty:Ui.ProductTypePop[1].value,
                P1 = Ui.ProductTypePop[2].value == "请选择" ? string.Empty : Ui.ProductTypePop[2].value,
                P2 = Ui.ProductTypePop[3].value == "请选择" ? string.Empty : Ui.ProductTypePop[3].value,
                P3 = Ui.ProductTypePop[4].value == "请选择" ? string.Empty : Ui.ProductTypePop[4].value,
                P4 = Ui.ProductTypePop[5].value == "请选择" ? string.Empty : Ui.ProductTypePop[5].value,
                P5 = Ui.ProductTypePop[6].value == "请选择" ? string.Empty : Ui.ProductTypePop[6].value,
                ImgJson = string.Join("|", NewProdcutImgs.ToArray()),
                ContactNumber = Ui.NewProductInfos[2].value.Trim(),
                Price = Convert.ToInt32(price),
                TypeId = NewProductSelectedId,
                IsSale = go.GetComponent<UiData>().StringData.Equals("sale")
            };

            HttpNetClient.Instance.HttpPost(new RequestState
            {
                PostData = JsonWriter.Serialize(msg),
                Action = string.Format("AddMarketItemV2"),
                Controller = "MobileApiV2",
                OnFinish = o =>
                {
                    Global.PluginMakeToast("提交成功");
                    Ui.AddProductDetailPanel.SetActive(false);
                },
                OnErr = o => Global.PluginMakeToast(o.ResponseData)
            });
        }

        public void OnCancelProduct(GameObject go)
        {
            Ui.AddProductDetailPanel.SetActive(false);
        }

        #endregion

        #region view product

        public void OnViewProductClose(GameObject go)
        {
            Ui.ViewProductDetail.SetActive(false);
        }

        /// <summary>
        /// Reads the number stored on the tapped control and opens it with the telprompt scheme.
        /// </summary>
        public void OnViewPhone(GameObject go)
        {
            var phone = go.GetComponent<UiData>().StringData;
            Global.PluginOpenUrl("telprompt:" + phone);
        }

        /// <summary>
        /// Asks for confirmation, then deletes the item in the editor by EditProductId. On success
        /// it closes the editor and reloads the user's own list.
        /// </summary>
        public void OnDelProduct(GameObject go)
        {
            Global.PluginConfirm("提示", "确定删除?", () =>
            {
                HttpNetClient.Instance.HttpPost(new RequestState
                {
                    Action = string.Format("DelMarketItemV2/{0}", EditProductId),
                    Controller = "MobileApiV2",
                    OnFinish = o =>
                    {
                        Global.PluginMakeToast("删除成功");
                        Ui.AddProductDetailPanel.SetActive(false);
                        Global.ClearGameObjectChild(Ui.ProductList.gameObject);
                        HttpNetClient.Instance.HttpGet(new RequestState
                        {
                            Action = string.Format("QueryMarketMyItemsV2"),
                            Controller = "MobileApiV2",
                            OnFinish = o1 =>
                            {
                                mymarketItems = o1.Deserialize<MarketItemsV2>();
                                ShowItems(mymarketItems, true);
                            },
                            OnErr = o1 => Global.PluginMakeToast("网络错误")
                        },true);
                    },
                    OnErr = o => Global.PluginMakeToast(o.ResponseData)
                });
            });
        }

        #endregion


        #region tab

        /// <summary>
        /// Switches to the sale tab. Nothing happens if it is already active. Otherwise the tab
        /// colors swap and the current category reloads; OnTabBuy mirrors this.
        /// </summary>
        public void OnTabSell(GameObject go)
        {
            if (ViewTabSale)
                return;
            Ui.ProductTypePanelsell.color = new Color(0.8984375f, 0.41015625f, 0.09765625f);
            Ui.ProductTypePanelsell.effectColor = new Color(0.8984375f, 0.41015625f, 0.09765625f);
            Ui.ProductTypePanelbuy.color = new Color(0.5703125f, 0.56640625f, 0.56640625f, 0.87890625f);
            Ui.ProductTypePanelbuy.effectColor = new Color(0.5703125f, 0.56640625f, 0.56640625f, 0.87890625f);
            ViewTabSale = true;
            WindowHelper.StartCoroutine(GetListItem(CurProductTypeId));
        }

        public void OnTabBuy(GameObject go)
        {
            if (!ViewTabSale)
                return;
           
            Ui.ProductTypePanelbuy.color = new Color(0.8984375f, 0.41015625f, 0.09765625f);
            Ui.ProductTypePanelbuy.effectColor = new Color(0.8984375f, 0.41015625f, 0.09765625f);
            Ui.ProductTypePanelsell.color = new Color(0.5703125f, 0.56640625f, 0.56640625f, 0.87890625f);
            Ui.ProductTypePanelsell.effectColor = new Color(0.5703125f, 0.56640625f, 0.56640625f, 0.87890625f);
            ViewTabSale = false;
            WindowHelper.StartCoroutine(GetListItem(CurProductTypeId));
        }
        #endregion
        /// <summary>
        /// True on the sale tab and false on the buy tab; it is sent as the last path segment of
        /// the list and search queries.
        /// </summary>
        private bool ViewTabSale = true ;

        /// <summary>
        /// UI bindings, resolved from each field's NGuiPathAttrib path. Entries with an
        /// EventElementOnClick name are wired to the window method of that name.
        /// </summary>
        private class UiClass : AUiClass
        {
            [NGuiPathAttrib("AddProductDetail/Bg/Head/type")]
            public UISprite AddProductDetailtype;
            [NGuiPathAttrib("AddProductDetail/Bg/bottom/BtnAccept/Label")]
            public UILabel AddProductDetailBtnAcceptLabel;

            [NGuiPathAttrib("ProductTypePanel/sell",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnTabSell")]
            public UILabel ProductTypePanelsell;
            [NGuiPathAttrib("ProductTypePanel/buy",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnTabBuy")]
            public UILabel ProductTypePanelbuy;
            [NGuiPathAttrib("PanelImg")]
            public GameObject PanelImg;
            [NGuiPathAttrib("AddProductDetail/Bg/PanelDot/list")]
            public UIGrid AddProductDotGrid;
            [NGuiPathAttrib("AddProductDetail/Bg/PanelDot/list/d")]
            public GameObject AddProductDefaultGridDot;
            [NGuiPathAttrib("ViewProductDetail/Bg/PanelDot/list")]
            public UIGrid ViewProdctDotGrid;
            [NGuiPathAttrib("ViewProductDetail/Bg/PanelDot/list/d")]
            public GameObject ViewProductDefaultGridDot;
            
            [NGuiPathAttrib("ProductTypePanel/BtnShowPanel")]
            public UIToggle ProductTypePanelBtnShowPanel;

            [NGuiPathAttrib("List")]
            public GameObject ProductListPanel;
            [NGuiPathAttrib("AddProductDetail")]
            public GameObject AddProductDetailPanel;


            [NGuiPathAttrib("List/Panel")]
            public UIScrollView ProductScrollView;

            [NGuiPathAttrib("List/Panel/Table")]
            public UITable ProductList;

            [NGuiPathAttrib("OpSelect/b0",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnPublish")]
            public GameObject BtnPublishBuy;
            [NGuiPathAttrib("OpSelect/b1",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnPublish")]
            public GameObject BtnPublish;
            [NGuiPathAttrib("OpSelect/b2",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnShowMyProduct")]
            public GameObject BtnMyProduct;

            [NGuiPathAttrib("Bg/Search")]
            public UIInput InputSearch;

            [NGuiPathAttrib("Bg/BtnReturn",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnBtnReturn")]
            public GameObject BtnReturn;

            [NGuiPathAttrib("ProductTypePanel/Menu/Panel")]
            public UIScrollView ProductTypeScrollView;
            [NGuiPathAttrib("ProductTypePanel/Menu/Panel/List")]
            public UIGrid ProductTypeList;

            /// <summary>
            /// The editor's inputs; this code uses index 0 for price, 1 for the about text and 2
            /// for the contact number.
            /// </summary>
            [NGuiPathAttrib("AddProductDetail/Bg/i{0}", MutiFormatStart = 1, MutiFormatEnd = 3)]
            public UIInput[] NewProductInfos;

            [NGuiPathAttrib("AddProductDetail/Bg/Panel")]
            public UIScrollView NewProductScrollView;
            
            [NGuiPathAttrib("AddProductDetail/Bg/Panel/list")]
            public UIGrid NewProductImgList;

            [NGuiPathAttrib("AddProductDetail/Bg/bottom/BtnAccept",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnAddNewProduct")]
            public GameObject BtnAddNewProduct;

            /// <summary>
            /// The seven category popups, P0 to P6; index i is cascade level i.
            /// </summary>
            [NGuiPathAttrib("AddProductDetail/Bg/P{0}", MutiFormatStart = 0, MutiFormatEnd = 6)]
            public UIPopupList[] ProductTypePop;

            /// <summary>
            /// The label under each popup; OnAddNewProduct reads the labels of levels 0 and 1 to
            /// check that a category was chosen.
            /// </summary>
            [NGuiPathAttrib("AddProductDetail/Bg/P{0}/l", MutiFormatStart = 0, MutiFormatEnd = 6)]
            public UILabel[] NewProductType;

            [NGuiPathAttrib("ViewProductDetail")]
            public GameObject ViewProductDetail;

            [NGuiPathAttrib("ViewProductDetail/Bg/LbShopName")]
            public UILabel ViewLbShopName;
            [NGuiPathAttrib("ViewProductDetail/Bg/LbProductName")]
            public UILabel ViewLbProductName;
            [NGuiPathAttrib("ViewProductDetail/Bg/LbPrice")]
            public UILabel ViewLbPrice;
            [NGuiPathAttrib("ViewProductDetail/Bg/LbPhone")]
            public UILabel ViewLbPhone;
            [NGuiPathAttrib("ViewProductDetail/Bg/LbNote")]
            public UILabel ViewLbNote;


            [NGuiPathAttrib("ViewProductDetail/Bg/Panel/list")]
            public UIGrid ViewProductDetailList;
            [NGuiPathAttrib("ViewProductDetail/Bg/Panel")]
            public UIScrollView ViewProductDetailScrollView;

            [NGuiPathAttrib("ViewProductDetail/Bg/Head/BtnClose",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnViewProductClose")]
            public GameObject ViewProductBtnClose;
            [NGuiPathAttrib("ViewProductDetail/Bg/LbPhone",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnViewPhone")]
            public GameObject ViewBtnProductPhone;

            [NGuiPathAttrib("ViewProductDetail/Bg/Bottom/BtnContact",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnViewPhone")]
            public GameObject ViewProductDetailBtnContact;

            [NGuiPathAttrib("AddProductDetail/Bg/bottom/BtnDel",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnDelProduct")]
            public GameObject BtnDel;
            [NGuiPathAttrib("AddProductDetail/Bg/Head/BtnReturn",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnCancelProduct")]
            public GameObject AddProductReturn;
        }

        /// <summary>
        /// Chosen value per cascade level; QueryMarketDictionary(lv) reads slots 0 to lv-1, and
        /// unused slots stay null.
        /// </summary>
        private string[] ProductTypeSelected = new string[10];
    }
}
