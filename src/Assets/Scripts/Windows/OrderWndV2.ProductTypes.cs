/*
 * Builds and drives the product-selection part of the order window, from picking a car to choosing
 * a product type and capturing marked-up repair screenshots. Picking a car in the list sets CurCar
 * and builds one toggle row per service type. Changing a product toggle routes through
 * SwithProductType to a loader coroutine that fetches data over HttpNetClient and fills a grid
 * under WndObject. ProductSelectGrid and WhiteCarSelectGrid hold the current list panels; each
 * rebuild destroys the old one before adding a new one. In the repair flow, RepairProductUiCount,
 * RepairPhotos and OrderPhotos are reset by ShowRepair and then kept in step as shots are added,
 * uploaded and removed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts;
using Assets.Scripts.Models;
using UniExtensions;
using DG.Tweening;
using System.IO;
using Assets.Scripts.NetWork;
using Command;

namespace Assets.Scripts.Windows
{
	partial class OrderWndV2:Window<OrderWndV2>
	{
         private void OnClickProduct1SubModel()
         {
             // The handler fires for both check and uncheck, and only the newly checked toggle
             // should rebuild the list.
             if (!UIToggle.current.value)
             {
                 return;
             }

             UIScrollView sv = Global.FindComponent<UIScrollView>(this.ProductSelectGrid, "Bg/Panel2");
             UITable ta = Global.FindComponent<UITable>(this.ProductSelectGrid, "Bg/Panel2/grid");
            var obj = Resources.Load<GameObject>("ListItem2/CarLine2");
             Global.ClearGameObjectChild(ta.gameObject);
             // The toggle's object name is the sub-model value to match against each car's
             // SubModel.
             string subModel = UIToggle.current.name;
             for (int i = 0; i < this.Cars.Count; i++)
             {
                 var com = this.Cars[i];
                 if (com.SubModel != subModel)
                 {
                     continue;
                 }
                 GameObject o = NGUITools.AddChild(ta.gameObject, obj);
                    // Series is preferred as the label, falling back to SubModel when Series is
                    // null or empty.
                    string name = string.IsNullOrEmpty(com.Series)?com.SubModel:com.Series;
                   Global.FindComponent<UILabel>(o, "LbName").text = name;
                   // The row is named by car id so OnClickCarIcon can look the car up again with
                   // FindCar(go.name).
                   o.name = com.Id;

                   var imgLoad = Global.FindGameObject(o, "Icon").AddComponent<LoadWebImg>();
                   imgLoad.Url = string.Format("{0}{1}/1", Global.ImgUrl, com.Img);
                   Global.FindGameObject(o, "Lock").SetActive(false);
                   UIEventListener.Get(o).onClick = OnClickCarIcon;
             }
             // Reposition lays out the new rows, and ResetPosition then scrolls the view back to
             // its start.
             ta.Reposition();
             sv.ResetPosition();
         }
         private void QueryProductShowCase(string productId)
         {
             // The photo button is hidden up front, so it stays hidden unless a valid positive
             // count arrives.
             Ui.RightTopBtnShowPhoto.SetActive(false);
             HttpNetClient.Instance.HttpGet(new RequestState()
             {
                 Action = string.Format("QueryProductShowCase/{0}", productId),
                 Controller = "MobileApiV2",
                 OnFinish = delegate(RequestState o)
                 {
                     int showCount = 0;
                     // A response that does not parse as an integer leaves the button hidden.
                     if (int.TryParse(o.ResponseData, out showCount))
                     {
                         if (showCount > 0)
                         {
                             Ui.RightTopBtnShowPhoto.SetActive(true);
                         }
                         else
                         {
                             Ui.RightTopBtnShowPhoto.SetActive(false);
                         }

                     }
                 },
                 OnErr = delegate(RequestState o)
                 {
                     Ui.RightTopBtnShowPhoto.SetActive(false);
                     Global.PluginMakeToast("网络错误");
                 }
             }, true);
         }
        /// <summary>
        /// Waits for the given delay, then requests the cars for the brand and the current
        /// ServiceType. On a network error it restarts itself with a 2 second delay, so it keeps
        /// retrying until a request succeeds.
        /// </summary>
        private IEnumerator GetCarList2(float delay, string brand)
         {
             yield return new WaitForSeconds(delay);
             string action = string.Format("GetCarByBrand/{0}/{1}", brand,this.ServiceType);
             HttpNetClient.Instance.HttpGet(new RequestState
             {
                 Action = action,
                 Controller = "MobileApiV2",
                 OnFinish = delegate(RequestState o)
                    {
                        if(!o.CheckRawResult())
                        {
                            Debug.Log("GetCarList2 err");
                        }
                        // Cars is replaced as a whole, and ShowCarList2 then builds its rows from
                        // it.
                        this.Cars = o.Deserialize<GetCarByBrandResult>().Cars;
                        WindowHelper.StartCoroutine(this.ShowCarList2());
                    },
                    OnErr = delegate(RequestState o)
                    {
                        WindowHelper.StartCoroutine(this.GetCarList2(2f, brand));
                        Global.PluginMakeToast("网络错误");
                    }
             },true);
         }

        /// <summary>
        /// Replaces any existing car list panel with a fresh WhiteLineGrid and fills it with one
        /// row per entry in Cars.
        /// </summary>
        private IEnumerator ShowCarList2()
         {
             if (this.WhiteCarSelectGrid != null)
             {
                 UnityEngine.Object.Destroy(this.WhiteCarSelectGrid);
                 this.WhiteCarSelectGrid = null;
             }
            this.WhiteCarSelectGrid = NGUITools.AddChild(this.WndObject, Resources.Load<GameObject>("ListItem2/WhiteLineGrid"));
             var grid = this.WhiteCarSelectGrid.GetComponentInChildren<UITable>();
             Global.ClearGameObjectChild(grid.gameObject);
             // The coroutine pauses for a frame after clearing the grid, so rows are only added on
             // a later frame.
             yield return new WaitForEndOfFrame();
            var prefab = Resources.Load<GameObject>("ListItem2/CarLine");
             for (int i = 0; i < this.Cars.Count; i++)
             {
                 var com = this.Cars[i];
                 GameObject o = NGUITools.AddChild(grid.gameObject, prefab);
                 Global.FindComponent<UILabel>(o, "LbName").text = com.Model;
                 o.name = com.Id;
                 if (!string.IsNullOrEmpty(com.Img))
                 {
                     var imgLoad = o.GetComponentInChildren<UITexture>().gameObject.AddComponent<LoadWebImg>();
                     // The image path is URI-escaped, so spaces or other reserved characters in
                     // Img give a usable URL.
                     imgLoad.Url = string.Format("{0}{1}/1", Global.ImgUrl, Uri.EscapeUriString(com.Img));
                 }
                 // For a demo user, a car flagged LockDemoUser shows its lock icon and opens the
                 // contract prompt instead of selecting the car.
                 if (LocalSaveData.Instance.IsDemoUser && com.LockDemoUser)
                 {
                     Global.FindGameObject(o, "Lock").SetActive(true);
                     UIEventListener.Get(o).onClick = OnClickShowContract;
                 }
                 else
                 {
                     Global.FindGameObject(o, "Lock").SetActive(false);
                     UIEventListener.Get(o).onClick = OnClickCarIcon;
                 }
             
             }
             // The table is laid out, then the scroll view holding it is reset to the top.
             grid.Reposition();
             var sc = grid.gameObject.GetComponentInParent<UIScrollView>();
             sc.ResetPosition();
         }
         /// <summary>
         /// Makes the clicked car current and rebuilds the tab strip and product toggles for the
         /// active ServiceType. For repair, the toggles come from a server request.
         /// </summary>
         private void OnClickCarIcon(GameObject go)
         {
             // The row's object name holds the car id; clicks on rows with an unknown id are
             // ignored.
             Car car = FindCar(go.name);
             if (car == null)
             {
                 return;
             }
             switch (ServiceType)
             {
                 case 1:

                     break;
                 case 2:
                 case 3:
                     // The comparison uses the previous CurCar, so this runs before CurCar is
                     // reassigned. A new model is loaded only when the asset actually changes,
                     // behind the loading window.
                     if (car.ModelAsset != CurCar.ModelAsset)
                     {
                         LoadingWnd2.Instance.Open();
                         WindowHelper.StartCoroutine(LoadModel(car.ModelAsset, car.ModelVersion));
                     }
                     break;
                 default:
                     break;
             }
             CurCar = car;
             Ui.Grid1.cellWidth = 400;
             Global.ClearGameObjectChild(Ui.TipGrid.gameObject);
            GameObject objTip1 = NGUITools.AddChild(Ui.TipGrid.gameObject, Resources.Load<GameObject>("ListItem2/tab2"));
             Global.FindComponent<UILabel>(objTip1, "Label").text = "车型选择";
             UIEventListener.Get(objTip1).onClick = OnSwitchToSelectCar;

             Global.ClearGameObjectChild(Ui.Grid1.gameObject);
             // Leaving the car list means its panel is destroyed and the field cleared.
             if (this.WhiteCarSelectGrid != null)
             {
                 UnityEngine.Object.Destroy(this.WhiteCarSelectGrid);
                 this.WhiteCarSelectGrid = null;
             }
             this.ResetLinePos();

            var pPrefab1 = Resources.Load<GameObject>("ListItem2/Product1");

             // Each case adds a second tab that returns to the product view and fills Grid1 with
             // toggles built from the Product1 prefab. Each toggle's object name is the product
             // type code that SwithProductType switches on.
             switch (ServiceType)
             {
                 case 1:
                    GameObject objTip2 = NGUITools.AddChild(Ui.TipGrid.gameObject, Resources.Load<GameObject>("ListItem2/tab1"));
                    Global.FindComponent<UILabel>(objTip2, "Label").text = "美容选择";
                    UIEventListener.Get(objTip2).onClick = OnClickTabDefault;

                    // Service type 1 has a single product toggle, type "1", checked at once.
                    GameObject p1i1 = NGUITools.AddChild(Ui.Grid1.gameObject, pPrefab1);
                    var w5 = p1i1.GetComponent<UIWidget>();
                    var t5 = p1i1.GetComponent<UIToggle>();
                    t5.value = true;
                    t5.onChange.Add(new EventDelegate(OnProductToggleChange));
                    Global.FindComponent<UILabel>(p1i1, "L1").text = "透明膜";
                    Global.FindComponent<UILabel>(p1i1, "L2").text = "COLOR CHANGING";
                    p1i1.name = "1";
                     break;
                 case 2:
                     GameObject objTip20 = NGUITools.AddChild(Ui.TipGrid.gameObject, Resources.Load<GameObject>("ListItem2/tab1"));
                     Global.FindComponent<UILabel>(objTip20, "Label").text = "改装选择";
                     UIEventListener.Get(objTip20).onClick = OnClickTabDefault;
                    var toggles = new List<UIToggle>();

                    // One item per line stacks the three modification toggles in a single column.
                    Ui.Grid1.maxPerLine = 1;
                   GameObject p2i1 = NGUITools.AddChild(Ui.Grid1.gameObject, pPrefab1);
                   var w = p2i1.GetComponent<UIWidget>();
                   var t = p2i1.GetComponent<UIToggle>();
                   t.value = true;
                   t.onChange.Add(new EventDelegate(OnProductToggleChange));
                   Global.FindComponent<UILabel>(p2i1, "L1").text = "改色";
                   Global.FindComponent<UILabel>(p2i1, "L2").text = "COLOR CHANGING";
                   p2i1.name = "2";
                   toggles.Add(t);

                   GameObject p2i2 = NGUITools.AddChild(Ui.Grid1.gameObject, pPrefab1);
                   var w2 = p2i2.GetComponent<UIWidget>();
                   // Unchecked toggles start at half alpha, matching what OnProductToggleChange
                   // sets when a toggle turns off.
                   w2.alpha = 0.5f;
                   var t2 = p2i2.GetComponent<UIToggle>();
                   t2.onChange.Add(new EventDelegate(OnProductToggleChange));
                   Global.FindComponent<UILabel>(p2i2, "L1").text = "轮毂";
                   Global.FindComponent<UILabel>(p2i2, "L2").text = "WHEELS";
                   p2i2.name = "3";
                   toggles.Add(t2);
                   GameObject p2i3 = NGUITools.AddChild(Ui.Grid1.gameObject, pPrefab1);
                   var w3 = p2i3.GetComponent<UIWidget>();
                   w3.alpha = 0.5f;
                   var t3 = p2i3.GetComponent<UIToggle>();
                   t3.onChange.Add(new EventDelegate(OnProductToggleChange));
                   Global.FindComponent<UILabel>(p2i3, "L1").text = "排气";
                   Global.FindComponent<UILabel>(p2i3, "L2").text = "EXHAUST";
                   p2i3.name = "4";
                   toggles.Add(t3);
                   // Toggle i is shown only when bit i+2 of ServiceStatus is set, because << binds
                   // tighter than &. For example, ServiceStatus 12 has bits 2 and 3 set, so the
                   // colour-change and wheel toggles show, exhaust is hidden, and firstToggle ends
                   // at 0.
                   int firstToggle = -1;
                   for (int i = 0; i < 3; i++)
                   {
                       if ((this.CurCar.ServiceStatus & 1 << (i + 2)) > 0)
                       {
                           if (firstToggle == -1)
                           {
                               firstToggle = i;
                           }
                           toggles[i].gameObject.SetActive(true);
                       }
                       else
                       {
                           toggles[i].gameObject.SetActive(false);
                       }
                   }
                   // If no bit is set, every toggle is hidden and none is checked.
                   if (firstToggle != -1)
                   {
                       toggles[firstToggle].value = true;
                   }
                   this.Ui.Grid1.Reposition();
                     break;
                 case 3:

                     GameObject objTip3 = NGUITools.AddChild(Ui.TipGrid.gameObject, Resources.Load<GameObject>("ListItem2/tab1"));
                     Global.FindComponent<UILabel>(objTip3, "Label").text = "修复选择";
                     UIEventListener.Get(objTip3).onClick = OnClickTabDefault;

                     // Repair products are fetched for the current car, so Grid1 is filled later,
                     // when the response arrives.
                     HttpNetClient.Instance.HttpGet(new RequestState()
                     {
                         Action = string.Format("GetCarRepairProductList/{0}", this.CurCar.Id),
                         Controller = "MobileApiV2",
                         OnFinish = delegate(RequestState o)
                         {
                             CarProducts = o.Deserialize<GetCarProductListResult>().Products;
                             Ui.RepairTipImgContainer.DestroyChildren();

                             // With more than one repair product, tips 1 and 5 are shown;
                             // otherwise tip 6 is shown instead.
                             if (CarProducts.Count > 1)
                             {
                                 Ui.RepairTip1.SetActive(true);
                                 Ui.RepairTip5.SetActive(true);
                                 Ui.RepairTip6.SetActive(false);
                             }
                             else
                             {
                                 Ui.RepairTip1.SetActive(false);
                                 Ui.RepairTip5.SetActive(false);
                                 Ui.RepairTip6.SetActive(true);
                             }
                             for (int i = 0; i < CarProducts.Count; i++)
                             {
                                 var p1 = CarProducts[i];
                                 GameObject productObj = NGUITools.AddChild(Ui.Grid1.gameObject, pPrefab1);
                                 Global.FindComponent<UILabel>(productObj, "L1").text = p1.Name;
                                 Global.FindComponent<UILabel>(productObj, "L2").text = p1.EnglishName;
                                 // All repair toggles share the type code "5"; the specific
                                 // product id is kept in UiData.StringData.
                                 productObj.name = "5";
                                 productObj.AddComponent<UiData>().StringData = p1.Id;
                                 productObj.GetComponent<UIToggle>().onChange.Add(new EventDelegate(OnProductToggleChange));
                                 // Each product adds a tip sprite to RepairTipImgContainer, using
                                 // the atlas of the web image fetched for its TipImg.
                                 var spr = NGUITools.AddSprite(Ui.RepairTipImgContainer, WebImgFactory.Instance.Get(Global.ImgUrl + p1.TipImg, null, false, false).Component.atlas, "BK");
                                 spr.width = 100;
                                 spr.height = 50;

                                 // Only the first product keeps its first child and tip sprite
                                 // visible; the rest start with both hidden.
                                 if (i != 0)
                                 {
                                     productObj.transform.GetChild(0).gameObject.SetActive(false);
                                     spr.gameObject.SetActive(false);
                                 }
                               

                             }
                            this.Ui.WheelHubSlider.value = 20f;
                            Ui.RepairTipImgContainer.transform.localPosition = new Vector3(-250, -75);
                            Ui.RepairTipImgContainer.GetComponent<UIWidget>().depth = 300;
                             this.Ui.Grid1.Reposition();

                             // The first product becomes the current product by default; an empty
                             // list leaves CurProductId unchanged.
                             if (CarProducts.Count > 0)
                             {
                                 this.CurProductId = CarProducts[0].Id;
                             }
                         },
                         OnErr = delegate(RequestState o)
                         {
                             Global.PluginMakeToast("网络错误");
                         }
                     }, true);
                   


                     break;
             }
            
             // This layout runs right away for the tabs and for any toggles added synchronously.
             // The repair case repositions Grid1 again inside its callback.
             Ui.TipGrid.Reposition();
             Ui.Grid1.Reposition();
             Ui.Line1.GetComponent<UIScrollView>().ResetPosition();
         }
        private void OnClickTabDefault(GameObject go)
         {
             Ui.OrderInfo.SetActive(false);

         }
         /// <summary>
         /// Sets full alpha on the checked toggle and half alpha on the unchecked one, then
         /// switches product type only when the checked toggle's code differs from CurProductType.
         /// </summary>
         private void OnProductToggleChange()
         {
             if (UIToggle.current.value)
             {
                 UIToggle.current.GetComponent<UIWidget>().alpha = 1f;
             }
             else
             {
                 UIToggle.current.GetComponent<UIWidget>().alpha = 0.5f;
             }
             if (!UIToggle.current.value)
             {
                 return;
             }
             // For a repair toggle, the product id is updated even when the type stays "5". Moving
             // between repair products therefore changes CurProductId without rebuilding the
             // panel.
             if (UIToggle.current.name == "5")
             {
                 this.CurProductId = UIToggle.current.GetComponent<UiData>().StringData;
             }
             if (this.CurProductType == UIToggle.current.name)
             {
                 return;
             }
             this.CurProductType = UIToggle.current.name;
             this.SwithProductType();
         }
        /// <summary>
        /// Clears the current product panel, hides the order info, resets the wheel slider to its
        /// initial value, and starts the loader for CurProductType. Only type "3" shows the wheel
        /// slider.
        /// </summary>
        private void SwithProductType()
         {
             if (this.ProductSelectGrid != null)
             {
                 UnityEngine.Object.Destroy(this.ProductSelectGrid);
             }
             Ui.OrderInfo.SetActive(false);
             this.Ui.WheelHubSlider.gameObject.SetActive(false);
             this.Ui.WheelHubSlider.value = InitWheelHubSliderValue;
             switch (CurProductType)
             {
                 case "1":
                     this.Ui.BtnPlayMovie.SetActive(true);
                     this.WindowHelper.StartCoroutine(this.GetProduct1List(0f));
                     break;
                 case "2":
                     this.Ui.BtnPlayMovie.SetActive(true);
                     this.WindowHelper.StartCoroutine(this.GetCarList2(0f));
                     break;
                 case "3":
                     this.Ui.WheelHubSlider.gameObject.SetActive(true);
                     this.WindowHelper.StartCoroutine(this.GetCarWheelList(0f));
                     break;
                 case "4":
                     this.WindowHelper.StartCoroutine(this.GetCarExhaustList(0f));
                     break;
                 case "5":
                     this.Ui.BtnPlayMovie.SetActive(true);
                     this.WindowHelper.StartCoroutine(this.ShowRepair());
                     break;
             }
                
         }
         /// <summary>
         /// Starts a new repair session. It drops earlier shots and upload records, sets the marker
         /// count to zero, and adds a fresh RepairPanel whose add button starts a screen capture.
         /// </summary>
         private IEnumerator ShowRepair()
         {
             if (this.ProductSelectGrid != null)
             {
                 UnityEngine.Object.Destroy(this.ProductSelectGrid);
                 ProductSelectGrid = null;
             }
             RepairProductUiCount = 0;
             RepairPhotos.Clear();
             OrderPhotos.Clear();
             this.ProductSelectGrid = NGUITools.AddChild(this.WndObject, Resources.Load<GameObject>("ListItem2/RepairPanel"));
             UIEventListener.Get(Global.FindGameObject(ProductSelectGrid, "Bg/BtnAdd")).onClick = OnRepairAdd;
             this.RepairProductUiLbCount = Global.FindComponent<UILabel>(ProductSelectGrid, "Bg/LbCount");

             yield break;
         }
         /// <summary>
         /// Registers OnPhotoEvent as the one-shot receiver, then asks the plugin to pick an image
         /// under a new GUID.
         /// </summary>
         private void OnRepairTakePhoto(GameObject go)
         {
             MainScript.Instance.PhotoEvent = OnPhotoEvent;
             Global.PluginSelectImgSource(Guid.NewGuid().ToString());
         }
         private void OnPhotoEvent(String filePath)
         {
             // A photo that arrives after the window closed is dropped.
             if (this.WndObject == null)
             {
                 return;
             }
             // The shot item is named by the file's name, not by a GUID.
             string fileName = System.IO.Path.GetFileName(filePath);
             var s1Table = Global.FindComponent<UITable>(this.ProductSelectGrid, "Bg/ImgPanel/Table");
             var s1Panel = Global.FindComponent<UIScrollView>(this.ProductSelectGrid, "Bg/ImgPanel");
             var o = NGUITools.AddChild(s1Table.gameObject, Resources.Load<GameObject>("ListItem2/RepairShotItem"));
             o.name = fileName;
             var tex = new Texture2D(300, 200, TextureFormat.ARGB32, false);
                // LoadImage replaces the placeholder size with the dimensions of the decoded file.
                tex.LoadImage(File.ReadAllBytes(filePath));

                UITexture img = o.GetComponent<UITexture>();
             img.width = 300;
             img.height = 200;

             img.mainTexture = tex;
             // The added component is attached so the item carries its runtime texture.
             o.AddComponent<UiTextureDestory>();

             UIEventListener.Get(o.FindChild("BtnClose")).onClick = OnClickRemoveShot;

             s1Table.Reposition();
             s1Panel.ResetPosition();
             // Clearing the callback stops later photo results from reaching this window.
             MainScript.Instance.PhotoEvent = null;
         }
        /// <summary>
        /// Works out a capture rectangle centred on the screen and starts CaptureScreenshot2 with
        /// it.
        /// </summary>
        public void OnRepairAdd(GameObject o)
         {
             ScreenShotWidth = 1600;
             ScreenShotHeight = 1000;

             UIRoot root = this.WndObject.GetComponentInParent<UIRoot>();
             // The 1600 by 1000 design size is divided by the root's pixel-size adjustment to turn
             // it into screen pixels. For example, with an adjustment of 2 on a 1920 by 1080
             // screen, the size becomes 800 by 500 and the origin becomes (560, 290).
             float scaleFix = root.GetPixelSizeAdjustment(Screen.height);
             ScreenShotWidth = (ScreenShotWidth) / scaleFix ;
             ScreenShotHeight = (ScreenShotHeight) / scaleFix;

             float x = (Screen.width - ScreenShotWidth) / 2;
             float y = (Screen.height - ScreenShotHeight) / 2;
             
             // The width and height are capped so the rectangle ends at least 10 pixels inside the
             // screen's right and top edges. In the example, 800 is below 1920 - 560 - 10 = 1350,
             // so it is unchanged.
             ScreenShotWidth = Math.Min(ScreenShotWidth, Screen.width - x - 10f);
             ScreenShotHeight = Math.Min(ScreenShotHeight, Screen.height - y - 10f);

             StartCoroutine(CaptureScreenshot2(new Rect(x, y, ScreenShotWidth, ScreenShotHeight)));

             return;
         }
         /// <summary>
         /// Switches to full screen if needed, reads the rectangle from the rendered frame, and
         /// opens the markup panel showing that image.
         /// </summary>
         private IEnumerator CaptureScreenshot2(Rect rect)
         {
             if (IsFullSceen == false)
             {
                 SwithFullSceen();
                 yield return new WaitForSeconds(0.5f);
             }


             Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.ARGB32, false);

             
             // ReadPixels copies from the current render target, so the frame must have finished
             // rendering first.
             yield return new WaitForEndOfFrame();
             screenShot.ReadPixels(rect, 0, 0);
             screenShot.Apply();
             yield return new WaitForEndOfFrame();

             RepairShotPanel = NGUITools.AddChild(WndObject, Resources.Load<GameObject>("ListItem2/PanelRepairShot"));
            
             UITexture t = Global.FindComponent<UITexture>(RepairShotPanel, "Img");
             // Tapping the image drops a marker; b1 finishes, b2 cancels and b3 undoes the last
             // marker.
             UIEventListener.Get(RepairShotPanel.FindChild("Img")).onClick = OnClickImgShot;
             UIEventListener.Get(RepairShotPanel.FindChild("b1")).onClick = OnClickFinishShot;
             UIEventListener.Get(RepairShotPanel.FindChild("b2")).onClick = OnClickCancelShot;
             UIEventListener.Get(RepairShotPanel.FindChild("b3")).onClick = OnClickUndoShot;

             t.mainTexture = screenShot;
             t.gameObject.AddComponent<UiTextureDestory>();

             // This runs whenever IsFullSceen is set at this point, switching full-screen mode
             // back and waiting for the transition.
             if (IsFullSceen == true)
             {
                 SwithFullSceen();
                 yield return new WaitForSeconds(0.5f);
             }
         }
         /// <summary>
         /// Adds a marker under the shot image at the touch point, turning screen coordinates into
         /// world space through the UI camera.
         /// </summary>
         private void OnClickImgShot(GameObject go)
         {
            var prefab = Resources.Load<GameObject>("ListItem2/ClickShotItem");
             var container = Global.FindGameObject(RepairShotPanel, "Img");
            var obj = NGUITools.AddChild(container, prefab);
             obj.transform.position =
  UICamera.mainCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
         }
         /// <summary>
         /// Markers are children of the image, so removing the last child undoes the most recent
         /// marker.
         /// </summary>
         private void OnClickUndoShot(GameObject go)
         {
             UITexture img = Global.FindComponent<UITexture>(RepairShotPanel, "Img");
             if (img.transform.childCount == 0)
             {
                 return;
             }
             UnityEngine.Object.Destroy(img.transform.GetChild(img.transform.childCount - 1).gameObject);
         }
         private void OnClickCancelShot(GameObject go)
         {
             if (RepairShotPanel != null)
             {
                 UnityEngine.Object.Destroy(RepairShotPanel);
             }
         }
         /// <summary>
         /// A shot with no markers is discarded. Otherwise the marker count is added to
         /// RepairProductUiCount and TakeShot2 captures the marked-up image.
         /// </summary>
         private void OnClickFinishShot(GameObject go)
         {
             UITexture img = Global.FindComponent<UITexture>(RepairShotPanel, "Img");
             if (img.transform.childCount == 0)
             {
                 UnityEngine.Object.Destroy(RepairShotPanel);
                 return;
             }

             RepairProductUiCount += img.transform.childCount;
             // The count is passed separately because TakeShot2 clears the markers after
             // capturing.
             WindowHelper.StartCoroutine(TakeShot2(img, img.transform.childCount));
             if (!LocalSaveData.Instance.IsDemoUser)
             {
                 Ui.BtnOrder.SetActive(true);
             }
             
         }
         /// <summary>
         /// Captures the on-screen shot image with its markers, keeps the PNG in RepairPhotos under
         /// a new GUID, adds a thumbnail to the repair panel, and uploads the file.
         /// </summary>
         private IEnumerator TakeShot2(UITexture img, int pointCount)
         {
             Texture2D screenShot = new Texture2D(img.mainTexture.width, img.mainTexture.height, TextureFormat.ARGB32, false);

             Vector3 pos =  UICamera.mainCamera.WorldToScreenPoint(img.transform.position);
             // The image's world position becomes a screen point, and a rectangle of the texture's
             // size is centred on it. A 600 by 400 texture at (960, 540) gives a rectangle from
             // (660, 340).
             Rect rect = new Rect(pos.x - screenShot.width/2f, pos.y - screenShot.height/2f, screenShot.width, screenShot.height);
             Camera mc = Camera.main;
             Debug.LogFormat("take shot2 {0} {1} ", new object[] { Screen.width, Screen.height });
             Debug.LogFormat("take shot2 :{0} {1} {2} {3} ", new object[] { rect.x, rect.y, rect.width, rect.height });
             // Camera.main is switched off around the read, so it does not render into the frame
             // being captured, and it is switched back on afterwards.
             mc.enabled = false;
             yield return new WaitForEndOfFrame();
             screenShot.ReadPixels(rect, 0, 0);
             screenShot.Apply();
             yield return new WaitForEndOfFrame();
             mc.enabled = true;

             var bytes = screenShot.EncodeToPNG();
             string newGuid = Guid.NewGuid().ToString();
             RepairPhotos.Add(newGuid, bytes);

             // Every shot is written to the same temp file before upload, so each write replaces
             // the previous file.
             string filename = Application.persistentDataPath + "/shottmp";
             File.WriteAllBytes(filename, bytes);

             Global.ClearGameObjectChild(img.gameObject);
             if (RepairShotPanel != null)
             {
                 UnityEngine.Object.Destroy(RepairShotPanel);
             }

             var s1Table = Global.FindComponent<UITable>(this.ProductSelectGrid, "Bg/ImgPanel/Table");
             var s1Panel = Global.FindComponent<UIScrollView>(this.ProductSelectGrid, "Bg/ImgPanel");
             var o = NGUITools.AddChild(s1Table.gameObject, Resources.Load<GameObject>("ListItem2/RepairShotItem"));
             // The thumbnail is named by the GUID key, and its UiData keeps the marker count.
             // OnClickRemoveShot needs both to undo this shot.
             o.name = newGuid;
             var uiData = o.AddMissingComponent<UiData>();
             uiData.intData = pointCount;

             UITexture t = o.GetComponent<UITexture>();
             t.width = 300;
             t.height = 200;
             t.mainTexture = screenShot;
             UIEventListener.Get(o.FindChild("BtnClose")).onClick = OnClickRemoveShot;

             s1Table.Reposition();
             s1Panel.ResetPosition();

            string imgName = newGuid;
              
              
             HttpNetClient.Instance.HttpPostFile(new RequestState()
             {
                 Action = string.Format("AddOrderImg/{0}", imgName),
                 PostFile = filename,
                 Controller = "MobileApi",
                 OnFinish = delegate(RequestState r)
                 {
                     Debug.Log("add img ok");
                     // The name is added to OrderPhotos only after a successful upload, and only
                     // once.
                     if (!OrderPhotos.Contains(imgName))
                     {
                         OrderPhotos.Add(imgName);
                     }

                 },
                 OnErr = delegate(RequestState r)
                 {
                     Debug.Log("add img err");
                     Global.PluginMakeToast("网络错误");

                 },
             });
         }
         /// <summary>
         /// Removes a thumbnail by its close button. It subtracts the thumbnail's marker count and
         /// drops its entries from RepairPhotos and OrderPhotos.
         /// </summary>
         private void OnClickRemoveShot(GameObject go)
         {
             var s1Table = Global.FindComponent<UITable>(this.ProductSelectGrid, "Bg/ImgPanel/Table");
             var s1Panel = Global.FindComponent<UIScrollView>(this.ProductSelectGrid, "Bg/ImgPanel");

             UiData ptCount = go.transform.parent.gameObject.GetComponent<UiData>();
             RepairProductUiCount -= ptCount.intData;

             // The close button's parent is the thumbnail, whose name is the GUID key used in both
             // collections.
             string shotName = go.transform.parent.gameObject.name;
             UnityEngine.Object.Destroy(go.transform.parent.gameObject);

             if (RepairPhotos.ContainsKey(shotName))
             {
                 RepairPhotos.Remove(shotName);
             }
             OrderPhotos.Remove(shotName);

             // With no captured shots left, the order button is hidden again.
             if (RepairPhotos.Count == 0)
             {
                 Ui.BtnOrder.SetActive(false);
             }

             s1Table.Reposition();
             s1Panel.ResetPosition();
         }
         //美容类
         private IEnumerator GetProduct1List(float delay)
         {
             yield return new WaitForSeconds(delay);
             HttpNetClient.Instance.HttpGet(new RequestState()
             {
                 Action = string.Format("GetBrandByServiceType/1"),
                 Controller = "MobileApiV2",
                 OnFinish = delegate(RequestState o)
                 {
                     if (!o.CheckRawResult())
                     {
                         Debug.Log("GetProductList err");
                         return;
                     }
                     var products = o.Deserialize<GetBrandByServiceTypeResult>().Products;
                     WindowHelper.StartCoroutine(this.LoadProduct1(0f, products[0].BrandName, products[0].Name));
                     ProductSelectGrid = NGUITools.AddChild(WndObject, Resources.Load<GameObject>("ListItem2/WhiteLineGrid"));
                     var grid = ProductSelectGrid.GetComponentInChildren<UITable>();
                     for (int i = 0; i < products.Count; i++)
                     {
                         var p = products[i];
                         var obj = Resources.Load<GameObject>("ListItem2/CarLine");
                         GameObject o2 = NGUITools.AddChild(grid.gameObject, obj);
                         Global.FindComponent<UILabel>(o2, "LbName").text = p.Name;
                         UIEventListener.Get(o2).onClick = OnProdcut1BrandSelect;
                         var imgLoad = o2.GetComponentInChildren<UITexture>().gameObject.AddComponent<LoadWebImg>();
                         imgLoad.Url = Global.ImgUrl + p.Icon;
                         // The row name joins BrandName and Name with '|', which
                         // OnProdcut1BrandSelect splits back apart.
                         o2.name = p.BrandName + "|" + p.Name;
                         NGUITools.AddWidgetCollider(o2);
                     }
                     grid.Reposition();
                 },
                 OnErr = delegate(RequestState o)
                 {
                     WindowHelper.StartCoroutine(this.GetProduct1List(2f));
                     Global.PluginMakeToast("网络错误");
                 }
             }, true);
         }
        /// <summary>
        /// Index 0 of the split is the brand and index 1 is the name, as written by
        /// GetProduct1List.
        /// </summary>
        private void OnProdcut1BrandSelect(GameObject go)
         {
             string[] splitStr = go.name.Split('|');
             WindowHelper.StartCoroutine(this.LoadProduct1(0f, splitStr[0], splitStr[1]));
         }
        /// <summary>
        /// Requests the type 1 products of the brand for the current car, then rebuilds the tab
        /// strip from CarProducts. On a network error it retries after 2 seconds with the same
        /// arguments.
        /// </summary>
        private IEnumerator LoadProduct1(float delay, string brand, string name)
         {
             yield return new WaitForSeconds(delay);
             HttpNetClient.Instance.HttpGet(new RequestState()
             {
                 Action = string.Format("GetCarProductList/1/{0}/{1}", brand,CurCar.Id),
                 Controller = "MobileApiV2",
                 OnFinish = delegate(RequestState o)
                 {
                     if (!o.CheckRawResult())
                     {
                         Debug.Log("GetCarList2 err");
                     }
                     CarProducts = o.Deserialize<GetCarProductListResult>().Products;
                     WindowHelper.StartCoroutine(this.LoadProduct1BrandItem());
                 },
                 OnErr = delegate(RequestState o)
                 {
                     WindowHelper.StartCoroutine(this.LoadProduct1(2f, brand, name));
                     Global.PluginMakeToast("网络错误");
                 }
             }, true);
         }
        /// <summary>
        /// Replaces the tab strip with one tab per product in CarProducts, each labelled with
        /// ShortName and named by product id for OnClickProduct1Group.
        /// </summary>
        private IEnumerator LoadProduct1BrandItem()
         {
            GameObject prefab = Resources.Load<GameObject>("ListItem2/tab2");
             Global.ClearGameObjectChild(Ui.TipGrid.gameObject);
             for (int i = 0; i < this.CarProducts.Count; i++)
             {
                 var com = this.CarProducts[i];
                GameObject o1 = NGUITools.AddChild(Ui.TipGrid.gameObject, prefab);
                Global.FindComponent<UILabel>(o1, "Label").text = com.ShortName;
                o1.name = com.Id;
                UIEventListener.Get(o1).onClick = OnClickProduct1Group;
             }
            Ui.TipGrid.Reposition();
            yield break;
         }
        /// <summary>
        /// Returns the image of the first PackageInfo.Imgs entry whose Part matches, or
        /// "null_mini.png" when none matches.
        /// </summary>
        string GetCarPartImgByPartId(int partId)
         {
             foreach (var item in PackageInfo.Imgs)
             {
                 if (item.Part == partId)
                 {
                     return item.Img;
                 }
             }
             return "null_mini.png";
         }
    }
}
