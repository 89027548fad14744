using System;
using System.IO;
using System.Linq;
using Xunit;

public class OrderFormTests
{
    /// <summary>
    /// Form and Cars are built by appending to W, so every click target below is the order window
    /// root plus a child path.
    /// </summary>
    const string W = "WindowsRoot/OrderWndV2/";
    const string Form = W + "OrderInfo/";
    const string Cars = W + "WhiteLineGrid/Bg/Panel/grid/";

    [Fact]
    public void PaintOrderTakesDatePhotoAndProductPriceAndShowsARefusal()
    {
        using (var s = OrderWindowTests.Open3D())
        {
            var colours = W + "ProductMaterailLineGrid/Bg/Panel2/grid/";
            // WaitFor runs frames in 0.1 s steps until the path is in the shown tree, so the click
            // only goes out once the tile exists.
            s.WaitFor(Cars + "C-2", 10);
            s.Run("click " + Cars + "C-2");
            s.WaitFor(Cars + "PR-21|3M 1080", 10);
            s.Run("click " + Cars + "PR-21|3M 1080");
            // The colour list is rebuilt once its swatches are rendered: the click waits for that list.
            Assert.True(s.Until(() => UnityEngine.GameObject.Find(colours + "3M 1080|Matte Blue").GetComponent<UITexture>().mainTexture != null, 10));
            // The first BtnOrder opens the form and BtnClose dismisses it; after closing, the
            // form's l1 label must be absent from the shown tree.
            s.Run("click " + colours + "3M 1080|Matte Blue", "click " + W + "Bottom/BtnOrder", "click " + Form + "BtnClose");
            Assert.DoesNotContain(Form + "l1", s.Run("show"));
            // Clicking l5 on the reopened form must log a telprompt URL through the plug-in.
            s.Run("click " + W + "Bottom/BtnOrder", "click " + Form + "l5");
            var form = s.Run("show");
            Assert.Contains(Form + "l2 \"改色膜 Matte Blue\"", form);
            Assert.Contains(Form + "l4 \"￥4200\"", form);
            Assert.Contains("PluginOpenUrl : telprompt:13800000001", s.Log);

            // Opening the calendar and pressing BtnRight moves it one month on. Labels l1 to l42
            // are scanned in order, and the first one whose text is "15" gives the day path that
            // is also reused below.
            s.Run("click " + Form + "timetable", "click WindowsRoot/CalendarWnd/Bg/BtnRight");
            var day = Enumerable.Range(1, 42).Select(i => "WindowsRoot/CalendarWnd/Labels/l" + i)
                .First(p => UnityEngine.GameObject.Find(p).GetComponent<UILabel>().text == "15");
            s.Run("click " + day);
            // The expected date has no zero padding: month 3 gives "-3-15", not "-03-15".
            var next = DateTime.Now.AddMonths(1);
            Assert.Contains(Form + "timetable \"" + next.Year + "-" + next.Month + "-15\"", s.Run("show"));
            // Reopening and pressing BtnRight once must still show next month, so the picker
            // reopens on the current month, not on the chosen one.
            s.Run("click " + Form + "timetable", "click WindowsRoot/CalendarWnd/Bg/BtnRight");
            Assert.Contains("WindowsRoot/CalendarWnd/Bg/LbMonth \"" + next.Year + "年" + next.Month + "月\"", s.Run("show"));
            s.Run("click " + day);

            var photo = Path.Combine(s.Data, "photo.png");
            File.WriteAllBytes(photo, new byte[] { 137, 80, 78, 71 });
            s.Run("click " + Form + "Img2", "send Main OnPickUpPhoto " + photo);
            File.Copy(photo, Path.Combine(s.Data, "photo2.png"));
            s.Run("click " + Form + "Img3", "send Main OnPickUpPhoto " + Path.Combine(s.Data, "photo2.png"));
            // Splitting on "add img ok" gives 3 pieces only after two logged successes.
            Assert.True(s.Until(() => s.Log.Split("add img ok").Length == 3, 5));
            Assert.True(s.Server.State.Uploads.ContainsKey("photo.png") && s.Server.State.Uploads.ContainsKey("photo2.png"));
            // Img3/c removes the second photo and Img4/c is clicked where no photo was picked;
            // neither may log an exception, and the order ends with photo.png alone.
            s.Run("click " + Form + "Img3/c", "click " + Form + "Img4/c");
            Assert.DoesNotContain("[exception]", s.Log);
            s.Run("toggle " + Form + "CbProduct", "wait 0.5");
            Assert.Contains("GetProductPrice/C-2/PK-22", s.Log);

            // With the customer fields empty, the buy is refused with a toast and no order is
            // sent.
            s.Run("click " + Form + "BtnBuy", "wait 0.5");
            Assert.Contains("MakeToast 请填写客户电话", s.Log);
            s.Run("type " + Form + "i2 13911112222", "type " + Form + "i5 Wang", "click " + Form + "BtnBuy");
            Assert.Contains(W + "OrderSuccess", s.WaitFor(W + "OrderSuccess", 5));
            var order = s.Server.State.Orders.Last();
            // i2 becomes CustomerPhone, i5 becomes CustomerName, and the calendar pick becomes
            // ClientReqTime.
            Assert.Equal(new[] { "13911112222", "Wang", next.Year + "-" + next.Month + "-15" }, new[] { order.CustomerPhone, order.CustomerName, order.ClientReqTime });
            Assert.Equal(new[] { "photo.png" }, order.Photos);
            Assert.Equal("3M 1080 Matte Blue", order.ProductInfo);
            Assert.Equal(4200, order.Price);
        }
    }

    [Fact]
    public void RepairOrderIsPricedByItsDentMarksAndCarriesTheShots()
    {
        using (var s = Session.AtHome("s3", Cars + "C-1"))
        {
            s.Run("click " + Cars + "C-1");
            s.WaitFor(W + "Bottom/Line1/grid/5", 10);
            var shot = W + "PanelRepairShot/";
            // grid/5 picks the item and BtnAdd opens the shot panel. The 1.5 s wait runs frames
            // before the panel is clicked.
            s.Run("click " + W + "Bottom/Line1/grid/5", "click " + W + "RepairPanel/Bg/BtnAdd", "wait 1.5");
            // This first shot gets three Img clicks, one of them after b3, before b1 ends it. The
            // second shot below gets one Img click.
            s.Run("click " + shot + "Img", "click " + shot + "Img", "click " + shot + "b3", "click " + shot + "Img", "click " + shot + "b1", "wait 0.5");
            s.Run("click " + W + "RepairPanel/Bg/BtnAdd", "wait 1.5", "click " + shot + "Img", "click " + shot + "b1", "wait 0.5");
            // The Table children's names are the shots' names. The first is kept; the second is
            // closed so it drops out of the price and the photos.
            var first = UnityEngine.GameObject.Find(W + "RepairPanel/Bg/ImgPanel/Table").transform.GetChild(0).name;
            var second = UnityEngine.GameObject.Find(W + "RepairPanel/Bg/ImgPanel/Table").transform.GetChild(1).name;
            s.Run("click " + W + "RepairPanel/Bg/ImgPanel/Table/" + second + "/BtnClose", "wait 0.5");
            // A newline straight after the path means the shown line has neither text nor a state
            // flag.
            Assert.Contains(W + "Bottom/BtnOrder\n", s.Run("show"));

            s.Run("click " + W + "Bottom/BtnOrder", "wait 0.5");
            Assert.Contains(Form + "l4 \"￥1000\"", s.Run("show"));
            s.Run("type " + Form + "i2 13911112222", "click " + Form + "BtnBuy");
            s.WaitFor(W + "OrderSuccess", 5);
            var order = s.Server.State.Orders.Last();
            Assert.Equal(1000, order.Price);
            // The stored order carries service type "3" for this home entry, and Photos holds the
            // first shot's name only.
            Assert.Equal("3", order.ServiceTypeId);
            Assert.Equal(new[] { first }, order.Photos);
        }
    }
}
