using System.Linq;
using Xunit;

public class OrderListTests
{
    const string W = "WindowsRoot/OrderListWndV2/";
    /// <summary>
    /// T is the list's row table; D is the scroll area of the detail panel opened from a row.
    /// </summary>
    const string T = W + "List/Panel/Table/";
    const string D = W + "OrderDetail/ScrollPanel/Bg/";

    static Session OpenList()
    {
        var s = Session.AtHome("s5", T + "G-11");
        s.Run("wait 0.5");
        return s;
    }

    [Fact]
    public void ListsPagesSearchesAndSwitchesRole()
    {
        using (var s = OpenList())
        {
            // The first page holds G-11 but not G-1. That fits the page size of 10 seen in the
            // QueryOrder2 request below.
            var first = s.Run("show");
            Assert.Contains(T + "G-11/LbContact \"联系人:    Client 11\"", first);
            Assert.DoesNotContain(T + "G-1/", first);
            // OrderListItemLast loads the next page, which brings G-1 and its status label.
            s.Run("click " + T + "OrderListItemLast");
            Assert.Contains(T + "G-1/status \"已接单\"", s.WaitFor(T + "G-1/", 5));

            // The tabs are one group: after L2, a tap on L1 lists every service type again.
            s.Run("click " + W + "Bg/Tabs/L2");
            Assert.DoesNotContain(T + "G-11/", s.WaitFor(T + "G-10/", 5));
            s.Run("click " + W + "Bg/Tabs/L1");
            // Shown with empty text and [off], L2 was turned off by the tap on L1.
            Assert.Contains(W + "Bg/Tabs/L2 \"\" [off]", s.WaitFor(T + "G-11/", 5));

            // The search is submitted, not just typed. Once G-3 appears, the unmatched G-11 must
            // be gone.
            s.Run("type " + W + "Bg/Search A00003", "submit " + W + "Bg/Search");
            var found = s.WaitFor(T + "G-3/", 5);
            Assert.DoesNotContain(T + "G-11/", found);

            // Choosing SP in the h menu refetches the list as provider from offset 0, and each
            // row's buttons get the provider's labels.
            s.Run("click " + W + "Bg/h", "click " + W + "Bg/h/Panel/SP");
            var asProvider = s.WaitFor(T + "G-11/BtnBuy/Label", 5);
            Assert.Contains(T + "G-11/BtnBuy/Label \"接单\"", asProvider);
            Assert.Contains(T + "G-11/BtnCancel \"拒绝\"", asProvider);
            Assert.Contains("QueryOrder2/SP/0/0/10", s.Log);
        }
    }

    [Fact]
    public void OrderDetailWindowListsTheOrderAndItsNotesAndTakesNotes()
    {
        using (var s = Session.AtHome("s5", T + "G-11"))
        {
            const string O = "WindowsRoot/OrderDetailWnd/";
            // The "open" command takes the window name and a JSON argument. The window then asks
            // the server for the notes of that OrderGuid.
            s.Run("open OrderDetailWnd {\"OrderId\":\"20261200003\",\"OrderGuid\":\"G-3\",\"OrderStatus\":\"hp\",\"CarInfo\":\"Q5\",\"ProductInfo\":\"3M 1080\",\"PriceShow\":1300}");
            Assert.Contains(O + "OrderList/Table/OrderItem/l4 \"已支付\"", s.WaitFor(O + "OrderList/Table/OrderItem/l4", 5));
            Assert.Contains("QueryOrderNote/G-3", s.Log);
            // The first BtnSend goes out with the input empty. Assert.Single below proves that
            // only the typed note was stored.
            s.Run("click " + O + "Bg/BtnSend", "type " + O + "Bg/InputMsg hello", "click " + O + "Bg/BtnSend");
            Assert.Contains(O + "OrderList/Table/OrderItemRemarkNoImg/l2 \"备注：hello\"", s.WaitFor("备注：hello", 5));
            Assert.Single(s.Server.State.Notes, n => n.OrderId == "G-3");

            System.IO.File.WriteAllText(System.IO.Path.Combine(s.Data, "note.png"), "png");
            s.Run("click " + O + "Bg/BtnSelectPhoto", "send Main OnPickUpPhoto " + System.IO.Path.Combine(s.Data, "note.png"));
            // A note with a photo gets an OrderItemRemark row, while a text note uses
            // OrderItemRemarkNoImg.
            Assert.Contains(O + "OrderList/Table/OrderItemRemark/", s.WaitFor(O + "OrderList/Table/OrderItemRemark/", 5));
            s.Run("click " + O + "Bg/BtnReturn");
            Assert.DoesNotContain(O, s.WaitFor(T + "G-11/", 5));
            // With status "en", BtnMain leads to the product list home instead of back to the
            // order list.
            s.Run("open OrderDetailWnd {\"OrderGuid\":\"G-3\",\"OrderStatus\":\"en\"}", "click " + O + "Bg/BtnMain");
            Assert.Contains("WindowsRoot/ProductListWnd/Bg", s.WaitFor("WindowsRoot/ProductListWnd/Bg", 5));
        }
    }

    [Fact]
    public void DetailEditsContactAndDialsThePhone()
    {
        using (var s = OpenList())
        {
            s.Run("click " + T + "G-3");
            // The detail's P2/i2 input is filled with the order's customer phone.
            Assert.Contains(D + "P2/i2 [input: 13900000003]", s.Run("show"));
            // btnUpdate sends the new name. i2 then dials the customer and P4/i3 dials the shop,
            // so two telprompt lines are logged.
            s.Run("type " + D + "P2/i1 New Name", "click " + D + "P2/btnUpdate", "click " + D + "P2/i2", "click " + D + "P4/i3");
            Assert.True(s.Until(() => s.Server.State.Orders.First(o => o.OrderGuid == "G-3").CustomerName == "New Name", 5));
            Assert.Contains("PluginOpenUrl : telprompt:13900000003", s.Log);
            Assert.Contains("PluginOpenUrl : telprompt:13800000001", s.Log);
        }
    }

    [Fact]
    public void AcceptRejectAndCancelShowTheNewState()
    {
        using (var s = OpenList())
        {
            // In the client view, BtnCancel with the confirm cancels the order.
            s.Run("click " + T + "G-11/BtnCancel", "send Main OnPluginConfirmYes");
            Assert.Contains(T + "G-11/status \"已取消\"", s.WaitFor(T + "G-11/status \"已取消\"", 5));
            s.Run("click " + W + "Bg/h", "click " + W + "Bg/h/Panel/SP");
            s.WaitFor(T + "G-10/BtnBuy", 5);
            // In the provider view, BtnBuy accepts G-10 and BtnCancel rejects G-9, each after its
            // own confirm.
            s.Run("click " + T + "G-10/BtnBuy", "send Main OnPluginConfirmYes", "click " + T + "G-9/BtnCancel", "send Main OnPluginConfirmYes");
            var shown = s.WaitFor(T + "G-9/status \"已拒绝\"", 5);
            Assert.Contains(T + "G-9/status \"已拒绝\"", shown);
            Assert.Contains(T + "G-10/status \"已接单\"", s.WaitFor(T + "G-10/status \"已接单\"", 5));
            // No toast at all: every action so far got a successful answer.
            Assert.DoesNotContain("[device] MakeToast", s.Log);

            // Cancelled from another phone while this list still shows them waiting: the server's reason, then the new state.
            foreach (var o in s.Server.State.Orders.Where(o => o.OrderGuid == "G-8" || o.OrderGuid == "G-7")) o.Status = "Cancelled";
            // Both buttons act on orders the server already holds as Cancelled. Each row must
            // still end up showing the cancelled state.
            s.Run("click " + T + "G-8/BtnBuy", "send Main OnPluginConfirmYes", "click " + T + "G-7/BtnCancel", "send Main OnPluginConfirmYes");
            Assert.Contains(T + "G-7/status \"已取消\"", s.WaitFor(T + "G-7/status \"已取消\"", 5));
            Assert.Contains(T + "G-8/status \"已取消\"", s.WaitFor(T + "G-8/status \"已取消\"", 5));
            // Split length minus one counts the occurrences: exactly one status-error toast per
            // order.
            Assert.Equal(2, s.Log.Split("[device] MakeToast 订单状态错误").Length - 1);
            // Both refusals arrive as server answers, so no network error toast appears.
            Assert.DoesNotContain("网络错误", s.Log);
        }
    }

    [Fact]
    public void PayFromBalanceLowersItAndWeChatPayStaysUnpaid()
    {
        // TrueAnswers makes the IsWxInstall query answer true. The finally block removes it so
        // later tests get the default answer again.
        UnityEngine.AndroidJavaObject.TrueAnswers.Add("IsWxInstall");
        try
        {
            using (var s = OpenList())
            {
                s.Run("click " + T + "OrderListItemLast");
                s.WaitFor(T + "G-2/BtnBuy", 5);
                // p1 pays by WeChat: a prepay is created on the server, and its id is passed to
                // the PayWx device call.
                s.Run("click " + T + "G-2/BtnBuy", "click " + W + "PanelPay/bg/p1");
                Assert.True(s.Until(() => s.Log.Contains("[device] PayWx"), 5));
                var prepay = s.Server.State.PrePays.Keys.Single();
                Assert.Contains("[device] PayWx " + prepay, s.Log);
                s.Run("send Main OnPluginPayFinish " + prepay, "wait 1.5");
                Assert.Contains(W + "PayCheck/Checking", s.Run("show"));
                Assert.Contains("PrePayCheck/" + prepay, s.Log);
                Assert.Equal("Accepted", s.Server.State.Orders.First(o => o.OrderGuid == "G-2").Status);

                // p3 pays from the balance; the panel shows the balance before paying.
                s.Run("click " + W + "PayCheck/BtnReturn", "click " + T + "G-1/BtnBuy", "click " + W + "PanelPay/bg/p3");
                Assert.Contains(W + "PanelMoneyPay/LbCurMoney \"￥5000\"", s.WaitFor("LbCurMoney \"￥5000\"", 5));
                s.Run("click " + W + "PanelMoneyPay/BtnPay");
                Assert.Contains(T + "G-1/status \"已支付\"", s.WaitFor(T + "G-1/status \"已支付\"", 5));
                // The balance drops by the order's 1100, from 5000 to 3900.
                Assert.Equal(3900, s.Server.State.Accounts.First(a => a.PartnerId == "P-1001").Money);
            }
        }
        finally { UnityEngine.AndroidJavaObject.TrueAnswers.Remove("IsWxInstall"); }
    }

    [Fact]
    public void ServiceAndShippingAreSet()
    {
        using (var s = OpenList())
        {
            s.Run("click " + W + "Bg/h", "click " + W + "Bg/h/Panel/SP");
            s.WaitFor(T + "G-1/BtnBuy", 5);
            // Run joins the output of each command, so the show that follows the click is what the
            // assertion reads.
            Assert.Contains(W + "PanelSetService/bg/LbRange \"1-1100\"", s.Run("click " + T + "G-1/BtnBuy", "show"));
            // The typed day count 2 is stored as "3" after B2 is clicked.
            s.Run("type " + W + "PanelSetService/bg/LbDayCount 2", "click " + W + "PanelSetService/bg/LbDayCount/B2",
                "type " + W + "PanelSetService/bg/LbPrice 900", "click " + W + "PanelSetService/bg/BtnOk");
            // The row's price is shown with spaces padded after the ￥ sign.
            Assert.Contains(T + "G-1/LbPrice \"￥     900\"", s.WaitFor(T + "G-1/LbPrice \"￥     900\"", 5));
            Assert.Equal("3", s.Server.State.Orders.First(o => o.OrderGuid == "G-1").ServiceDayCount);
        }
        // A second partner logs in through saved prefs and enters s5 by hand, since AtHome always
        // uses the seeded account.
        using (var s = new Session(Session.SavedAccount("13800000002", "654321")))
        {
            s.WaitFor("WindowsRoot/ProductListWnd/Bg/s5");
            s.Run("click WindowsRoot/ProductListWnd/Bg/s5");
            s.WaitFor(T + "G-2/BtnBuy", 5);
            // Lb1 and Lb2 are the shipping fields; Lb2's text is stored as the order's ExpressNum.
            s.Run("click " + T + "G-2/BtnBuy", "type " + W + "PanelSetProduct/bg/Lb1 SF Express", "type " + W + "PanelSetProduct/bg/Lb2 SF123",
                "click " + W + "PanelSetProduct/bg/BtnOk");
            Assert.True(s.Until(() => s.Server.State.Orders.First(o => o.OrderGuid == "G-2").ExpressNum == "SF123", 5));
        }
    }

    [Fact]
    public void NotesTakeTextAndPhotos()
    {
        using (var s = OpenList())
        {
            var photo = System.IO.Path.Combine(s.Data, "note.png");
            System.IO.File.WriteAllBytes(photo, new byte[] { 137, 80, 78, 71 });
            s.Run("click " + T + "G-11/BtnNote", "type " + W + "NoteList/Input hello there", "click " + W + "NoteList/BtnSend");
            Assert.Contains("l2 \"备注：hello there\"", s.WaitFor("备注：hello there", 5));
            // The photo is picked through SelectImgWnd's BtnPhoto and then the OnPickUpPhoto
            // callback; the note lists it under PanelImgs/Tables.
            s.Run("click " + W + "NoteList/BtnAdd", "click WindowsRoot/SelectImgWnd/Bg/BtnPhoto", "send Main OnPickUpPhoto " + photo);
            Assert.Contains(W + "NoteList/Panel/Table/OrderItemRemark/PanelImgs/Tables/note", s.WaitFor("Tables/note", 5));

            // A note that cannot be sent is told, and the send button takes the next try.
            s.Server.Dispose();
            s.Run("type " + W + "NoteList/Input offline", "click " + W + "NoteList/BtnSend");
            // The send button's collider must be enabled again once the failure toast has been
            // logged, so the user can send again.
            var send = UnityEngine.GameObject.Find(W + "NoteList/BtnSend").GetComponent<UnityEngine.Collider>();
            Assert.True(s.Until(() => send.enabled && s.Log.Contains("[device] MakeToast 网络错误")));
        }
    }
}
