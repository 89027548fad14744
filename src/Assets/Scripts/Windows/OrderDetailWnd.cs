/*
 * Shows one order's summary row and its note history in a table, and lets the user post text notes
 * or upload photos to that order. Open(ClientOrderInfo) stores the order in CurOrder before
 * opening, and OnOpen starts QueryMark, which clears the table, waits, then requests the notes;
 * OnGetRemarkFinish rebuilds the order row plus one row per note. A posted note or a finished
 * photo upload reruns QueryMark with no delay so the list refreshes. Tapping a note thumbnail
 * spawns an enlarged copy that animates toward the origin and is destroyed when tapped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts;
using Assets.Scripts.Models;
using Assets.Scripts.NetWork;
using Command;
using DG.Tweening;
using UnityEngine;
using Resources = UnityEngine.Resources;

namespace Assets.Scripts.Windows
{
	class OrderDetailWnd : Window<OrderDetailWnd>
	{
		/// <summary>
		/// OnBindUi hands this instance to AUi; the attributes on UiClass give each field's path
		/// and, for buttons, the name of the click handler on this window.
		/// </summary>
		private UiClass Ui = new UiClass();

		public override string PrefabName
		{
			get { return "OrderDetailWnd"; }
		}

		protected override void OnBindUi()
		{
			AUi = new[]{Ui};
		}

		protected override void OnOpen()
		{
			// With a delay of 1 the table is emptied at once and the request goes out one second
			// later.
			WindowHelper.StartCoroutine(QueryMark(1));
		}

		/// <summary>
		/// Builds the header row for CurOrder, so CurOrder must already be set, as
		/// Open(ClientOrderInfo) does; the price uses f0, so 199.4 shows as "￥ 199".
		/// </summary>
		private void CreateOrderInfoItem()
		{
			var item = Resources.Load<GameObject>("ListItem/OrderItem");
			var o = NGUITools.AddChild(Ui.OrderList.gameObject, item);
			Global.FindComponent<UILabel>(o, "l1").text = CurOrder.OrderId;
			Global.FindComponent<UILabel>(o, "l2").text = string.Format("{0} {1}", CurOrder.CarInfo, CurOrder.ProductInfo);
			Global.FindComponent<UILabel>(o, "l3").text = string.Format("￥ {0:f0}", CurOrder.PriceShow);

		    var btn = Global.FindGameObject(o, "btn");
			// The status is lower-cased first, so "WP" and "wp" both match; any other status
			// leaves l4 and the button as the prefab has them.
			switch (CurOrder.OrderStatus.ToLower())
			{
				case "wp": // 待支付
					UIEventListener.Get(btn).onClick = OnClickPay;
					// Renaming the button to the order id lets a click handler, which only
					// receives the GameObject, tell which order was clicked.
					btn.name = CurOrder.OrderId;
					Global.FindComponent<UILabel>(o, "l4").text = "待支付";
					break;
				case "hp": // 已支付
					Global.FindComponent<UILabel>(o, "l4").text = "已支付";
					btn.SetActive(false);
					break;
				case "en": // 已完成
					Global.FindComponent<UILabel>(o, "l4").text = "已完成";
					btn.SetActive(false);
					break;
				case "de":
					Global.FindComponent<UILabel>(o, "l4").text = "已作废";
					btn.SetActive(false);
					break;
			}

            // Takes the first UITexture in the row and loads ImgUrl + the order's Img + "/1" into
            // it.
            var img = o.GetComponentInChildren<UITexture>().gameObject.AddComponent<LoadWebImg>();
		    img.Url = string.Format("{0}{1}/1", Global.ImgUrl, CurOrder.Img);
		}

		private void OnClickPay(GameObject go)
		{
		}

	    /// <summary>
	    /// Clearing happens before the wait so old rows disappear right away; on a request error a
	    /// new QueryMark with a one-second delay starts, and this repeats until a request succeeds.
	    /// </summary>
	    private IEnumerator QueryMark(float delay)
	    {
	        Global.ClearGameObjectChild(Ui.OrderList.gameObject);
            yield return new WaitForSeconds(delay);
	        HttpGet(new RequestState
		    {
		        Action = string.Format("QueryOrderNote/{0}", CurOrder.OrderGuid),
                Controller = "MobileApi",
		        OnFinish = OnGetRemarkFinish,
                OnErr = o =>
                {
                    WindowHelper.StartCoroutine(QueryMark(1));
                }
		    });
	    }

        private void OnGetRemarkFinish(RequestState state)
        {
            // The order row is added before any note row, and Reposition at the end lays out all
            // of them together.
            CreateOrderInfoItem();

            var msgs = state.Deserialize<QueryOrderNoteResult>().Orders;
            var resPrefabNoImg = Resources.Load<GameObject>("ListItem/OrderItemRemarkNoImg");
            var resPrefabWithImg = Resources.Load<GameObject>("ListItem/OrderItemRemark");
            foreach (var msg in msgs)
            {
                GameObject o = null;
                // Notes with images use the prefab holding an image table, others the plain one;
                // both fill l1 with the time and l2 with the note text.
                if (msg.Imgs.Count > 0)
                {
                    o = NGUITools.AddChild(Ui.OrderList.gameObject, resPrefabWithImg);
                    var imgTables = Global.FindComponent<UITable>(o, "PanelImgs/Tables");
                    foreach (var imgUrl in msg.Imgs)
                    {
                        var img = NGUITools.AddChild<UITexture>(imgTables.gameObject);
                        // Each thumbnail is an ImgWidth square (300) with a collider of the same
                        // size so it can be tapped, while the URL asks for a 256 by 256 image.
                        img.width = ImgWidth;
                        img.height = ImgWidth;
                        var loadImg = img.gameObject.AddComponent<LoadWebImg>();
                        loadImg.Url = string.Format("{0}?fileId=5&fileName={1}&imgtype=1&width=256&heigth=256", Global.ImgUrl, imgUrl);
                        // The texture's name is set to the file name because OnClickNoteImg reads
                        // go.name to build the full-size URL.
                        img.name = imgUrl;
                        UIEventListener.Get(img.gameObject).onClick = OnClickNoteImg;
                        var cl = loadImg.gameObject.AddComponent<BoxCollider>();
                        cl.size = new Vector3(ImgWidth, ImgWidth);
                    }
                }
                else
                {
                    o = NGUITools.AddChild(Ui.OrderList.gameObject, resPrefabNoImg);
                }
                Global.FindComponent<UILabel>(o, "l1").text = string.Format("时间：{0}", msg.CreateTime);
                Global.FindComponent<UILabel>(o, "l2").text = string.Format("备注：{0}", msg.Msg);
            }
            Ui.OrderList.Reposition();
        }

		/// <summary>
		/// Each tap adds a new overlay under PanelImg, starting at the thumbnail's position with
		/// ImgWidth size, then tweening over one second to position (0,0,0) and to the panel's size
		/// rounded up.
		/// </summary>
		private void OnClickNoteImg(GameObject go)
		{
            var newimg = NGUITools.AddChild<UITexture>(Ui.PanelImg);
		    var loadimg = newimg.gameObject.AddComponent<LoadWebImg>();
		    var panel = Ui.PanelImg.GetComponent<UIPanel>();
		    loadimg.Url = string.Format("{0}?fileId=5&fileName={1}", Global.ImgUrl, go.name);
            UIEventListener.Get(newimg.gameObject).onClick = o =>
		    {
                Destroy(newimg.gameObject);
		    };
		    newimg.width = ImgWidth;
            newimg.height = ImgWidth;
		    var cl = newimg.gameObject.AddComponent<BoxCollider>();
		    // The collider is sized to the whole panel from the start, so a tap anywhere over it,
		    // even mid-animation, destroys the overlay.
		    cl.size = new Vector3(panel.width, panel.height);

		    newimg.transform.position = go.transform.position;
		    newimg.transform.localScale = Vector3.one;
            newimg.transform.DOMove(new Vector3(0, 0, 0), 1);
            DOTween.To(
                () => newimg.width,
                value => newimg.width = value,
                Mathf.CeilToInt(panel.width), 1);

		    DOTween.To(
		        () => newimg.height,
		        value => newimg.height = value,
		        Mathf.CeilToInt(panel.height), 1);
		}

		#region on click
		/// <summary>
		/// Closes this window with a rightward direction and opens the product list the same way.
		/// </summary>
		public void OnReturnMain(GameObject o)
		{
			Dir = WindowDir.Right;
			Close(0);

			Window<ProductListWnd>.Instance.Dir = WindowDir.Right;
			Window<ProductListWnd>.Instance.Open();
		}

		/// <summary>
		/// Returns to the order list with Show instead of Open.
		/// </summary>
		public void OnReturnOrderList(GameObject o)
		{
			Dir = WindowDir.Right;
			Close(0);

			Window<OrderListWnd>.Instance.Dir = WindowDir.Right;
			Window<OrderListWnd>.Instance.Show();
		}
		#endregion

		class UiClass : AUiClass
		{
			#region on click
			[NGuiPathAttrib("Bg/BtnMain", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnReturnMain")]
			public GameObject BtnMain;

			[NGuiPathAttrib("Bg/BtnReturn", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnReturnOrderList")]
			public GameObject BtnReturn;
			#endregion

			[NGuiPathAttrib("OrderList/Table")]
			public UITable OrderList;

		    [NGuiPathAttrib("Bg/BtnSelectPhoto", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSelectPhoto")]
		    public GameObject BtnSelectPhoto;

            [NGuiPathAttrib("Bg/InputMsg")]
            public UIInput InputMsg;

            [NGuiPathAttrib("Bg/BtnSend", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSendMsg")]
            public GameObject BtnSend;

            [NGuiPathAttrib("PanelImg")]
            public GameObject PanelImg;
		}

		#region other
		private Command.ClientOrderInfo CurOrder;

		public void Open(ClientOrderInfo o)
		{
			CurOrder = o;
			Open();
		}

	    /// <summary>
	    /// Does nothing in the editor; on device it registers OnFileSelect as the photo callback
	    /// and asks the plugin to pick a photo, passing a new GUID as 32 hex digits without
	    /// hyphens.
	    /// </summary>
	    public void OnSelectPhoto(GameObject go)
	    {
	        if (Application.isEditor)
	        {
	            return;
	        }
	        MainScript.Instance.PhotoEvent = OnFileSelect;
            Global.PluginSelectPhoto(Guid.NewGuid().ToString("n"));
	    }

		public void OnSendMsg(GameObject go)
		{
		    Debug.Log("on send msg");
            // Empty input is ignored without a request.
            if (String.IsNullOrEmpty(Ui.InputMsg.value))
            {
                Debug.Log("on send msg  value == null");
                return;
            }
		    // The send collider stays off until the post finishes or fails, so the note cannot be
		    // sent twice while a request is pending.
		    Ui.BtnSend.GetComponent<Collider>().enabled = false;
		    var req = new Models.ClientOrderNoteReq
		    {
                Note = Ui.InputMsg.value,
		        OrderId = CurOrder.OrderGuid
		    };
		    Debug.Log(string.Format("onsendmsg : {0}", PhotoFiles.Count));
            HttpNetClient.Instance.HttpPost(new RequestState
            {
                PostData = JsonFx.Json.JsonWriter.Serialize(req),
                Action = "AddOrderNote",
                Controller = "MobileApi",
                OnFinish = o =>
                {
                    Ui.BtnSend.GetComponent<Collider>().enabled = true;
                    Ui.InputMsg.value = String.Empty;
                    PhotoFiles.Clear();
                    Debug.Log("add note ok");
                    // The window may have been closed before the response arrives, so the refresh
                    // runs only while WndObject and WindowHelper exist.
                    if(WndObject != null && WindowHelper != null)
                        WindowHelper.StartCoroutine(QueryMark(0));
                },
                OnErr = o =>
                {
                    Ui.BtnSend.GetComponent<Collider>().enabled = true;
                    Global.PluginMakeToast("网络错误");
                }
            });
		}

        private List<string> PhotoFiles = new List<string>();
        /// <summary>
        /// Pixel size for thumbnails and for the starting size of the enlarged overlay.
        /// </summary>
        private int ImgWidth = 300;

        /// <summary>
        /// Ignores calls after the window is closed, files already listed in PhotoFiles, missing
        /// files, and extensions other than .png or .jpg, compared lower-cased so ".JPG" passes.
        /// </summary>
        public void OnFileSelect(string file)
        {
            if (WndObject == null) return;
            if (PhotoFiles.Contains(file))
            {
                return;
            }
            if (File.Exists(file) == false)
            {
                return;
            }
            var ext = (Path.GetExtension(file) ?? string.Empty).ToLower();
            Debug.Log(string.Format("selected file : {0}", file));
            switch (ext)
            {
                case ".png":
                case ".jpg":
                    break;
                default:
                    return;
            }
            // The upload has no error callback; only success triggers a refresh.
            HttpNetClient.Instance.HttpPostFile(new RequestState
            {
                Action = string.Format("AddOrderImg/{0}", CurOrder.OrderGuid),
                PostFile = file,
                Controller = "MobileApi",
                OnFinish = o =>
                {
                    Debug.Log("add img ok");
                    if (WndObject != null && WindowHelper != null)
                        WindowHelper.StartCoroutine(QueryMark(0));
                }
            });
            // The callback is cleared only after a file is posted; every early return above leaves
            // it registered.
            MainScript.Instance.PhotoEvent = null;
        }
		#endregion
	}
}
