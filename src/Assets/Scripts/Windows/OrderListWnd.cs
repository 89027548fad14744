/*
 * Shows a paged list of orders for the logged-in partner, filtered by the active role code and
 * service tab, and lets the user open an order's detail, act on it, pay for it, and read or add
 * notes. Lists are loaded by GetList, SearchList or OnClickLoadNextPage, and all three hand their
 * responses to OnGetListFinish. That method appends the orders to the OrderListInfo cache and
 * builds one list item per order, named by its OrderGuid. Item buttons store the order GUID in
 * UiData, and handlers copy it into CurPayOrderId (or CurOrderGuid for notes) before opening a
 * panel, whose confirm handler later reads it back. After a server action, UpdateOrderItem
 * refetches that one order and updates both the cache and its list item in place.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Command;
using JsonFx.Json;
using System.IO;
using Assets.Scripts.Models;
using Assets.Scripts.NetWork;

namespace Assets.Scripts.Windows
{
    /// <summary>
    /// Handlers are named by string in the NGuiPathAttrib attributes of UiClass and
    /// OrderDetailPanel below, so those methods must keep their exact names.
    /// </summary>
    class OrderListWnd : Window<OrderListWnd>
    {
        /// <summary>
        /// Zero-based page number sent with the next list request. OnGetListFinish increments it
        /// after every successful response, so it points one past the last page received. It is
        /// reset to 0 whenever the list is rebuilt from scratch.
        /// </summary>
        int PageIndex;
        /// <summary>
        /// A response holding exactly this many orders gets a load-more item. This value must match
        /// the 10 written into the QueryOrder2 URLs in GetList and OnClickLoadNextPage.
        /// </summary>
        int PageCount = 10;//每页几个
        /// <summary>
        /// Service filter sent as the second list parameter. Only OnServiceTab sets it, from the
        /// selected tab.
        /// </summary>
        int CurServiceType;
        /// <summary>
        /// Prepay id returned by the last successful PrePay request on either pay channel.
        /// </summary>
        string Preid;
        readonly UiClass Ui = new UiClass();
        readonly OrderDetailPanel UiDetail = new OrderDetailPanel();
        /// <summary>
        /// Role under which orders are listed and actions are posted. The shown code uses ST, SP or
        /// PP, and the field stays empty until OnOpen picks one.
        /// </summary>
        string CurRoleCode = string.Empty;
        /// <summary>
        /// Cache of every order currently listed, appended page by page. Find and FindOrder look
        /// orders up here, so an order missing from it cannot be shown in detail or paid.
        /// </summary>
        List<ClientOrderInfo> OrderListInfo = new List<ClientOrderInfo>();
        /// <summary>
        /// Order targeted by the item panel or action opened most recently. Many handlers overwrite
        /// it, so a panel's confirm step acts on whichever order opened a panel last.
        /// </summary>
        string CurPayOrderId = string.Empty;
        /// <summary>
        /// Order whose notes fill the note panel. It is kept separate from CurPayOrderId.
        /// </summary>
        string CurOrderGuid = string.Empty;
        /// <summary>
        /// When true, the next OnGetListFinish scrolls the list back to its top and records the new
        /// rest position. Load-more sets it to false so that appended pages keep the current
        /// scroll.
        /// </summary>
        bool NeedResetListPos = true;
        /// <summary>
        /// Local position of the scroll panel, captured after the last reset.
        /// OnOrderListDragFinished measures drags against it.
        /// </summary>
        Vector3 OrderListInitPos = Vector3.zero;
        /// <summary>
        /// Side length used for note thumbnails, their colliders, and the starting size of a tapped
        /// image preview.
        /// </summary>
        int ImgWidth = 300;
        public OrderListWnd()
        {
            ;
        }

        public override string PrefabName
        {
            get { return "OrderListWndV2"; }
        }

        /// <summary>
        /// Lists both binders so that the base window resolves the main window fields and the order
        /// detail fields.
        /// </summary>
        protected override void OnBindUi()
        {
            AUi = new AUiClass[] { Ui, UiDetail};
        }

        /// <summary>
        /// Runs after binding. The pay and detail panels start hidden here, while OnOpen hides the
        /// other panels on every open.
        /// </summary>
        protected override void OnBindUiFinish()
        {
            Ui.PanelPay.SetActive(false);
            Ui.OrderDetail.SetActive(false);
        }

        /// <summary>
        /// Resets list state for a fresh open. The list is not requested here: selecting the first
        /// tab at the end, which is bound to OnServiceTab, drives the first load.
        /// </summary>
        protected override void OnOpen()
        {
            OrderListInfo.Clear();
            PageIndex = 0;
            CurRoleCode = string.Empty;
            Ui.PayCheck.SetActive(false);
            Ui.PanelSetService.SetActive(false);
            Ui.PanelSetProduct.SetActive(false);
            Ui.PanelNoteList.SetActive(false);
            Ui.PanelMoneyPay.SetActive(false);
            Ui.LbName.text = LocalSaveData.Instance.LoginInfo.PartnerName;
            // With no roles the method stops here, so no role icon, search handler or drag handler
            // is set and no tab is selected.
            if (LocalSaveData.Instance.LoginInfo.RoleCodes.Count == 0)
            {
                return;
            }
            // ST wins whenever it is present; otherwise the first listed role is used. For
            // example, roles [SP, PP] give SP.
            if (LocalSaveData.Instance.LoginInfo.RoleCodes.Contains("ST"))
            {
                CurRoleCode = "ST";
            }
            else
            {
                CurRoleCode = LocalSaveData.Instance.LoginInfo.RoleCodes[0];
            }
            // Hides the alternate-role popup that OnSelectRoleImg fills.
            Ui.OtherRoleImgs[0].gameObject.SetActive(false);
            Ui.OtherRoleImgs[1].gameObject.SetActive(false);
            //更新角色
            switch (CurRoleCode)
            {
                // A role code outside these three cases leaves the prefab's sprite unchanged.
                case "ST": Ui.RoleImg.spriteName = "终端店A";
                    break;
                case "SP": Ui.RoleImg.spriteName = "服务店A";
                    break;
                case "PP": Ui.RoleImg.spriteName = "产品商A";
                    break;
            }

            // Submitting the search box either reloads the normal list (when the text is blank) or
            // runs a keyword search.
            Ui.InputSearch.onSubmit.Add(new EventDelegate(OnInputSearch));
            Ui.OrderListScroll.onDragFinished = OnOrderListDragFinished;
            Ui.ToggleServiceTab[0].value = true;
        }

        /// <summary>
        /// Only logs. It measures how far the scroll panel's y has dropped below OrderListInitPos
        /// and reports moves larger than 100 units.
        /// </summary>
        void OnOrderListDragFinished()
        {
            float l = OrderListInitPos.y - Ui.OrderListScroll.transform.localPosition.y;
            if (l > 100)
            {
                Debug.LogFormat("OnOrderListDragFinished  {0} {1}", Ui.OrderListScroll.transform.localPosition.y, l);
            }
        }

        void OnInputSearch()
        {
            // Whitespace-only text counts as empty; for example, "  " reloads page 0 of the normal
            // list instead of searching.
            if (Ui.InputSearch.value.Trim().Length == 0)
            {
                OrderListInfo.Clear();
                PageIndex = 0;
                NeedResetListPos = true;
                WindowHelper.StartCoroutine(GetList(0, CurRoleCode));
            }
            else
            {
                // Closes the detail so it does not keep showing an order that may be absent from
                // the search results.
                Ui.OrderDetail.SetActive(false);
                WindowHelper.StartCoroutine(SearchList(0, Ui.InputSearch.value.Trim()));
            }
        }
        /// <summary>
        /// Clears the list items, waits delay seconds, then requests page PageIndex of roleCode's
        /// orders for CurServiceType. It does not clear OrderListInfo, so callers clear it first.
        /// The coroutine ends right after sending, and OnGetListFinish handles the response.
        /// </summary>
        IEnumerator GetList(float delay, string roleCode)
        {
            Global.ClearGameObjectChild(Ui.OrderList.gameObject);
            yield return new WaitForSeconds(delay);
            HttpNetClient.Instance.HttpGet(new RequestState()
            {
                Action = string.Format("QueryOrder2/{0}/{1}/{2}/10", roleCode, CurServiceType, PageIndex),
                Controller = "MobileApiV2",
                OnFinish = OnGetListFinish,
                OnErr = state =>
                {
                    // On failure the whole load is retried after 10 seconds with the same role,
                    // and this repeats until a request succeeds. A failure leaves PageIndex
                    // unchanged, so the same page is requested again.
                    WindowHelper.StartCoroutine(GetList(10f, roleCode));
                }
            }, true);
            yield break;
        }

        /// <summary>
        /// Replaces the list with orders matching keywork. The results go through OnGetListFinish
        /// like a normal page: the page counter advances, and a load-more item appears if exactly
        /// PageCount orders come back.
        /// </summary>
        IEnumerator SearchList(float delay, string keywork)
        {
            Global.ClearGameObjectChild(Ui.OrderList.gameObject);
            yield return new WaitForSeconds(delay);
            // The cache is cleared only after the delay, so it is emptied just before the search
            // request is sent.
            OrderListInfo.Clear();
            NeedResetListPos = true;
            HttpNetClient.Instance.HttpGet(new RequestState()
            {
                Action = string.Format("SearchOrder/{0}", keywork),
                Controller = "MobileApiV2",
                OnFinish = OnGetListFinish,
                OnErr = state =>
                {
                    // A failed search is not retried; only a toast is shown.
                    Global.PluginMakeToast("网络错误");
                }
            }, true);
            yield break;
        }

        /// <summary>
        /// Public entry point that shows the payment check panel with its spinner and starts
        /// polling the given prepay id.
        /// </summary>
        public void PluginUpdateOrderItem(string preId)
        {
            Ui.PayCheck.SetActive(true);
            Ui.PayCheckCheckingImg.SetActive(true);
            StartCoroutine(CheckPayStatus(preId));
        }

        /// <summary>
        /// Polls PrePayCheck once a second. Any response other than the exact text 支付完成 starts
        /// another check, so polling runs until that text arrives or a request errors.
        /// </summary>
        IEnumerator CheckPayStatus(string preId)
        {
            yield return new WaitForSeconds(1);

            HttpPost(new RequestState()
            {
                Action = string.Format("PrePayCheck/{0}", preId),
                Controller = "MobileApiV2",
                OnFinish = state =>
                {
                    //支付成功
                    if (state.ResponseData.Equals("支付完成"))
                    {
                        Ui.PayCheckCheckingLabel.text = "支付完成";
                        Ui.PayCheckCheckingImg.SetActive(false);
                        // The order refreshed is CurPayOrderId, not preId, so this relies on
                        // CurPayOrderId still naming the order that was paid.
                        StartCoroutine(UpdateOrderItem(CurPayOrderId));
                }
                    else
                    {
                        StartCoroutine(CheckPayStatus(preId));
                    }
                },
                OnErr = state => { Global.PluginMakeToast("网络错误"); }
            });
        }

        /// <summary>
        /// Refetches one order by GUID and applies it to the cache and to its list item. The
        /// coroutine itself yields nothing; all the work happens in the HTTP callback.
        /// </summary>
        public IEnumerator UpdateOrderItem(string orderId)
        {
            HttpNetClient.Instance.HttpGet(new RequestState()
            {
                Action = string.Format("QueryOrder3/{0}/{1}", orderId, CurRoleCode),
                Controller = "MobileApiV2",
                OnFinish = state =>
                {
                    var res = state.Deserialize<QueryOrderResult>().Orders;
                    // Any result other than exactly one order, including none, leaves the cache
                    // and the UI untouched.
                    if (res.Count != 1)
                    {
                        return;
                    }
                    var o = res[0];
                    //更新缓存
                    for (int i = 0; i < OrderListInfo.Count; i++)
                    {
                        // Every cache entry with this GUID is replaced, so duplicates left by
                        // overlapping page loads all receive the new data.
                        if (OrderListInfo[i].OrderGuid == orderId)
                        {
                            OrderListInfo[i] = o;
                        }
                    }
                    //更新ui
                    var go = Global.FindGameObject(Ui.OrderList.gameObject, o.OrderGuid);
                    // List items are named by OrderGuid in OnGetListFinish. An order with no item
                    // currently in the list is updated only in the cache.
                    if (go != null)
                    {
                        UpdateOrderListItem(go, o);
                    }
                }, OnErr = (state) =>
                {
                    Global.PluginMakeToast("网络错误");
                },
            }, true);
            yield break;
        }
        /// <summary>
        /// Shared completion handler for list, search and load-more requests. It advances
        /// PageIndex, appends the page to the cache and builds one item per order. The load-more
        /// item is added only when the page was full: 23 orders arrive as 10, 10 and 3, and no
        /// load-more item follows the third page.
        /// </summary>
        void OnGetListFinish(RequestState state)
        {
            PageIndex++;
            var temp = state.Deserialize<QueryOrderResult>().Orders;
            OrderListInfo.AddRange(temp);
            var pl = Resources.Load<GameObject>("ListItem2/OrderListItem");
            var pl3 = Resources.Load<GameObject>("ListItem2/OrderListItemLast");
            foreach (var o in temp)
            {
                var go = NGUITools.AddChild(Ui.OrderList.gameObject, pl);
                // Naming the item by OrderGuid lets OnClickShowOrderInfo and UpdateOrderItem find
                // it later.
                go.name = o.OrderGuid;
                UpdateOrderListItem(go, o);
            }

            if (temp.Count == PageCount)
            {
                var go = NGUITools.AddChild(Ui.OrderList.gameObject, pl3);
                // Clicking the load-more item requests the next page and destroys the item itself.
                UIEventListener.Get(go).onClick = OnClickLoadNextPage;
            }
            // Reposition lays out the newly added children before the scroll reset reads
            // positions.
            Ui.OrderList.Reposition();
            if (NeedResetListPos)
            {
                Ui.OrderListScroll.ResetPosition();
                // Recorded only after a reset, so appended pages keep the rest position of the
                // first page.
                OrderListInitPos = Ui.OrderListScroll.transform.localPosition;
               Debug.LogFormat("lp : {0} ", Ui.OrderListScroll.transform.localPosition);
            }
        }

        /// <summary>
        /// Fills a list item from an order; it serves both first builds and in-place refreshes. The
        /// action buttons are shown first, then hidden again unless some operation in o.Operations
        /// maps to them.
        /// </summary>
        void UpdateOrderListItem(GameObject obj, ClientOrderInfo o)
        {
            Global.FindComponent<UILabel>(obj, "LbProduct").text = o.ProductInfo;
            Global.FindComponent<UILabel>(obj, "LbCar").text = string.Format("车   型:    {0}", o.CarInfo);
            Global.FindComponent<UILabel>(obj, "LbCarNumber").text = string.Format("车牌号:    {0}", o.CustomerCarNumber);
            Global.FindComponent<UILabel>(obj, "LbContact").text = string.Format("联系人:    {0}", o.CustomerName);
            // "f0" rounds PriceShow to a whole number; for example, 129.6 shows as 130.
            Global.FindComponent<UILabel>(obj, "LbPrice").text = string.Format("￥     {0:f0}", o.PriceShow);
            Global.FindComponent<UILabel>(obj, "LbShop").text = o.PartnerName1;
            Global.FindComponent<UILabel>(obj, "LbTime").text = string.Format("订单创建于 {0}", o.OrderTime);

            // The sprite is chosen from the upper-cased ServiceTypeId. An id that matches no case
            // keeps the item's current sprite.
            switch (o.ServiceTypeId.ToUpper())
            {
                case "8F6EC50B-B13E-440C-A1F8-17215A5AB3C8":
                    //美容
                    Global.FindComponent<UISprite>(obj, "ServiceTypeImg").spriteName = "Order_list_美容";
                    break;
                //改装 &ww &wt &t2 &w2
                case "D3164431-B26E-43A9-A782-232160A6CFC6":
                case "49F86938-3B14-48A6-8E93-38616D644D01":
                case "AFE62B52-6C15-4A8F-8BBB-D1591CDBFB6D":
                case "431684D2-545C-409A-B29C-F30B47717AD4":
                    Global.FindComponent<UISprite>(obj, "ServiceTypeImg").spriteName = "Order_list_改装";
                    break;
                //维修
                case "08D58E88-86E4-4DDE-B0DB-CA061464A95D":
                    Global.FindComponent<UISprite>(obj, "ServiceTypeImg").spriteName = "Order_list_维修";
                    break;
            }

            // A LoadWebImg is added on every call, including refreshes of an existing item.
            var webImg = obj.GetComponentInChildren<UITexture>().gameObject.AddComponent<LoadWebImg>();
            webImg.Url = string.Format("{0}{1}/1", Global.ImgUrl, o.Img);

            // The item width is set to the scroll panel's width, truncated to an int.
            obj.GetComponent<UIWidget>().width = (int) Ui.OrderListScroll.gameObject.GetComponent<UIPanel>().width;
            UIEventListener.Get(obj).onClick = OnClickShowOrderInfo;
            Global.FindComponent<UILabel>(obj, "status").text = o.OrderShowStatus;

            var BtnNote = Global.FindGameObject(obj, "BtnNote");
            // The note button carries the order GUID in UiData, and OnBtnShowOrderNote reads it
            // back.
            BtnNote.AddMissingComponent<UiData>().StringData = o.OrderGuid;
            UIEventListener.Get(BtnNote).onClick = OnBtnShowOrderNote;

            var BtnBuy = Global.FindComponent<UISprite>(obj, "BtnBuy");
            var LbBtnBuy = Global.FindComponent<UILabel>(obj, "BtnBuy/Label");
            var BtnCancel = Global.FindGameObject(obj, "BtnCancel");
            var LbBtnCancel = Global.FindComponent<UILabel>(obj, "BtnCancel");
            // The action handlers read the order GUID from UiData rather than from the item's
            // name.
            BtnBuy.gameObject.AddMissingComponent<UiData>().StringData = o.OrderGuid;
            BtnCancel.gameObject.AddMissingComponent<UiData>().StringData = o.OrderGuid;
            // Both buttons are re-enabled before the loop because an earlier state of a refreshed
            // item may have hidden them.
            BtnBuy.gameObject.SetActive(true);
            BtnCancel.gameObject.SetActive(true);

            var buyShown = false;
            var cancelShown = false;
            // Buy-side operations (WaitPay, Accept, SetServiceTime, SetProductTime) share BtnBuy,
            // and cancel-side ones (Decline, Cancel) share BtnCancel. When several operations map
            // to one button, the last one in the list sets its label and handler. Other operations
            // are ignored.
            foreach (var oper in o.Operations)
            {
                switch (oper.Oper)
                {
                    case EnumOrderOperation.WaitPay:
                        buyShown = true;
                        LbBtnBuy.text = oper.OperName;
                        UIEventListener.Get(BtnBuy.gameObject).onClick = OnClickPay;
                        break;
                    case EnumOrderOperation.Accept:
                        buyShown = true;
                        LbBtnBuy.text = oper.OperName;
                        UIEventListener.Get(BtnBuy.gameObject).onClick = OnClickAgree;
                        break;
                    case EnumOrderOperation.Decline:
                        cancelShown = true;
                        LbBtnCancel.text = oper.OperName;
                        UIEventListener.Get(BtnCancel).onClick = OnClickReject;
                        break;
                    case EnumOrderOperation.Cancel:
                        cancelShown = true;
                        LbBtnCancel.text = oper.OperName;
                        UIEventListener.Get(BtnCancel).onClick = OnClickCancel;
                        break;
                    case EnumOrderOperation.SetServiceTime:
                        buyShown = true;
                        LbBtnBuy.text = oper.OperName;
                        UIEventListener.Get(BtnBuy.gameObject).onClick = OnShowSetService;
                        break;
                    case EnumOrderOperation.SetProductTime:
                        buyShown = true;
                        LbBtnBuy.text = oper.OperName;
                        UIEventListener.Get(BtnBuy.gameObject).onClick = OnShowSetProduct;
                        break;
                }
            }
            if (!buyShown)
            {
                BtnBuy.gameObject.SetActive(false);
            }
            if (!cancelShown)
            {
                BtnCancel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Only records the target order and opens the express-entry panel; OnSetProduct sends the
        /// data.
        /// </summary>
        void OnShowSetProduct(GameObject go)
        {
            CurPayOrderId = go.GetComponent<UiData>().StringData;
            Ui.PanelSetProduct.SetActive(true);
        }

        /// <summary>
        /// Opens the set-service panel for the chosen order. The order's SetServiceTime operation
        /// decides whether the price may be edited; without a cached order or that operation, the
        /// method only logs and returns.
        /// </summary>
        void OnShowSetService(GameObject go)
        {
            CurPayOrderId = go.GetComponent<UiData>().StringData;
            var o = FindOrder(CurPayOrderId);
            if (o == null)
            {
                Debug.LogFormat("订单未找到");
                return;
            }
            ClientOrderOperation op = null;
            foreach (var oper in o.Operations)
            {
                if (oper.Oper == EnumOrderOperation.SetServiceTime)
                {
                    op = oper;
                    break;
                }
            }
            if (op == null)
            {
                Debug.LogFormat("订单未找到");
                return;
            }
            // With ChangePrice, the hint reads 1 to ServicePrice and the price input is enabled; a
            // price of 300 shows "1-300". Without it, the hint is "300-300" and the input is
            // disabled.
            if (op.ChangePrice)
            {
                Ui.PanelSetServiceLbRange.text = string.Format("1-{0}",o.ServicePrice.ToString("f0"));
                Ui.PanelSetServiceLbPrice.enabled = true;
            }
            else
            {
                Ui.PanelSetServiceLbRange.text = string.Format("{0}-{0}",o.ServicePrice.ToString("f0"));
                Ui.PanelSetServiceLbPrice.enabled = false;
            }
            // The price is prefilled with the whole-number ServicePrice. OnSetService later
            // subtracts the entered value from ServicePrice.
            Ui.PanelSetServiceLbPrice.value = o.ServicePrice.ToString("f0");
            Ui.PanelSetService.SetActive(true);
            // Defaults to today as year-month-day without zero padding, the same format the
            // calendar callback writes.
            Ui.PanelSetServiceLbTime.text = DateTime.Now.ToString("yyyy-M-d");
        }

        /// <summary>
        /// Sends the same request as GetList but keeps the existing items, so the next page is
        /// appended. Setting NeedResetListPos to false keeps the current scroll position.
        /// </summary>
        void OnClickLoadNextPage(GameObject go)
        {
            Destroy(go);
            NeedResetListPos = false;
            HttpNetClient.Instance.HttpGet(new RequestState()
            {
                Action = string.Format("QueryOrder2/{0}/{1}/{2}/10", CurRoleCode, CurServiceType, PageIndex),
                Controller = "MobileApiV2",
                OnFinish = OnGetListFinish,
                OnErr = state =>
                {
                    // A failure falls back to GetList after 10 seconds. GetList clears the
                    // displayed items and requests the current PageIndex, while the cache is kept.
                    WindowHelper.StartCoroutine(GetList(10, CurRoleCode));
                }
            }, true);
        }

        /// <summary>
        /// Asks for confirmation, then posts ConfirmOrder for the button's order. The item is
        /// refreshed whatever the response text, and any text other than ok is shown as a toast.
        /// </summary>
        void OnClickAgree(GameObject go)
        {
            var orderId = go.GetComponent<UiData>().StringData;
            Global.PluginConfirm("确认", string.Empty, () =>
            {

                HttpPost(new RequestState()
                {
                    Action = string.Format("ConfirmOrder/{0}/{1}/{2}", LocalSaveData.Instance.LoginInfo.LoginId, orderId, CurRoleCode),
                    Controller = "MobileApiV2",
                    OnFinish = state =>
                    {
                        if (state.ResponseData == "ok")
                        {
                            Debug.LogFormat("ConfirmOrder ok");
                        }
                        else
                        {
                            Global.PluginMakeToast(state.ResponseData);
                        }
                        WindowHelper.StartCoroutine(UpdateOrderItem(orderId));
                    },
                    OnErr = state =>
                    {
                        Global.PluginMakeToast("网络错误");
                    },
                });
            });
        }

        /// <summary>
        /// Linear scan that returns the first cached order with this GUID, or null when there is
        /// none.
        /// </summary>
        ClientOrderInfo Find(string orderId)
        {
            foreach (var keyValuePair in OrderListInfo)
            {
                if (keyValuePair.OrderGuid == orderId)
                {
                    return keyValuePair;
                }
            }
            return null;
        }

        /// <summary>
        /// Item click handler. The item's name is its OrderGuid, so the name becomes CurPayOrderId
        /// and the detail panel opens for that cached order.
        /// </summary>
        void OnClickShowOrderInfo(GameObject go)
        {
            CurPayOrderId = go.name;
            var o = Find(CurPayOrderId);
            if (o == null)
            {
                return;
            }
            WindowHelper.StartCoroutine(ShowOrderDetailInfo(o));
        }

        /// <summary>
        /// Fills the detail panel from a cached order. It is written as a coroutine and waits one
        /// frame at the end, after all fields have been set.
        /// </summary>
        IEnumerator ShowOrderDetailInfo(ClientOrderInfo o)
        {
            Ui.OrderDetail.SetActive(true);
            switch (o.ServiceTypeId.ToUpper())
            {
                case "8F6EC50B-B13E-440C-A1F8-17215A5AB3C8":
                    //美容
                    Ui.DetailServiceTypeImg.spriteName = "Order_list_美容";
                    break;
                //改装 &ww &wt &t2 &w2
                case "D3164431-B26E-43A9-A782-232160A6CFC6":
                case "49F86938-3B14-48A6-8E93-38616D644D01":
                case "AFE62B52-6C15-4A8F-8BBB-D1591CDBFB6D":
                case "431684D2-545C-409A-B29C-F30B47717AD4":
                    Ui.DetailServiceTypeImg.spriteName = "Order_list_改装";
                    break;
                //维修
                case "08D58E88-86E4-4DDE-B0DB-CA061464A95D":
                    Ui.DetailServiceTypeImg.spriteName = "Order_list_维修";
                    break;
            }
            UiDetail.LbMoney.text = string.Format("￥ {0:f0}", o.PriceShow);
            UiDetail.LbStatus.text = o.OrderShowStatus;

            // Each contact field is written to both a label and an input on the same object (i1 to
            // i5). The inputs therefore start with the server values that OnBtnUpdateContactInfo
            // may send back.
            var input = UiDetail.CarInfosInput[0];
                var s = o.CustomerName;
                UiDetail.CarInfos[0].text = s;
                input.value = s;
            input = UiDetail.CarInfosInput[1];
                s = o.CustomerPhone;
                UiDetail.CarInfos[1].text = s;
                input.value = s;
            
            input = UiDetail.CarInfosInput[2];
                s = o.CarInfo;
                UiDetail.CarInfos[2].text = s;
                input.value = s;

            input = UiDetail.CarInfosInput[3];
                s = o.CustomerCarNumber;
                UiDetail.CarInfos[3].text = s;
                input.value = s;

            input = UiDetail.CarInfosInput[4];
                s = o.CustomerCarId;
                UiDetail.CarInfos[4].text = s;
                input.value = s;

            // Tap handlers are cleared first so a phone link from the previously shown order does
            // not survive when this order has no number.
            UIEventListener.Get(UiDetail.CarInfosInput[1].gameObject).onClick = null;
            if (!string.IsNullOrEmpty(o.CustomerPhone))
            {
                UIEventListener.Get( UiDetail.CarInfosInput[1].gameObject).onClick = go =>
                  {
                      // Builds a telprompt: URL for the customer phone and passes it to the plugin
                      // to open.
                      Global.PluginOpenUrl(string.Format("telprompt:{0}", o.CustomerPhone));
                  };
            }

            // The first service line is cleared rather than filled.
            UiDetail.ServiceInfo[0].text = string.Empty;
            UiDetail.ServiceInfo[1].text = o.ProductInfo;
            UiDetail.ServiceInfo[2].text = o.OrderDetailInfo;
            UiDetail.ServiceInfo[3].text = o.Note;

            UiDetail.ShopInfo[0].text = o.PartnerName1;
            UiDetail.ShopInfo[1].text = o.PartnerAddress1;
            UiDetail.ShopInfo[2].text = o.PartnerPhone1;
            UiDetail.ShopInfo[3].text = o.PartnerName2;
            UiDetail.ShopInfo[4].text = o.PartnerPhone2;

            UIEventListener.Get(UiDetail.ShopInfo[2].gameObject).onClick = null;
            if (!string.IsNullOrEmpty(o.PartnerPhone1))
            {
                UIEventListener.Get(UiDetail.ShopInfo[2].gameObject).onClick = go =>
                {
                    Global.PluginOpenUrl(string.Format("telprompt:{0}", o.PartnerPhone1));
                };
            }

            UIEventListener.Get(UiDetail.ShopInfo[4].gameObject).onClick = null;
            if (!string.IsNullOrEmpty(o.PartnerPhone2))
            {
                UIEventListener.Get(UiDetail.ShopInfo[4].gameObject).onClick = go =>
                {
                    Global.PluginOpenUrl(string.Format("telprompt:{0}", o.PartnerPhone2));
                };
            }

            UiDetail.OrderStatusLabel[0].text = string.Format("{0}", o.OrderId);
            UiDetail.OrderStatusLabel[1].text = string.Format("{0}", o.OrderTime);
            UiDetail.OrderStatusLabel[2].text = o.ClientReqTime;
            UiDetail.OrderStatusLabel[3].text =   o.ServiceTime;
            UiDetail.OrderStatusLabel[4].text =  o.ServiceDayCount ;
            // Shows "company (number)"; when both are empty it still prints " ()".
            UiDetail.OrderStatusLabel[5].text = string.Format("{0} ({1})", o.ExpressCompany, o.ExpressNum);

            // Handles at most four photos, matching the four image slots. Two photos fill slots 0
            // and 1, and the next loop clears slots 2 and 3.
            for (int i = 0; i < o.Photos.Count && i < 4; i++)
            {
                var photo = o.Photos[i];
                var webImg = UiDetail.Photos[i].gameObject.AddMissingComponent<LoadWebImg>();
                // The thumbnail URL uses a different suffix from the full preview built in
                // OnClickNoteImg.
                webImg.Url = string.Format("{0}{1}/5/300/200", Global.ImgUrl, photo);
                webImg.gameObject.AddComponent<UiTextureDestory>();
                Global.FindGameObject(UiDetail.Photos[i].gameObject, "c").SetActive(false);
                // The slot is renamed to the photo id so that OnClickNoteImg can build the preview
                // URL from go.name.
                UiDetail.Photos[i].name = photo;
                UIEventListener.Get(UiDetail.Photos[i].gameObject).onClick = OnClickNoteImg;
            }
            // Starts at Photos.Count, so nothing is cleared when there are four or more photos.
            for (int i = o.Photos.Count; i < 4; i++)
            {
                UIEventListener.Get(UiDetail.Photos[i].gameObject).onClick = null;
                UiDetail.Photos[i].mainTexture = null;
                Global.FindGameObject(UiDetail.Photos[i].gameObject, "c").SetActive(false);
            }
            yield return new WaitForEndOfFrame();
            yield break;
        }

        /// <summary>
        /// Opens a tap-to-dismiss preview of the tapped image, whose id comes from go.name. The
        /// preview starts as an ImgWidth square at the tapped image's position and tweens for one
        /// second to the origin and to the size of PanelImg's UIPanel.
        /// </summary>
        void OnClickNoteImg(GameObject go)
        {
            var newimg = NGUITools.AddChild<UITexture>(Ui.PanelImg);
            var webImg = newimg.gameObject.AddComponent<LoadWebImg>();
            var panel1 = Ui.PanelImg.GetComponent<UIPanel>();//装图片容器
            webImg.Url = string.Format("{0}{1}/5", Global.ImgUrl, go.name);
            UIEventListener.Get(newimg.gameObject).onClick = o1 => Destroy(newimg.gameObject);

            newimg.width = ImgWidth;
            newimg.height = ImgWidth;
            var bc = newimg.gameObject.AddComponent<BoxCollider>();
            // An oversized collider means a tap anywhere over the preview dismisses it.
            bc.size = new Vector3(4000, 4000);
            newimg.transform.position = go.transform.position;
            newimg.transform.localScale = Vector3.one;

            newimg.transform.DOMove(new Vector3(0, 0, 0), 1f);
            // Width and height are tweened separately to the panel size rounded up; a width of
            // 720.4 becomes 721.
            DOTween.To(() => newimg.width, value => { newimg.width = value; }, Mathf.CeilToInt(panel1.width), 1f);
            DOTween.To(() => newimg.height, value => { newimg.height = value; }, Mathf.CeilToInt(panel1.height), 1f);
        }

        /// <summary>
        /// Hides the detail and sets the window's return button back to leaving the window.
        /// </summary>
        public void OnHideOrderInfo(GameObject go)
        {
            Ui.OrderDetail.SetActive(false);
            UIEventListener.Get(Ui.BtnReturn).onClick = OnClickReturn;
        }

        /// <summary>
        /// Records the order and opens the pay channel chooser; the channel handlers read
        /// CurPayOrderId.
        /// </summary>
        void OnClickPay(GameObject go)
        {
            CurPayOrderId = go.GetComponent<UiData>().StringData;
            Ui.PanelPay.SetActive(true);
        }

        /// <summary>
        /// Used by the pay and set-service paths. It returns null when the order is not in the
        /// cache.
        /// </summary>
        ClientOrderInfo FindOrder(string orderId)
        {
            foreach (var keyValuePair in OrderListInfo)
            {
                if (keyValuePair.OrderGuid == orderId)
                {
                    return keyValuePair;
                }
            }
            return null;
        }

        /// <summary>
        /// Closes this window and opens the product list window.
        /// </summary>
        public void OnClickReturn(GameObject o)
        {
            Close();
            Window<ProductListWnd>.Instance.Open();
        }

        /// <summary>
        /// Pays CurPayOrderId through the wx channel. It first checks that the order is cached,
        /// that the app is not running in the editor, that the plugin reports wx installed, and
        /// that the order has a WaitPay operation. It then requests a prepay id and hands it to the
        /// plugin.
        /// </summary>
        public void OnWxPay(GameObject go)
        {
            var o = FindOrder(CurPayOrderId);
            if (o == null)
            {
                Debug.Log("order not find");
                return;
            }
            if (Application.isEditor)
            {
                Debug.LogFormat("editor 不能玩,{0}", o.Price);
                return;
            }

            Debug.Log("pay wx start");

            if (!Global.PluginIsWxInstall())
            {
                Global.PluginAlert("不能支付", "微信未安装");
                return;
            }
            // The WaitPay operation supplies the WorkFlowId that the prepay request needs. An
            // order without one is reported as being in the wrong state.
            ClientOrderOperation payOperation = null;
            foreach (var oper in o.Operations)
            {
                if (oper.Oper == EnumOrderOperation.WaitPay)
                {
                    payOperation = oper;
                    break;
                }
            }
            if (payOperation == null)
            {
                Global.PluginAlert("不能支付", "订单状态错误");
                return;
            }
            // PayMoney is the order price cast to float.
            HttpPost(new RequestState()
            {
                Action = string.Format("PrePay"),
                PostData = JsonWriter.Serialize(new Models.PrePay()
                {
                    OrderId = CurPayOrderId,
                    PayChannel = "wx",
                    PayMoney = (float)o.Price,
                    WorkFlowId = payOperation.WorkFlowId
                }),
                Controller = "MobileApiV2",
                OnFinish = state =>
                {
                    Preid = state.ResponseData;
                    // An empty prepay id stops here, leaving the channel chooser open.
                    if (string.IsNullOrEmpty(Preid))
                    {
                        Global.PluginMakeToast("预支付失败");
                        return;
                    }
                    Ui.PanelPay.SetActive(false);
                    Debug.Log("pay ali start");
                    // Dashes are stripped from the id. Dev users send the amount "1" and have the
                    // price appended to the description.
                    if (LocalSaveData.Instance.LoginInfo.isDevUser)
                    {
                        Global.PluginPayWx(Preid.Replace("-", string.Empty), o.ProductInfo + ", " + o.Price.ToString("f0"), o.CarInfo, "1");
                    }
                    else
                    {
                        // The amount is Price times 100, formatted with no decimals; 12.5 becomes
                        // "1250".
                        Global.PluginPayWx(Preid.Replace("-", string.Empty), o.ProductInfo, o.CarInfo, (o.Price * 100).ToString("f0"));
                    }
                },
                OnErr = state =>
                {
                }
            });
        }

        /// <summary>
        /// Switches from the channel chooser to the balance panel and shows the order price. The
        /// current balance fills in when QueryPartnerMoney returns. The payment itself is sent from
        /// OnClickConfirmMoneyPay.
        /// </summary>
        public void OnMoneyPay(GameObject go)
        {
            Ui.PanelPay.SetActive(false);
            var o = FindOrder(CurPayOrderId);
            if (o == null)
            {
                Debug.Log("order not find");
                return;
            }
            Ui.PanelMoneyPay.SetActive(true);
            // Cleared first so a balance from an earlier open does not show while the query is
            // running.
            Ui.PanelMoneyPayLbCurMoney.text = string.Empty;
            Ui.PanelMoneyPayLbOrderMoney.text = string.Format("￥{0}", o.Price);
            HttpPost(new RequestState()
            {
                Action = "QueryPartnerMoney",
                Controller = "MobileApiV2",
                OnFinish = state => { Ui.PanelMoneyPayLbCurMoney.text = string.Format("￥{0}", state.ResponseData); },
            });
        }

        /// <summary>
        /// Follows the same flow as OnWxPay on the ali channel, with no install check. In the
        /// editor it refreshes the order item instead of paying.
        /// </summary>
        public void OnAliPay(GameObject go)
        {
            var o = FindOrder(CurPayOrderId);
            if (o == null)
            {
                Debug.Log("order not find");
                return;
            }
            if (Application.isEditor)
            {
                StartCoroutine(UpdateOrderItem(o.OrderGuid));
                Debug.LogFormat("editor 不能玩 , {0} ", o.Price);
                return;
            }
            ClientOrderOperation payOperation = null;
            foreach (var oper in o.Operations)
            {
                if (oper.Oper == EnumOrderOperation.WaitPay)
                {
                    payOperation = oper;
                    break;
                }
            }
            if (payOperation == null)
            {
                Global.PluginAlert("不能支付", "订单状态错误");
                return;
            }
            HttpPost(new RequestState()
            {
                Action = string.Format("PrePay"),
                PostData = JsonWriter.Serialize(new Models.PrePay()
                {
                    OrderId = CurPayOrderId,
                    PayChannel = "ali",
                    PayMoney = (float)o.Price,
                    WorkFlowId = payOperation.WorkFlowId
                }),
                Controller = "MobileApiV2",
                OnFinish = state =>
                {
                    Preid = state.ResponseData;
                    if (string.IsNullOrEmpty(Preid))
                    {
                        Global.PluginMakeToast("预支付失败");
                        return;
                    }
                    Ui.PanelPay.SetActive(false);
                    Debug.Log("pay ali start");
                    // Dev users pay "0.01" and see the price in the description. Others pay Price
                    // with two decimals; 12.5 becomes "12.50".
                    if (LocalSaveData.Instance.LoginInfo.isDevUser)
                    {
                        Global.PluginPayAli(Preid, o.ProductInfo + ", "+ o.Price.ToString("f2"), o.CarInfo, "0.01");
                    }
                    else
                    {
                        Global.PluginPayAli(Preid, o.ProductInfo, o.CarInfo, o.Price.ToString("f2"));
                    }
                },
                OnErr = state =>
                {
                }
            });
        }

        /// <summary>
        /// Tapping the mask closes the channel chooser.
        /// </summary>
        public void OnClickPayMask(GameObject go)
        {
            Ui.PanelPay.SetActive(false);
        }

        /// <summary>
        /// Maps b1, b2 and b3 to ST, SP and PP, then reloads page 0. Any other name keeps the
        /// current role but still reloads.
        /// </summary>
        public void OnClickRoleBtn(GameObject go)
        {
            switch (go.name)
            {
                case "b1": CurRoleCode = "ST";
                    break;
                case "b2": CurRoleCode = "SP";
                    break;
                case "b3": CurRoleCode = "PP";
                    break;
            }

            OrderListInfo.Clear();
            PageIndex = 0;
            WindowHelper.StartCoroutine(GetList(0, CurRoleCode));
        }

        /// <summary>
        /// Routes the next picked photo to OnOrderPhotoEvent, then opens the picker with a fresh
        /// GUID.
        /// </summary>
        public void OnClickOrderAddImg(GameObject go)
        {
            MainScript.Instance.PhotoEvent = OnOrderPhotoEvent;
         Window<SelectImgWnd>.Instance.Open(Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Uploads a picked photo for CurPayOrderId, then refreshes that order. It does nothing
        /// once the window object is gone.
        /// </summary>
        void OnOrderPhotoEvent(string filePath)
        {
            if (WndObject == null)
            {
                return;
            }
            var fileName = Path.GetFileName(filePath);
            // The callback is cleared so that later picks are not routed here.
            MainScript.Instance.PhotoEvent = null;
            HttpNetClient.Instance.HttpPostFile(new RequestState()
            {
                Action = string.Format("AddOrderImg/{0}/{1}", fileName, CurPayOrderId),
                PostFile = filePath,
                Controller = "MobileApiV2",
                OnFinish = r =>
                {
                    Debug.Log("add img ok");
                    WindowHelper.StartCoroutine(UpdateOrderItem(CurPayOrderId));
                },
                OnErr = r =>
                {
                    Debug.Log("add img err");
                }
            });
        }

        /// <summary>
        /// Asks for confirmation, then posts RejectAnOrder for the button's order. The item is
        /// refreshed whatever the response text, and any other reply is shown as a toast.
        /// </summary>
        public void OnClickReject(GameObject go)
        {
            CurPayOrderId = go.GetComponent<UiData>().StringData;
            Global.PluginConfirm("确认?", string.Empty, () =>
            {
                HttpPost(new RequestState()
                {
                    Action = string.Format("RejectAnOrder/{0}/{1}/{2}", LocalSaveData.Instance.LoginInfo.LoginId, CurPayOrderId, CurRoleCode),
                    Controller = "MobileApiV2",
                    OnFinish = state =>
                    {
                        if (state.ResponseData == "\"ok\"")
                        {
                            Debug.LogFormat("RejectAnOrder ok");
                        }
                        else
                        {
                            Global.PluginMakeToast(state.ResponseData);
                        }
                        WindowHelper.StartCoroutine(UpdateOrderItem(CurPayOrderId));
                    },
                    OnErr = state =>
                    {
                        Global.PluginMakeToast("网络错误");
                    },
                });
            });
        }

        /// <summary>
        /// Same flow as OnClickReject, but posts CancelOrder.
        /// </summary>
        public void OnClickCancel(GameObject go)
        {
            CurPayOrderId = go.GetComponent<UiData>().StringData;
            Global.PluginConfirm("确认?", string.Empty, () =>
            {
                HttpPost(new RequestState()
                {
                    Action = string.Format("CancelOrder/{0}/{1}/{2}", LocalSaveData.Instance.LoginInfo.LoginId, CurPayOrderId, CurRoleCode),
                    Controller = "MobileApiV2",
                    OnFinish = state =>
                    {
                        if (state.ResponseData == "\"ok\"")
                        {
                            Debug.LogFormat("CancelOrder ok");
                        }
                        else
                        {
                            Global.PluginMakeToast(state.ResponseData);
                        }
                        WindowHelper.StartCoroutine(UpdateOrderItem(CurPayOrderId));
                    },
                    OnErr = state =>
                    {
                        Global.PluginMakeToast("网络错误");
                    },
                });
            });
        }

        /// <summary>
        /// Tab change handler. UIToggle.current is the toggle that fired; unchecked events return
        /// early, so only the newly selected tab reloads the list.
        /// </summary>
        public void OnServiceTab()
        {
            if (!UIToggle.current.value)
            {
                return;
            }
            // Orange highlight for the selected tab and grey for the others, built from 0-255
            // components divided by 255.
            var cs = new Color(229.0f / 255.0f, 108.0f / 255.0f, 26.0f / 255.0f);
            var ucl = new Color(93.0f / 255.0f, 93.0f / 255.0f, 93.0f / 255.0f);
            switch (UIToggle.current.name)
            {
                // Tabs map to service types as L1→0, L2→2, L3→1, L4→3, which is not tab order.
                case "L1":
                    Ui.ServiceTabLabels[0].color = cs;
                    Ui.ServiceTabLabels[0].effectColor = cs;
                    Ui.ServiceTabLabels[1].color = ucl;
                    Ui.ServiceTabLabels[1].effectColor = ucl;
                    Ui.ServiceTabLabels[2].color = ucl;
                    Ui.ServiceTabLabels[2].effectColor = ucl;
                    Ui.ServiceTabLabels[3].color = ucl;
                    Ui.ServiceTabLabels[3].effectColor = ucl;
                    CurServiceType = 0;
                    break;
                case "L2":
                    Ui.ServiceTabLabels[0].color = ucl;
                    Ui.ServiceTabLabels[0].effectColor = ucl;
                    Ui.ServiceTabLabels[1].color = cs;
                    Ui.ServiceTabLabels[1].effectColor = cs;
                    Ui.ServiceTabLabels[2].color = ucl;
                    Ui.ServiceTabLabels[2].effectColor = ucl;
                    Ui.ServiceTabLabels[3].color = ucl;
                    Ui.ServiceTabLabels[3].effectColor = ucl;
                    CurServiceType = 2;
                    break;
                case "L3":
                    Ui.ServiceTabLabels[0].color = ucl;
                    Ui.ServiceTabLabels[0].effectColor = ucl;
                    Ui.ServiceTabLabels[1].color = ucl;
                    Ui.ServiceTabLabels[1].effectColor = ucl;
                    Ui.ServiceTabLabels[2].color = cs;
                    Ui.ServiceTabLabels[2].effectColor = cs;
                    Ui.ServiceTabLabels[3].color = ucl;
                    Ui.ServiceTabLabels[3].effectColor = ucl;
                    CurServiceType = 1;
                    break;
                case "L4":
                    Ui.ServiceTabLabels[0].color = ucl;
                    Ui.ServiceTabLabels[0].effectColor = ucl;
                    Ui.ServiceTabLabels[1].color = ucl;
                    Ui.ServiceTabLabels[1].effectColor = ucl;
                    Ui.ServiceTabLabels[2].color = ucl;
                    Ui.ServiceTabLabels[2].effectColor = ucl;
                    Ui.ServiceTabLabels[3].color = cs;
                    Ui.ServiceTabLabels[3].effectColor = cs;
                    CurServiceType = 3;
                    break;
            }
            // Any tab change restarts from page 0 with the scroll reset.
            OrderListInfo.Clear();
            NeedResetListPos = true;
            PageIndex = 0;
            WindowHelper.StartCoroutine(GetList(0, CurRoleCode));
        }

        /// <summary>
        /// Builds the role popup from the user's roles among ST, SP and PP, in that order, minus
        /// the current role. Each remaining role goes into a slot named by its role code so that
        /// OnClickOtherRoleImg can read it. With one role or fewer, nothing happens.
        /// </summary>
        public void OnSelectRoleImg(GameObject go)
        {
            if (LocalSaveData.Instance.LoginInfo.RoleCodes.Count <= 1)
            {
                return;
            }
            var o = new List<string>();
            if (LocalSaveData.Instance.LoginInfo.RoleCodes.Contains("ST"))
            {
                o.Add("ST");
            }
            if (LocalSaveData.Instance.LoginInfo.RoleCodes.Contains("SP"))
            {
                o.Add("SP");
            }
            if (LocalSaveData.Instance.LoginInfo.RoleCodes.Contains("PP"))
            {
                o.Add("PP");
            }
            // With two known roles, for example [ST, PP] with ST current, PP goes into slot 0 and
            // slot 1 is hidden.
            if (o.Count == 2)
            {
                Ui.OtherRoleImgs[0].gameObject.SetActive(true);
                Ui.OtherRoleImgs[1].gameObject.SetActive(false);
                o.Remove(CurRoleCode);
                var c = o[0];
                Ui.OtherRoleImgs[0].name = c;
                switch (c)
                {
                    case "ST":
                        Ui.OtherRoleImgs[0].spriteName = "终端店A";
                        break;
                    case "SP":
                        Ui.OtherRoleImgs[0].spriteName = "服务店A";
                        break;
                    case "PP":
                        Ui.OtherRoleImgs[0].spriteName = "产品商A";
                        break;
                }
            }
            // With three roles, two remain after removing the current one, and they fill both
            // slots in ST, SP, PP order.
            if (o.Count == 3)
            {
                Ui.OtherRoleImgs[0].gameObject.SetActive(true);
                Ui.OtherRoleImgs[1].gameObject.SetActive(true);
                o.Remove(CurRoleCode);
                for (int i = 0; i < 2; i++)
                {
                    var c = o[i];
                    Ui.OtherRoleImgs[i].name = c;
                    switch (c)
                    {
                        case "ST":
                            Ui.OtherRoleImgs[i].spriteName = "终端店A";
                            break;
                        case "SP":
                            Ui.OtherRoleImgs[i].spriteName = "服务店A";
                            break;
                        case "PP":
                            Ui.OtherRoleImgs[i].spriteName = "产品商A";
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Picking an alternate role hides the popup, switches the role and its icon, and reloads
        /// page 0.
        /// </summary>
        public void OnClickOtherRoleImg(GameObject go)
        {
            Ui.OtherRoleImgs[0].gameObject.SetActive(false);
            Ui.OtherRoleImgs[1].gameObject.SetActive(false);
            CurRoleCode = go.name;
            switch (go.name)
            {
                case "ST":
                    Ui.RoleImg.spriteName = "终端店A";
                    break;
                case "SP":
                    Ui.RoleImg.spriteName = "服务店A";
                    break;
                case "PP":
                    Ui.RoleImg.spriteName = "产品商A";
                    break;
            }
            OrderListInfo.Clear();
            NeedResetListPos = true;
            PageIndex = 0;
            WindowHelper.StartCoroutine(GetList(0, CurRoleCode));
        }

        /// <summary>
        /// Closes the set-service panel without sending anything.
        /// </summary>
        public void OnCloseSetService(GameObject go)
        {
            Ui.PanelSetService.SetActive(false);
        }

        /// <summary>
        /// The calendar callback writes the picked day in the same format used for the default.
        /// </summary>
        public void OnSelectServiceTime(GameObject go)
        {
            Window<CalendarWnd>.Instance.Open(d =>
              {
                  Ui.PanelSetServiceLbTime.text = d.ToString("yyyy-M-d");
              });
        }

        /// <summary>
        /// Sends the set-service form for CurPayOrderId, which must be a cached order. ChangeMoney
        /// is ServicePrice minus the entered price; 300 and 250 give 50. float.Parse throws on text
        /// that is not a number, and then no request is sent.
        /// </summary>
        public void OnSetService(GameObject go)
        {
            var o = FindOrder(CurPayOrderId);
            HttpPost(new RequestState()
            {
                Action = string.Format("OrderSetService"),
                PostData = JsonWriter.Serialize(new Models.OrderSetService()
                {
                    OrderId = CurPayOrderId,
                    ServiceDayCount = Ui.PanelSetServiceLbDayCount.value,
                    ServiceTime = Ui.PanelSetServiceLbTime.text,
                    ChangeMoney = o.ServicePrice - float.Parse(Ui.PanelSetServiceLbPrice.value),
                }),
                Controller = "MobileApiV2",
                OnFinish = (o1) =>
                {
                    Ui.PanelSetService.SetActive(false);
                    Global.PluginMakeToast("成功");
                    // Refreshes the item so its status and buttons match the new workflow step.
                    WindowHelper.StartCoroutine(UpdateOrderItem(CurPayOrderId));
                },
                OnErr = (o1) =>
                {
                    Global.PluginMakeToast(o1.ResponseData);
                }
            });
        }

        public void OnCloseSetProduct(GameObject go)
        {
            Ui.PanelSetProduct.SetActive(false);
        }

        /// <summary>
        /// Posts the two express fields for CurPayOrderId, Lb1 as the company and Lb2 as the
        /// number.
        /// </summary>
        public void OnSetProduct(GameObject go)
        {
            HttpPost(new RequestState()
            {
                Action = string.Format("OrderSetProduct"),
                PostData = JsonWriter.Serialize(new Models.OrderSetProduct()
                {
                    OrderId = CurPayOrderId,
                    ExpressCompany = Ui.OrderSetProductInfos[0].value,
                    ExpressNum = Ui.OrderSetProductInfos[1].value,
                }),
                Controller = "MobileApiV2",
                OnFinish = (o1) =>
                {
                    Ui.PanelSetProduct.SetActive(false);
                    Global.PluginMakeToast("成功");
                    WindowHelper.StartCoroutine(UpdateOrderItem(CurPayOrderId));
                },
                OnErr = (o1) =>
                {
                    Global.PluginMakeToast(o1.ResponseData);
                }
            });
        }

        /// <summary>
        /// Adds one to the day count. Text that does not parse as an int is left unchanged.
        /// </summary>
        public void OnSetServiceAddDay(GameObject go)
        {
            var s = Ui.PanelSetServiceLbDayCount.value;
            int val = 0;
            if (!int.TryParse(s, out val))
            {
                return;
            }
            Ui.PanelSetServiceLbDayCount.value = (val+1).ToString();
        }

        /// <summary>
        /// Subtracts one but never goes below 1; "3" becomes "2" and "1" stays "1".
        /// </summary>
        public void OnSetServiceReduceDay(GameObject go)
        {
            var s = Ui.PanelSetServiceLbDayCount.value;
            int val = 0;
            if (!int.TryParse(s, out val))
            {
                return;
            }
            if (val <= 1)
            {
                return;
            }
            Ui.PanelSetServiceLbDayCount.value = (val-1).ToString();
        }

        public void OnCheckBtnReturn(GameObject go)
        {
            // Only closes the check panel; a poll already running keeps going.
            Ui.PayCheck.SetActive(false);
        }

        /// <summary>
        /// Pays CurPayOrderId from the partner balance, sending a form-encoded body with orderid
        /// and rolecode.
        /// </summary>
        public void OnClickConfirmMoneyPay(GameObject go)
        {
            var form = new WWWForm();
            form.AddField("orderid", CurPayOrderId);
            form.AddField("rolecode", CurRoleCode);
            HttpPost(new RequestState()
            {
                Action = string.Format("PayMoney"),
                PostDataRaw = form,
                ReqContentType = "application/x-www-form-urlencoded",
                ResponseType = RequestState.EnumResponseType.String,
                Controller = "MobileApiV2",
                OnFinish = (o1) =>
                {
                    Ui.PanelMoneyPay.SetActive(false);
                    Global.PluginMakeToast("成功");
                    WindowHelper.StartCoroutine(UpdateOrderItem(CurPayOrderId));
                },
                OnErr = (o1) =>
                {
                    Global.PluginMakeToast(o1.ResponseData);
                }
            });
        }

        /// <summary>
        /// Tapping the mask closes the balance panel without paying.
        /// </summary>
        public void OnClickPayMoneyMask(GameObject go)
        {
            Ui.PanelMoneyPay.SetActive(false);
        }

        /// <summary>
        /// Sends the edited detail inputs back: index 0 is the name, 1 the phone, 3 the car number
        /// and 4 the car id. Index 2, the car info, is not sent.
        /// </summary>
        public void OnBtnUpdateContactInfo(GameObject go)
        {
            var form = new WWWForm();
            form.AddField("orderid", CurPayOrderId);
            form.AddField("carid", UiDetail.CarInfosInput[4].value);
            form.AddField("carnum", UiDetail.CarInfosInput[3].value);
            form.AddField("name", UiDetail.CarInfosInput[0].value);
            form.AddField("phone", UiDetail.CarInfosInput[1].value);
            HttpPost(new RequestState()
            {
                Action = string.Format("OrderSetContactInfo"),
                PostDataRaw = form,
                ReqContentType = "application/x-www-form-urlencoded",
                ResponseType = RequestState.EnumResponseType.String,
                Controller = "MobileApiV2",
                OnFinish = (o1) =>
                {
                    Global.PluginMakeToast("成功");
                    WindowHelper.StartCoroutine(UpdateOrderItem(CurPayOrderId));
                },
                OnErr = (o1) =>
                {
                    Global.PluginMakeToast(o1.ResponseData);
                }
            });
        }

        #region Note

        /// <summary>
        /// Reads the order GUID stored on the note button and loads that order's notes.
        /// </summary>
        void OnBtnShowOrderNote(GameObject go)
        {
            CurOrderGuid = go.GetComponent<UiData>().StringData;
            QueryOrderNote();
        }

        /// <summary>
        /// Clears the note list and requests the notes for CurOrderGuid from the MobileApi
        /// controller, not MobileApiV2.
        /// </summary>
        void QueryOrderNote()
        {
            Global.ClearGameObjectChild(Ui.NoteList.gameObject);
            HttpGet(new RequestState()
            {
                Action = string.Format("QueryOrderNote/{0}", CurOrderGuid),
                Controller = "MobileApi",
                OnFinish = OnGetRemarkFinish,
                OnErr = (o) =>
                {
                    Global.PluginMakeToast(o.ResponseData);
                }
            }, false);
        }
        /// <summary>
        /// Shows the note panel in place of the order list and builds one item per note. The image
        /// prefab is used only when the note has images.
        /// </summary>
        void OnGetRemarkFinish(RequestState state)
        {
            Ui.PanelNoteList.SetActive(true);
            Ui.OrderList.gameObject.SetActive(false);
            var res = state.Deserialize<QueryOrderNoteResult>().Orders;
            var pl2 = Resources.Load<GameObject>("ListItem2/OrderItemRemarkNoImg");
            var pl = Resources.Load<GameObject>("ListItem2/OrderItemRemark");
            foreach (var orderNoteInfo in res)
            {
                GameObject goadd = null;
                if (orderNoteInfo.Imgs.Count > 0)
                {
                    goadd = NGUITools.AddChild(Ui.NoteList.gameObject, pl);
                    var temptable = Global.FindComponent<UITable>(goadd, "PanelImgs/Tables");
                    foreach (var img in orderNoteInfo.Imgs)
                    {
                        // Each image gets a thumbnail with a trigger collider sized to ImgWidth. A
                        // tap opens the preview through OnClickNoteImg, which reads the image id
                        // from tex.name.
                        var tex = NGUITools.AddChild<UITexture>(temptable.gameObject);
                        tex.width = ImgWidth;
                        tex.height = ImgWidth;
                        var webImg = tex.gameObject.AddComponent<LoadWebImg>();
                        webImg.Url = string.Format("{0}{1}/5/300/300", Global.ImgUrl, img);
                        tex.depth = 10;
                        tex.name = img;

                        var bc = webImg.gameObject.AddComponent<BoxCollider>();
                        bc.size = new Vector3(ImgWidth, ImgWidth);
                        bc.isTrigger = true;
                        UIEventListener.Get(webImg.gameObject).onClick = OnClickNoteImg;
                    }
                }
                else
                {
                    goadd = NGUITools.AddChild(Ui.NoteList.gameObject, pl2);
                }
                // Labels l3, l1 and l2 hold the sender, the time and the message.
                Global.FindComponent<UILabel>(goadd, "l3").text = string.Format("{0}：", orderNoteInfo.SendName);
                Global.FindComponent<UILabel>(goadd, "l1").text = string.Format("时间：{0}", orderNoteInfo.CreateTime);
                Global.FindComponent<UILabel>(goadd, "l2").text = string.Format("备注：{0}", orderNoteInfo.Msg);
            }
            Ui.NoteList.Reposition();
        }

        /// <summary>
        /// Routes the next picked photo to OnFileSelect, then opens the picker.
        /// </summary>
        public void OnSelectPhoto(GameObject go)
        {
            MainScript.Instance.PhotoEvent = OnFileSelect;
            Window<SelectImgWnd>.Instance.Open(Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Uploads a picked file, then posts a note that carries only the file's name as Img. It
        /// stops if the window is gone or the file does not exist.
        /// </summary>
        public void OnFileSelect(string file)
        {
            if (WndObject == null)
            {
                return;
            }
            if (!File.Exists(file))
            {
                return;
            }
            // The name without its extension serves as both the upload id and the note's Img.
            var filename = Path.GetFileNameWithoutExtension(file);
            HttpNetClient.Instance.HttpPostFile(new RequestState()
            {
                Action = string.Format("AddOrderImg/{0}", filename),
                PostFile = file,
                Controller = "MobileApi",
                OnFinish = r =>
                {
                    Debug.Log("add img ok");
                    var dto = new Models.ClientOrderNoteReq()
                    {
                        Note = string.Empty,
                        OrderId = CurOrderGuid,
                        Img = filename,
                    };

                    HttpPost(new RequestState()
                    {
                        PostData = JsonWriter.Serialize(dto),
                        Action = "AddOrderNote",
                        Controller = "MobileApi",

                        OnFinish = (o) =>
                        {
                            // Re-enables the send button in case a text note was pending.
                            Ui.BtnSend.GetComponent<Collider>().enabled = true;
                            Ui.InputMsg.value = string.Empty;
                            Debug.Log("add note ok");
                            if (WndObject != null && this.WindowHelper != null)
                            {
                                QueryOrderNote();
                            }
                        },
                    });
                }
            });
            // Cleared as soon as the upload starts, not when it finishes.
            MainScript.Instance.PhotoEvent = null;
        }

        /// <summary>
        /// 发送信息
        /// </summary>
        /// <param name="go"></param>
        public void OnSendMsg(GameObject go)
        {
            // Posts the typed text as a note for CurOrderGuid; empty input is ignored. The send
            // button's collider is off while the request runs, which blocks double sends, and both
            // callbacks turn it back on.
            Debug.Log("on send msg");
            if (string.IsNullOrEmpty(Ui.InputMsg.value))
            {
                Debug.Log("on send msg  value == null");
                return;
            }
            Ui.BtnSend.GetComponent<Collider>().enabled = false;
            var dto = new Models.ClientOrderNoteReq()
            {
                Note = Ui.InputMsg.value,
                OrderId = CurOrderGuid,
            };
            HttpPost(new RequestState()
            {
                PostData = JsonWriter.Serialize(dto),
                Action = "AddOrderNote",
                Controller = "MobileApi",

                OnFinish = (o) =>
                {
                    Ui.BtnSend.GetComponent<Collider>().enabled = true;
                    Ui.InputMsg.value = string.Empty;
                    Debug.Log("add note ok");
                    // The note list is re-queried only if the window still exists when the reply
                    // arrives.
                    if (WndObject != null && this.WindowHelper != null)
                    {
                        QueryOrderNote();
                    }
                },
                OnErr = (o) =>
                {
                    Ui.BtnSend.GetComponent<Collider>().enabled = true;
                    Global.PluginMakeToast("网络错误");
                },
            });
        }

        /// <summary>
        /// Returns from the notes to the order list.
        /// </summary>
        public void OnClickReturnFromNote(GameObject go)
        {
            Ui.PanelNoteList.SetActive(false);
            Ui.OrderList.gameObject.SetActive(true);
        }
        #endregion

        /// <summary>
        /// Fields bound by path under the window prefab. An attribute with an event type binds the
        /// method whose name it gives as a string, so renaming a handler means updating its
        /// attribute.
        /// </summary>
        class UiClass : AUiClass
        {
            [NGuiPathAttrib("PanelSetService/bg/BtnCancel", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnCloseSetService")]
            public GameObject PanelSetServiceBtnCancel;
            [NGuiPathAttrib("PanelSetProduct/bg/BtnCancel", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnCloseSetProduct")]
            public GameObject PanelSetProductBtnCancel;

            [NGuiPathAttrib("Bg/Search")] public UIInput InputSearch;

            [NGuiPathAttrib("Bg/BtnReturn", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickReturn")]
            public GameObject BtnReturn;

            [NGuiPathAttrib("Bg/LbName")] public UILabel LbName;

            [NGuiPathAttrib("OrderDetail")] public GameObject OrderDetail;

            [NGuiPathAttrib("OrderDetail/Head/ServiceTypeImg")]
            public UISprite DetailServiceTypeImg;
            [NGuiPathAttrib("OrderDetail/Head/BtnClose", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnHideOrderInfo")]
            public GameObject BtnCloseDetail;

            //订单列表
            [NGuiPathAttrib("List/Panel/Table")] public UITable OrderList;
            /// <summary>
            /// OnGetListFinish resets this scroll view, and OnOrderListDragFinished reads its
            /// position.
            /// </summary>
            [NGuiPathAttrib("List/Panel")] public UIScrollView OrderListScroll;


            //订单支付
            [NGuiPathAttrib("PanelPay/bg/p1", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnWxPay")]
            public GameObject p1;
            [NGuiPathAttrib("PanelPay/bg/p2", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnAliPay")]
            public GameObject p2;
            [NGuiPathAttrib("PanelPay/bg/p3", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnMoneyPay")]
            public GameObject p3;

            [NGuiPathAttrib("PanelPay")]
            public GameObject PanelPay;

            [NGuiPathAttrib("PanelPay/Mask", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickPayMask")]
            public GameObject PayMask;

            /// <summary>
            /// L{0} with start 1 and end 4 yields L1 to L4. ServiceTabLabels below shares these
            /// paths, so index i is tab L(i+1).
            /// </summary>
            [NGuiPathAttrib("Bg/Tabs/L{0}", MutiFormatStart = 1, MutiFormatEnd = 4, ElementType = NGuiPathAttrib.EnumElementType.EventTabChange, EventCallBack = "OnServiceTab")]
            public UIToggle[] ToggleServiceTab;

            [NGuiPathAttrib("Bg/Tabs/L{0}", MutiFormatStart = 1, MutiFormatEnd = 4)]
            public UILabel[]  ServiceTabLabels;


            //订单图片
            [NGuiPathAttrib("PanelImg")]
            public GameObject PanelImg;

            /// <summary>
            /// Bg/h is bound both as the role sprite and as the click target that opens the role
            /// popup.
            /// </summary>
            [NGuiPathAttrib("Bg/h")]
            public UISprite RoleImg;
            [NGuiPathAttrib("Bg/h",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnSelectRoleImg")]
            public GameObject BtnSelectRoleImg;
            /// <summary>
            /// h2 and h3 are the two alternate-role slots that OnSelectRoleImg fills.
            /// </summary>
            [NGuiPathAttrib("Bg/h/Panel/h{0}", MutiFormatStart = 2, MutiFormatEnd = 3)]
            public UISprite[] OtherRoleImgs;
            [NGuiPathAttrib("Bg/h/Panel/h{0}", MutiFormatStart = 2, MutiFormatEnd = 3, ElementType = NGuiPathAttrib.EnumElementType.EventElementOnClick, EventCallBack = "OnClickOtherRoleImg")]
            public GameObject[] BtnOtherRoleImgs;

            //订单工作流更新面板
            [NGuiPathAttrib("PanelSetService")]
            public GameObject PanelSetService;
            /// <summary>
            /// The date label is itself clickable and opens the calendar.
            /// </summary>
            [NGuiPathAttrib("PanelSetService/bg/LbTime", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSelectServiceTime")]
            public UILabel PanelSetServiceLbTime;
            /// <summary>
            /// Same path as PanelSetServiceLbPrice below; the code reads only that one.
            /// </summary>
            [NGuiPathAttrib("PanelSetService/bg/LbPrice")]
            public UIInput PanelSetServicebgLbPrice;
            [NGuiPathAttrib("PanelSetService/bg/LbDayCount")]
            public UIInput PanelSetServiceLbDayCount;
            [NGuiPathAttrib("PanelSetService/bg/LbDayCount/B2", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSetServiceAddDay")]
            public GameObject PanelSetServiceBtnAddDay;
            [NGuiPathAttrib("PanelSetService/bg/LbDayCount/B1", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSetServiceReduceDay")]
            public GameObject PanelSetServiceBtnRedDay;
            [NGuiPathAttrib("PanelSetService/Mask")]
            public GameObject PanelSetServiceMask;
            [NGuiPathAttrib("PanelSetService/bg/BtnOk", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSetService")]
            public GameObject PanelSetServiceBtnOk;
            [NGuiPathAttrib("PanelSetService/bg/LbPrice")]
            public UIInput PanelSetServiceLbPrice;
            [NGuiPathAttrib("PanelSetService/bg/LbRange")]
            public UILabel PanelSetServiceLbRange;

            [NGuiPathAttrib("PanelSetProduct")]
            public GameObject PanelSetProduct;
            [NGuiPathAttrib("PanelSetProduct/bg/Lb{0}", MutiFormatStart = 1, MutiFormatEnd = 2)]
            public UIInput[] OrderSetProductInfos;
            [NGuiPathAttrib("PanelSetProduct/bg/BtnOk", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSetProduct")]
            public GameObject PanelSetProductBtnOk;
            [NGuiPathAttrib("PanelSetProduct/Mask")]
            public GameObject PanelSetProductMask;

            //检查支付详细
            [NGuiPathAttrib("PayCheck")]
            public GameObject PayCheck;
            /// <summary>
            /// Its text becomes 支付完成 when polling succeeds.
            /// </summary>
            [NGuiPathAttrib("PayCheck/Checking")]
            public UILabel PayCheckCheckingLabel;
            [NGuiPathAttrib("PayCheck/BtnReturn", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnCheckBtnReturn")]
            public GameObject PayCheckBtnReturn;
            [NGuiPathAttrib("PayCheck/Checking/r")]
            public GameObject PayCheckCheckingImg;

            //留言界面
            [NGuiPathAttrib("NoteList")]
            public GameObject PanelNoteList;
            [NGuiPathAttrib("NoteList/Panel/Table")]
            public UITable NoteList;

            [NGuiPathAttrib("NoteList/BtnSend", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSendMsg")]
            public GameObject BtnSend;
            [NGuiPathAttrib("NoteList/BtnAdd", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSelectPhoto")]
            public GameObject BtnSelectPhoto;
            [NGuiPathAttrib("NoteList/Input")]
            public UIInput InputMsg;
            [NGuiPathAttrib("NoteList/BtnReturn",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnClickReturnFromNote")]
            public GameObject NoteListBtnReturn;


            //金额支付
            [NGuiPathAttrib("PanelMoneyPay")]
            public GameObject PanelMoneyPay;
            [NGuiPathAttrib("PanelMoneyPay/BtnPay",NGuiPathAttrib.EnumElementType.EventElementOnClick,"OnClickConfirmMoneyPay")]
            public GameObject PanelMoneyPayBtnPay;
            [NGuiPathAttrib("PanelMoneyPay/LbCurMoney")]
            public UILabel PanelMoneyPayLbCurMoney;
            [NGuiPathAttrib("PanelMoneyPay/LbOrderMoney")]
            public UILabel PanelMoneyPayLbOrderMoney;
            [NGuiPathAttrib("PanelMoneyPay/Mask", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickPayMoneyMask")]
            public GameObject PayMoneyMask;
        }

        /// <summary>
        /// Detail panel bindings; each array's length follows its format range.
        /// </summary>
        class OrderDetailPanel : AUiClass
        {


            //订单详细信息
            [NGuiPathAttrib("OrderDetail/ScrollPanel/Bg/P1/l1")]
            public UILabel LbStatus;
            [NGuiPathAttrib("OrderDetail/ScrollPanel/Bg/P1/l2")]
            public UILabel LbMoney;
            /// <summary>
            /// CarInfos and CarInfosInput share the paths i1 to i5, so each label and input live on
            /// the same objects.
            /// </summary>
            [NGuiPathAttrib("OrderDetail/ScrollPanel/Bg/P2/i{0}", MutiFormatStart = 1, MutiFormatEnd = 5)]
            public UILabel[] CarInfos;
            [NGuiPathAttrib("OrderDetail/ScrollPanel/Bg/P2/i{0}", MutiFormatStart = 1, MutiFormatEnd = 5)]
            public UIInput[] CarInfosInput;
            [NGuiPathAttrib("OrderDetail/ScrollPanel/Bg/P3/i{0}", MutiFormatStart = 1, MutiFormatEnd = 4)]
            public UILabel[] ServiceInfo;
            [NGuiPathAttrib("OrderDetail/ScrollPanel/Bg/P4/i{0}", MutiFormatStart = 1, MutiFormatEnd = 5)]
            public UILabel[] ShopInfo;
            /// <summary>
            /// Img1 to Img4 are the four photo slots that ShowOrderDetailInfo fills.
            /// </summary>
            [NGuiPathAttrib("OrderDetail/ScrollPanel/Bg/P2/Img{0}", MutiFormatStart = 1, MutiFormatEnd = 4)]
            public UITexture[] Photos;
            /// <summary>
            /// Covers l1 to l7, of which ShowOrderDetailInfo sets the first six.
            /// </summary>
            [NGuiPathAttrib("OrderDetail/ScrollPanel/Bg/P5/l{0}", MutiFormatStart = 1, MutiFormatEnd = 7)]
            public UILabel[] OrderStatusLabel;

            [NGuiPathAttrib("OrderDetail/ScrollPanel/Bg/P2/btnUpdate", NGuiPathAttrib.EnumElementType.EventElementOnClick,
                "OnBtnUpdateContactInfo")]
            public GameObject UpdateBtn;



        }
    }


}
