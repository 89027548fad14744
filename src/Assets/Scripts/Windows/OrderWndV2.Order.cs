/*
 * Fills and submits the order form of a product window, and builds two selection overlays for the
 * same window. OnOrder opens the form through ProcessOnOrder, which fills labels from the login
 * info, the current car and the product type. OnClickBuy then hands the form to one of three
 * request builders chosen by ServiceType, and each builder posts the form as JSON. Photo handlers
 * upload each picked image and keep OrderPhotos in step with the uploads that succeeded, so the
 * order lists only those file names. The buy-product checkbox switches the shown price between a
 * server quote and the locally computed one.
 */
namespace Assets.Scripts.Windows {
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Assets.Scripts.Models;
    using Assets.Scripts.NetWork;
    using Command;
    using UnityEngine;
    using JsonFx = JsonFx.Json;

    internal partial class OrderWndV2 : Window<OrderWndV2>
    {
        /// <summary>
        /// Chooses a movie by CurProductType: type "1" plays m1.mp4, "2" plays m2.mp4 and "5" plays
        /// m3.mp4, each under the Movie folder of ModelUrlBase. Any other type plays nothing.
        /// </summary>
        public void OnPlayMovie(GameObject go)
        {
            switch (this.CurProductType)
            {
                case "1":
                    Handheld.PlayFullScreenMovie(
                        string.Format("{0}/{1}", MainScript.Instance.ModelUrlBase, "Movie/m1.mp4"), Color.black,
                        FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.Fill);
                    break;
                case "2":
                    Handheld.PlayFullScreenMovie(
                        string.Format("{0}/{1}", MainScript.Instance.ModelUrlBase, "Movie/m2.mp4"), Color.black,
                        FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.Fill);
                    break;
                case "5":
                    Handheld.PlayFullScreenMovie(
                        string.Format("{0}/{1}", MainScript.Instance.ModelUrlBase, "Movie/m3.mp4"), Color.black,
                        FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.Fill);
                    break;
            }
        }

        public void OnOrder(GameObject go)
        {
            // While the window is in full-screen mode, a press only leaves full screen and the
            // form stays closed, so opening the form takes a second press.
            if (this.IsFullSceen)
            {
                this.SwithFullSceen();
                return;
            }

            // Started on WindowHelper, so the coroutine runs on that MonoBehaviour rather than on
            // this window object.
            this.WindowHelper.StartCoroutine(this.ProcessOnOrder());
        }

        /// <summary>
        /// Resets the form and fills it for the current product type. Nothing is yielded before the
        /// final yield break, so the whole body runs in the frame that starts it.
        /// </summary>
        private IEnumerator ProcessOnOrder()
        {
            // Dent repair (type "5") keeps the photos already in OrderPhotos. Every other type
            // clears them, so uploads from an earlier form are not sent again.
            if (this.CurProductType != "5")
            {
                this.OrderPhotos.Clear(); // the dent shots were uploaded before the form opens
            }
            this.Ui.OrderInfo.SetActive(true);
            // Label slots: [0] partner name, [1] product-type text (set in the switch below), [2]
            // car brand and model, [3] price (set in the switch), [4] contact text, which
            // OnClickOrderPhoneCall later dials.
            this.Ui.OrderLabels[0].text = LocalSaveData.Instance.LoginInfo.PartnerName;
            this.Ui.OrderLabels[1].text = string.Empty;
            this.Ui.OrderLabels[2].text = string.Format("{0} {1}", this.CurCar.BrandCN, this.CurCar.Model);
            this.Ui.OrderLabels[4].text = string.Format("{0} ", LocalSaveData.Instance.LoginInfo.Contact);
            // Month and day are written without leading zeros. OnSelectTime writes the same
            // format, so ClientOrderTime has one shape whichever way the date was set.
            this.Ui.SelectTime.text = System.DateTime.Now.ToString("yyyy-M-d");
            // Unchecked by default, so the builders that read the checkbox send OrderType 1 unless
            // the user ticks it.
            this.Ui.OrderInfoCbProduct.value = false;
            // The buy-product checkbox is shown only when the login role codes contain "SP". Type
            // "5" hides it again below.
            if (LocalSaveData.Instance.LoginInfo.RoleCodes.Contains("SP"))
            {
                this.Ui.OrderInfoCbProduct.gameObject.SetActive(true);
            }
            else
            {
                this.Ui.OrderInfoCbProduct.gameObject.SetActive(false);
            }

            switch (this.CurProductType)
            {
                case "1":
                    this.Ui.OrderLabels[1].text = string.Format("透明膜 ");
                    // Sums the price of each package in PackageInfo.Packages whose id is in
                    // SelectedPackageIds. For example, selected packages priced 1200 and 800 give
                    // "￥2000", and no selection gives "￥0".
                    double price = 0;
                    foreach (var p in this.PackageInfo.Packages)
                    {
                        if (this.SelectedPackageIds.Contains(p.PackageId))
                        {
                            price += p.Price;
                        }
                    }

                    this.Ui.OrderLabels[3].text = string.Format("￥{0}", price);

                    break;
                case "2":
                    this.Ui.OrderLabels[1].text = string.Format("改色膜 ");
                    // Looks through every material group for the config whose PackageId equals
                    // CurPackageId and shows its name and price. If nothing matches, label [1]
                    // keeps only the type text and label [3] keeps its previous value, because
                    // this method does not reset it.
                    foreach (var m in this.MaterailInfo)
                    {
                        foreach (var materailsConfig in m.Configs)
                        {
                            if (materailsConfig.PackageId == this.CurPackageId)
                            {
                                this.Ui.OrderLabels[1].text = string.Format("改色膜 {0}", materailsConfig.Name);
                                this.Ui.OrderLabels[3].text = string.Format("￥{0}", materailsConfig.Price);
                                break;
                            }
                        }
                    }

                    break;
                case "3":
                    this.Ui.OrderLabels[1].text = string.Format("轮毂 ");
                    // Same lookup as the type "2" case, but over the wheel groups.
                    foreach (var m in this.WheelsInfo)
                    {
                        foreach (var materailsConfig in m.Configs)
                        {
                            if (materailsConfig.PackageId == this.CurPackageId)
                            {
                                this.Ui.OrderLabels[1].text = string.Format("轮毂 {0}", materailsConfig.Name);
                                this.Ui.OrderLabels[3].text = string.Format("￥{0}", materailsConfig.Price);
                                break;
                            }
                        }
                    }

                    // Builds the detail text for input [5] from WheelColorInfo. Keys 0, 1 and 2
                    // each produce one line of the form "part :value" ending in CRLF, and other
                    // keys are skipped. Lines follow the dictionary's enumeration order. For other
                    // types, input [5] keeps whatever text it already had.
                    var sb = new System.Text.StringBuilder();
                    foreach (var c in this.WheelColorInfo)
                    {
                        switch (c.Key)
                        {
                            case 0:
                                sb.AppendFormat("轮辐 :{0} \r\n", c.Value);
                                break;
                            case 1:
                                sb.AppendFormat("轮缘 :{0} \r\n", c.Value);
                                break;
                            case 2:
                                sb.AppendFormat("轮辋 :{0} \r\n", c.Value);
                                break;
                        }
                    }

                    this.Ui.OrderInput[5].value = sb.ToString();
                    break;
                case "4":
                    this.Ui.OrderLabels[1].text = string.Format("排气管 ");
                    break;
                case "5":
                    // Hides the checkbox even for "SP" accounts. Its value was reset to false
                    // above, so OrderType stays 1 for dent repair.
                    this.Ui.OrderInfoCbProduct.gameObject.SetActive(false);
                    this.Ui.OrderLabels[1].text = string.Format("凹陷修复 ");
                    // Runs on this window with zero delay, unlike the form coroutine, which runs
                    // on WindowHelper.
                    this.StartCoroutine(this.GetRepairPackages(0f));
                    break;
            }

            yield break;
        }

        /// <summary>
        /// ServiceType 1, 2 and 3 pick the matching builder, and any other value falls back to
        /// OrderReq2. None of the builders checks the inputs before posting.
        /// </summary>
        public void OnClickBuy(GameObject go)
        {
            switch(this.ServiceType){
                case 1:
                    this.WindowHelper.StartCoroutine(this.OrderReq1());
                    break;
                case 2:
                    this.WindowHelper.StartCoroutine(this.OrderReq2());
                    break;
                case 3:
                    this.WindowHelper.StartCoroutine(this.OrderReq3());
                    break;
                default:
                    this.WindowHelper.StartCoroutine(this.OrderReq2());
                    break;
            }
        }

        /// <summary>
        /// Service 2 order. For the fixed product id, the package list holds that same id once per
        /// item in RepairProductUiCount, so a count of 3 sends three copies. A count of 0 ends the
        /// coroutine without a request or a message. For any other product, the single CurPackageId
        /// is sent.
        /// </summary>
        private IEnumerator OrderReq2()
        {
            var ids = new List<string>();
            if (this.CurProductId == "1D9A12CE-68B9-4C2A-A3C9-9A4AC023345B")
            {
                if (this.RepairProductUiCount == 0)
                {
                    yield break;
                }

                for (int i = 0; i < this.RepairProductUiCount; i++)
                {
                    ids.Add("1D9A12CE-68B9-4C2A-A3C9-9A4AC023345B");
                }
            }
            else
            {
                ids.Add(this.CurPackageId);
            }

            // Input slots map as [0] note, [1] phone, [2] customer car id, [3] car number, [4]
            // name and [5] detail text. OrderType is 3 when the buy-product checkbox is ticked,
            // otherwise 1.
            var req = new Models.OrderReq
                          {
                              CarId = this.CurCar.Id,
                              ProductId = this.CurProductId,
                              ServiceId = 2,
                              CustomerCarId = this.Ui.OrderInput[2].value,
                              CustomerCarNumber = this.Ui.OrderInput[3].value,
                              CustomerName = this.Ui.OrderInput[4].value,
                              CustomerPhone = this.Ui.OrderInput[1].value,
                              Note = this.Ui.OrderInput[0].value,
                              ClientOrderTime = this.Ui.SelectTime.text,
                              OrderDetailInfo = this.Ui.OrderInput[5].value,
                              OrderType = this.Ui.OrderInfoCbProduct.value ? 3 : 1
                          };
            req.PackageIds.AddRange(ids);
            // Only file names whose upload succeeded are in OrderPhotos, so photos whose upload
            // failed are not part of the order.
            req.Photos.AddRange(this.OrderPhotos);

            // On a result of true, adds the OrderSuccess prefab under the window, destroys it
            // after 3 seconds and hides the form. A false result shows the server's Err text as a
            // toast, and a transport error shows the raw response.
            HttpNetClient.Instance.HttpPost(
                new RequestState
                    {
                        PostData = JsonFx.JsonWriter.Serialize(req),
                        Action = "Order",
                        Controller = "MobileApiV2",
                        OnFinish = o =>
                            {
                                var c = o.Deserialize<OrderResult>();
                                if (c.Result)
                                {
                                    var orderSuccess = NGUITools.AddChild(
                                        this.WndObject, 
                                        Resources.Load<GameObject>("ListItem/OrderSuccess"));
                                    Destroy(orderSuccess, 3f);
                                    this.Ui.OrderInfo.SetActive(false);
                                }
                                else
                                {
                                    Global.PluginMakeToast(c.Err);
                                }
                            }, 
                        OnErr = o => Global.PluginMakeToast(o.ResponseData)
                    });
        }

        /// <summary>
        /// Service 3 order. It differs from OrderReq2 in three ways: the repair case is keyed on
        /// type "5" rather than a fixed id, each repeated entry is CurProductId, and OrderType is
        /// always 1 whatever the checkbox says.
        /// </summary>
        private IEnumerator OrderReq3()
        {
            var ids = new List<string>();
            // With RepairProductUiCount at 2, the list gets CurProductId twice. A count of 0 stops
            // without posting.
            if (this.CurProductType == "5")
            {
                if (this.RepairProductUiCount == 0)
                {
                    yield break;
                }

                for (int i = 0; i < this.RepairProductUiCount; i++)
                {
                    ids.Add(this.CurProductId);
                }
            }
            else
            {
                ids.Add(this.CurPackageId);
            }

            var req = new Models.OrderReq
                          {
                              CarId = this.CurCar.Id,
                              ProductId = this.CurProductId,
                              ServiceId = 3,
                              CustomerCarId = this.Ui.OrderInput[2].value,
                              CustomerCarNumber = this.Ui.OrderInput[3].value,
                              CustomerName = this.Ui.OrderInput[4].value,
                              CustomerPhone = this.Ui.OrderInput[1].value,
                              Note = this.Ui.OrderInput[0].value,
                              ClientOrderTime = this.Ui.SelectTime.text,
                              OrderDetailInfo = this.Ui.OrderInput[5].value,
                              OrderType = 1
                          };
            req.PackageIds.AddRange(ids);
            req.Photos.AddRange(this.OrderPhotos);

            HttpNetClient.Instance.HttpPost(
                new RequestState
                    {
                        PostData = JsonFx.JsonWriter.Serialize(req),
                        Action = "Order",
                        Controller = "MobileApiV2",
                        OnFinish = o =>
                            {
                                var c = o.Deserialize<OrderResult>();
                                // Same result handling as OrderReq2: a success popup for 3 seconds
                                // and a hidden form, otherwise a toast with the error.
                                if (c.Result)
                                {
                                    var orderSuccess = NGUITools.AddChild(
                                        this.WndObject, 
                                        Resources.Load<GameObject>("ListItem/OrderSuccess"));
                                    Destroy(orderSuccess, 3f);
                                    this.Ui.OrderInfo.SetActive(false);
                                }
                                else
                                {
                                    Global.PluginMakeToast(c.Err);
                                }
                            }, 
                        OnErr = o => Global.PluginMakeToast(o.ResponseData)
                    });
        }

        /// <summary>
        /// Service 1 order. It sends SelectedPackageIds as they stand, which may be empty, and it
        /// has no early exit.
        /// </summary>
        private IEnumerator OrderReq1()
        {
            // Waits until the end of the frame before reading the form, so the request is built
            // from the inputs as they stand at the end of the click's frame.
            yield return new WaitForEndOfFrame();

            var req = new Models.OrderReq
                          {
                              CarId = this.CurCar.Id,
                              ProductId = this.CurProductId,
                              ServiceId = 1,
                              CustomerCarId = this.Ui.OrderInput[2].value,
                              CustomerCarNumber = this.Ui.OrderInput[3].value,
                              CustomerName = this.Ui.OrderInput[4].value,
                              CustomerPhone = this.Ui.OrderInput[1].value,
                              Note = this.Ui.OrderInput[0].value,
                              ClientOrderTime = this.Ui.SelectTime.text,
                              OrderDetailInfo = this.Ui.OrderInput[5].value,
                              OrderType = this.Ui.OrderInfoCbProduct.value ? 3 : 1
                          };
            req.Photos.AddRange(this.OrderPhotos);
            req.PackageIds.AddRange(this.SelectedPackageIds);
            HttpNetClient.Instance.HttpPost(
                new RequestState
                    {
                        PostData = JsonFx.JsonWriter.Serialize(req),
                        Action = "Order",
                        Controller = "MobileApiV2",
                        OnFinish = o =>
                            {
                                var c = o.Deserialize<OrderResult>();
                                if (c.Result)
                                {
                                    var orderSuccess = NGUITools.AddChild(
                                        this.WndObject, 
                                        Resources.Load<GameObject>("ListItem/OrderSuccess"));
                                    Destroy(orderSuccess, 3f);
                                    this.Ui.OrderInfo.SetActive(false);
                                }
                                else
                                {
                                    Global.PluginMakeToast(c.Err);
                                }
                            }, 
                        OnErr = o => Global.PluginMakeToast(o.ResponseData)
                    });
        }

        /// <summary>
        /// Registers OnOrderPhotoEvent as the single PhotoEvent receiver and records which slot was
        /// tapped ("Img1" to "Img4", from the clicked object's name). It then asks the native
        /// picker for an image, passing a fresh GUID string. A second tap before the picker returns
        /// overwrites the slot index, so the picture lands in the slot tapped last.
        /// </summary>
        public void OnClickOrderAddImg(GameObject go)
        {
            MainScript.Instance.PhotoEvent = this.OnOrderPhotoEvent;
            this.OrderImgIndex = go.name;
            Global.PluginSelectImgSource(System.Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Receives the picked file. If the window has been closed, it leaves PhotoEvent set and
        /// uploads nothing.
        /// </summary>
        private void OnOrderPhotoEvent(string filePath)
        {
            if (this.WndObject == null)
            {
                return;
            }

            var fileName = Path.GetFileName(filePath);
            // LoadImage replaces the texture's size with the image's own, so 300 by 200 is only
            // the starting size.
            var t = new Texture2D(300, 200, TextureFormat.ARGB32, false);
            t.LoadImage(File.ReadAllBytes(filePath));
            // The file name is also stored on the slot's UiData, which lets OnClickRemoveOrderImg
            // find the name to drop from OrderPhotos. If OrderImgIndex matches no slot, no texture
            // changes but the upload below still runs.
            switch (this.OrderImgIndex)
            {
                case "Img1":
                    this.Ui.OrderImgUiTextures[0].mainTexture = t;
                    NGUITools.AddMissingComponent<UiData>(this.Ui.OrderImgUiTextures[0].gameObject).StringData =
                        fileName;
                    break;
                case "Img2":
                    this.Ui.OrderImgUiTextures[1].mainTexture = t;
                    NGUITools.AddMissingComponent<UiData>(this.Ui.OrderImgUiTextures[1].gameObject).StringData =
                        fileName;
                    break;
                case "Img3":
                    this.Ui.OrderImgUiTextures[2].mainTexture = t;
                    NGUITools.AddMissingComponent<UiData>(this.Ui.OrderImgUiTextures[2].gameObject).StringData =
                        fileName;
                    break;
                case "Img4":
                    this.Ui.OrderImgUiTextures[3].mainTexture = t;
                    NGUITools.AddMissingComponent<UiData>(this.Ui.OrderImgUiTextures[3].gameObject).StringData =
                        fileName;
                    break;
            }

            // Cleared so a later image pick elsewhere in the app is not routed to this form.
            MainScript.Instance.PhotoEvent = null;

            // Uploads to the MobileApi controller (not MobileApiV2) with the file name in the
            // action path. The name joins OrderPhotos only when the upload finishes, and only
            // once, so picking the same file twice adds one entry. On failure the slot still shows
            // the picture, but the order will not include it.
            HttpNetClient.Instance.HttpPostFile(
                new RequestState
                    {
                        Action = string.Format("AddOrderImg/{0}", fileName), 
                        PostFile = filePath, 
                        Controller = "MobileApi", 
                        OnFinish = r =>
                            {
                                Debug.Log("add img ok");
                                if (!this.OrderPhotos.Contains(fileName))
                                {
                                    this.OrderPhotos.Add(fileName);
                                }
                            }, 
                        OnErr = r =>
                            {
                                Debug.Log("add img err");
                                Global.PluginMakeToast("网络错误");
                            }
                    });
        }

        /// <summary>
        /// The close button is the child "c" of a slot, so the parent's name selects which slot
        /// returns to the "Confirm_Photo_Add" placeholder.
        /// </summary>
        public void OnClickRemoveOrderImg(GameObject go)
        {
            var contNotSelect = Resources.Load<Texture2D>("Confirm_Photo_Add");
            switch (go.transform.parent.name)
            {
                case "Img1":
                    this.Ui.OrderImgUiTextures[0].mainTexture = contNotSelect;
                    break;
                case "Img2":
                    this.Ui.OrderImgUiTextures[1].mainTexture = contNotSelect;
                    break;
                case "Img3":
                    this.Ui.OrderImgUiTextures[2].mainTexture = contNotSelect;
                    break;
                case "Img4":
                    this.Ui.OrderImgUiTextures[3].mainTexture = contNotSelect;
                    break;
            }

            // Reads the file name that OnOrderPhotoEvent stored on the slot and drops it from the
            // list that the order builders send.
            var fileName = go.transform.parent.GetComponent<UiData>().StringData;
            if (this.OrderPhotos.Contains(fileName))
            {
                this.OrderPhotos.Remove(fileName);
            }
        }

        /// <summary>
        /// While the date calendar is open, this button closes only the calendar, so hiding the
        /// form then needs another press.
        /// </summary>
        public void OnClickHidenOrder(GameObject go)
        {
            if (CalendarWnd.Exist)
            {
                CalendarWnd.Instance.Close(0f);
            }
            else
            {
                this.Ui.OrderInfo.SetActive(false);
            }
        }

        public void OnClickOrderPhoneCall(GameObject go)
        {
            // Dials label [4], which ProcessOnOrder fills with the contact text followed by a
            // space.
            Global.PluginOpenUrl(string.Format("telprompt:{0}", this.Ui.OrderLabels[4].text));
        }

        public void OnSelectTime(GameObject go)
        {
            // The chosen date is written in the same unpadded year-month-day format that
            // ProcessOnOrder uses.
            CalendarWnd.Instance.Open((d) => { this.Ui.SelectTime.text = d.ToString("yyyy-M-d"); });
        }

        public void OnClickShowProductPhoto(GameObject go)
        {
            // Opens the product photo page with CurProductId as the pid query value. A null id
            // becomes an empty value.
            Global.PluginShowShopView(string.Format("http://photos.example/AppWeb/PhotoShow.aspx?pid={0}", this.CurProductId ?? string.Empty));
        }

        /// <summary>
        /// Called on each change of the buy-product checkbox, read through UIToggle.current. When
        /// ticked, the price label shows the server's reply text after "￥". Type "1" asks by
        /// product id and is skipped when no package is selected. Types "2" to "4" ask by car id
        /// and package id, and type "5" sends no request. When unticked, the local labels and price
        /// are rebuilt.
        /// </summary>
        public void OnCbOrderBuyProduct()
        {
            if (UIToggle.current.value)
            {
                switch (this.CurProductType)
                {
                    case "1":
                        // With no selected packages, no quote is requested and label [3] keeps its
                        // current text.
                        if (this.SelectedPackageIds.Count == 0)
                        {
                            return;
                        }

                        this.HttpGet(
                            new RequestState
                                {
                                    Action = string.Format("GetProductPrice/{0}", this.CurProductId), 
                                    Controller = "MobileApiV2", 
                                    OnFinish = o =>
                                        {
                                            Debug.LogFormat("p : {0}", o.ResponseData);
                                            this.Ui.OrderLabels[3].text = string.Format("￥{0}", o.ResponseData);
                                        }, 
                                    OnErr = o => Global.PluginMakeToast(o.ResponseData)
                                }, false);
                        break;
                    case "2":
                    case "3":
                    case "4":
                        this.HttpGet(
                            new RequestState
                                {
                                    Action =
                                        string.Format("GetProductPrice/{0}/{1}", this.CurCar.Id, this.CurPackageId), 
                                    Controller = "MobileApiV2", 
                                    OnFinish = o =>
                                        {
                                            Debug.LogFormat("p : {0}", o.ResponseData);
                                            this.Ui.OrderLabels[3].text = string.Format("￥{0}", o.ResponseData);
                                        }, 
                                    OnErr = o => Global.PluginMakeToast(o.ResponseData)
                                }, false);
                        break;
                }
            }
            else
            {
                // Repeats ProcessOnOrder's per-type labels and prices exactly, so a change to
                // either copy has to be made in both to keep the unticked price the same as the
                // one shown when the form opened.
                switch (this.CurProductType)
                {
                    case "1":
                        this.Ui.OrderLabels[1].text = string.Format("透明膜 ");
                        double price = 0;
                        foreach (var p in this.PackageInfo.Packages)
                        {
                            if (this.SelectedPackageIds.Contains(p.PackageId))
                            {
                                price += p.Price;
                            }
                        }
    
                        this.Ui.OrderLabels[3].text = string.Format("￥{0}", price);
    
                        break;
                    case "2":
                        this.Ui.OrderLabels[1].text = string.Format("改色膜 ");
                        foreach (var m in this.MaterailInfo)
                        {
                            foreach (var materailsConfig in m.Configs)
                            {
                                if (materailsConfig.PackageId == this.CurPackageId)
                                {
                                    this.Ui.OrderLabels[1].text = string.Format("改色膜 {0}", materailsConfig.Name);
                                    this.Ui.OrderLabels[3].text = string.Format("￥{0}", materailsConfig.Price);
                                    break;
                                }
                            }
                        }

                        break;
                    case "3":
                        this.Ui.OrderLabels[1].text = string.Format("轮毂 ");
                        foreach (var m in this.WheelsInfo)
                        {
                            foreach (var materailsConfig in m.Configs)
                            {
                                if (materailsConfig.PackageId == this.CurPackageId)
                                {
                                    this.Ui.OrderLabels[1].text = string.Format("轮毂 {0}", materailsConfig.Name);
                                    this.Ui.OrderLabels[3].text = string.Format("￥{0}", materailsConfig.Price);
                                    break;
                                }
                            }
                        }

                        break;
                    case "4":
                        this.Ui.OrderLabels[1].text = string.Format("排气管 ");
                        break;
                    case "5":
                        this.Ui.OrderLabels[1].text = string.Format("凹陷修复 ");
                        this.StartCoroutine(this.GetRepairPackages(0f));
                        break;
                }
            }
        }

        /// <summary>
        /// Binds each field by its path under the window, and for EventElementOnClick wires the
        /// click to the named handler in this class. The array fields use a "{0}" path with a
        /// format range: labels l1 to l5, inputs i1 to i6 and slots Img1 to Img4, which match the
        /// indexes 0 to 4, 0 to 5 and 0 to 3 used above.
        /// </summary>
        private class UiClass : AUiClass
        {
            [NGuiPathAttrib("OrderInfo/timetable", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSelectTime")]
            public UILabel SelectTime;

            // 左上角
            [NGuiPathAttrib("LeftTop/LbTitle")]
            public UILabel LbTitle;

            // 右上角
            [NGuiPathAttrib("RightTop/BtnHome", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnBtnHome")]
            public GameObject BtnHome;

            [NGuiPathAttrib("RightTop/BtnFull", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnBtnFull")]
            public GameObject BtnFull;

            [NGuiPathAttrib("RightTop/BtnScene", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnBtnScene")]
            public GameObject BtnScene;

            [NGuiPathAttrib("RightTop/BtnPlayMovie", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnPlayMovie")]
            public GameObject BtnPlayMovie;

            // 右下角
            [NGuiPathAttrib("Bottom/BtnOrder", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnOrder")]
            public GameObject BtnOrder;

            [NGuiPathAttrib("Bottom/Line1")]
            public GameObject Line1;

            [NGuiPathAttrib("Bottom/Line1/grid")]
            public UIGrid Grid1;

            [NGuiPathAttrib("Bottom/TipBtns/grid")]
            public UITable TipGrid;

            [NGuiPathAttrib("Bottom")]
            public GameObject Bottom;

            [NGuiPathAttrib("Bottom/RepairTip/1")]
            public GameObject RepairTip1;

            [NGuiPathAttrib("Bottom/RepairTip/5")]
            public GameObject RepairTip5;

            [NGuiPathAttrib("Bottom/RepairTip/6")]
            public GameObject RepairTip6;

            [NGuiPathAttrib("Bottom/RepairTip/Imgs")]
            public GameObject RepairTipImgContainer;

            // 下单部分
            [NGuiPathAttrib("OrderInfo")]
            public GameObject OrderInfo;

            /// <summary>
            /// Index n holds label l(n+1). For example, OrderLabels[4] is l5, the contact label
            /// that is also bound below as the call button.
            /// </summary>
            [NGuiPathAttrib("OrderInfo/l{0}", MutiFormatStart = 1, MutiFormatEnd = 5)]
            public UILabel[] OrderLabels;

            /// <summary>
            /// Index n holds input i(n+1). The builders read [0] as the note and [5] as the detail
            /// text.
            /// </summary>
            [NGuiPathAttrib("OrderInfo/i{0}", MutiFormatStart = 1, MutiFormatEnd = 6)]
            public UIInput[] OrderInput;

            /// <summary>
            /// The slot objects must keep the names Img1 to Img4, because OnOrderPhotoEvent and
            /// OnClickRemoveOrderImg switch on those exact names.
            /// </summary>
            [NGuiPathAttrib(
                "OrderInfo/Img{0}", 
                MutiFormatStart = 1, 
                MutiFormatEnd = 4, 
                ElementType = NGuiPathAttrib.EnumElementType.EventElementOnClick, 
                EventCallBack = "OnClickOrderAddImg")]
            public UITexture[] OrderImgUiTextures;

            /// <summary>
            /// Each remove button sits under its slot, which is how OnClickRemoveOrderImg finds the
            /// slot through the parent transform.
            /// </summary>
            [NGuiPathAttrib(
                "OrderInfo/Img{0}/c", 
                MutiFormatStart = 1, 
                MutiFormatEnd = 4, 
                ElementType = NGuiPathAttrib.EnumElementType.EventElementOnClick, 
                EventCallBack = "OnClickRemoveOrderImg")]
            public GameObject[] OrderImgCloseBtn;

            [NGuiPathAttrib("OrderInfo/BtnBuy", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickBuy")]
            public GameObject BtnBuy;

            [NGuiPathAttrib("OrderInfo/BtnClose", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickHidenOrder")]
            public GameObject BtnHideOrder;

            // 车辆图片选择部分
            [NGuiPathAttrib("CarImgPanel/CarImgTable")]
            public UITable CarImgTable;

            [NGuiPathAttrib("OrderInfo/l5", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickOrderPhoneCall")]
            public GameObject BtnOrderCall;

            [NGuiPathAttrib("RightTop/BtnShowPhoto", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickShowProductPhoto")]
            public GameObject RightTopBtnShowPhoto;

            [NGuiPathAttrib("Bottom/WheelHubS")]
            public UISlider WheelHubSlider;

            [NGuiPathAttrib("Bottom/WheelHubS/Table")]
            public UIGrid WheelSliderTable;

            /// <summary>
            /// Bound as a tab change rather than a click, so OnCbOrderBuyProduct runs on each value
            /// change.
            /// </summary>
            [NGuiPathAttrib("OrderInfo/CbProduct", NGuiPathAttrib.EnumElementType.EventTabChange, "OnCbOrderBuyProduct")]
            public UIToggle OrderInfoCbProduct;
        }

        /// <summary>
        /// After the delay, destroys any of the three overlay grids that exist, so only the new
        /// list is on screen. It then adds the WhiteLineGrid overlay and fills it from
        /// GetCarProduct1List/1. On a network error, it shows a toast and restarts itself after 2
        /// seconds, which rebuilds the grid, and it keeps doing so for as long as errors continue.
        /// </summary>
        private IEnumerator GetCarColorList(float delay)
        {
            yield return new WaitForSeconds(delay);
            if (this.WhiteCarSelectGrid != null)
            {
                Destroy(this.WhiteCarSelectGrid);
                this.WhiteCarSelectGrid = null;
            }

            if (this.ProductSelectGrid != null)
            {
                Destroy(this.ProductSelectGrid);
                this.ProductSelectGrid = null;
            }

            if (this.WheelColorGrid != null)
            {
                Destroy(this.WheelColorGrid);
                this.WheelColorGrid = null;
            }

            this.WhiteCarSelectGrid = NGUITools.AddChild(this.WndObject, Resources.Load<GameObject>("ListItem2/WhiteLineGrid"));

            var panel = Global.FindComponent<UIScrollView>(this.WhiteCarSelectGrid, "Bg/Panel");
            var table = this.WhiteCarSelectGrid.GetComponentInChildren<UITable>();
            this.HttpGet(
                new RequestState
                    {
                        Action = string.Format("GetCarProduct1List/1"), 
                        Controller = "MobileApiV2", 
                        OnFinish = o =>
                            {
                                if (!o.CheckRawResult())
                                {
                                    Debug.Log("GetCarProduct1List err");
                                }

                                // Each row is named "id|name" and clicks go to
                                // OnProdcut1BrandSelect. The name label is blanked, so a row shows
                                // only its image, when there is one.
                                var data = o.Deserialize<GetCarProduct1ListResult>().Products;
                                var item = Resources.Load<GameObject>("ListItem2/CarProductLine");
                                foreach (var c in data)
                                {
                                    var child = NGUITools.AddChild(table.gameObject, item);
                                    UIEventListener.Get(child).onClick = this.OnProdcut1BrandSelect;
                                    child.name = string.Format("{0}|{1}", c.Id, c.Name);
                                    Global.FindComponent<UILabel>(child, "LbName").text = string.Empty;
                                    if (!string.IsNullOrEmpty(c.Img))
                                    {
                                        var loadimg =
                                            child.GetComponentInChildren<UITexture>().gameObject.AddComponent
                                                <LoadWebImg>();
                                        // The image URL is Global.ImgUrl, then the image path,
                                        // then "/4". Rows without an image path get no loader.
                                        loadimg.Url = string.Format("{0}{1}/4", Global.ImgUrl, c.Img);
                                    }
                                }

                                // The rows are laid out first, and then the scroll view is reset
                                // so the list starts at its beginning.
                                table.Reposition();
                                panel.ResetPosition();
                            }, 
                        OnErr = o =>
                            {
                                this.WindowHelper.StartCoroutine(this.GetCarColorList(2f));
                                Global.PluginMakeToast("网络错误");
                            }
                    }, true);
        }

        /// <summary>
        /// Builds the product group overlay from CarProducts, which is already loaded, so no
        /// request is made. Any earlier instance of this overlay is destroyed first. Each row is
        /// named by product id and clicks go to OnClickProduct1Group, while the return button goes
        /// to OnClickCloseProduct.
        /// </summary>
        private IEnumerator GetProductTypeInfo(float delay)
        {
            if (this.ProductSelectGrid != null)
            {
                Destroy(this.ProductSelectGrid);
                this.ProductSelectGrid = null;
            }

            this.ProductSelectGrid = NGUITools.AddChild(this.WndObject, Resources.Load<GameObject>("ListItem2/Product1LineGrid"));

            var panel = Global.FindComponent<UIScrollView>(this.ProductSelectGrid, "Bg/Panel1");
            var table = Global.FindComponent<UITable>(this.ProductSelectGrid, "Bg/Panel1/grid");
            UIEventListener.Get(Global.FindGameObject(this.ProductSelectGrid, "Bg/BtnRet"))
                .onClick = this.OnClickCloseProduct;
            var prefab = Resources.Load<GameObject>("ListItem2/Product1BrandlItem");
            foreach (var c in this.CarProducts)
            {
                var child = NGUITools.AddChild(table.gameObject, prefab);
                child.name = c.Id;
                Global.FindComponent<UILabel>(child, "LbName").text = string.Format("{0} ", c.Name);
                UIEventListener.Get(child).onClick = this.OnClickProduct1Group;
            }

            table.Reposition();
            // The scroll view is reset one frame end after Reposition, once the table's new layout
            // is in place.
            yield return new WaitForEndOfFrame();
            panel.ResetPosition();
        }
    }
}
