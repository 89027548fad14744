/*
 * xUnit tests of the market window, each started by OpenMarket and checked through screen text,
 * the device log and the server's MarketItems and Uploads. Rows in the list are named Table/<item
 * Id>/, so a test finds or misses an item by its Id in the screen text. The tests cover type and
 * buy or sell filters, search with the seller's detail and call, and one item published, edited
 * and deleted by the user, each step waiting on the screen or the server before the next.
 */
using System.IO;
using System.Linq;
using Xunit;

public class MarketTests
{
    const string M = "WindowsRoot/MarketWnd/";
    const string Add = M + "AddProductDetail/Bg/";

    /// <summary>
    /// Session.AtHome is given the home entry s4 and the first market row, so every test begins
    /// with the market list open and row 1 shown.
    /// </summary>
    static Session OpenMarket() { return Session.AtHome("s4", M + "List/Panel/Table/1/"); }

    [Fact]
    public void OpenFilterByTypeAndSwitchTabs()
    {
        using (var s = OpenMarket())
        {
            var screen = s.Show();
            // The opening list is the sell side: row 1 holds the 1080 film, the type menu offers
            // T-2 Wheels, and row 2 appears only after switching to buy, where it shows ￥8000;
            // back on sell, picking T-2 must drop row 1.
            Assert.Contains(M + "List/Panel/Table/1/LbProduct \"Film 3M 1080   \"", screen);
            Assert.Contains(M + "ProductTypePanel/Menu/Panel/List/T-2/Label \"Wheels\"", screen);
            Assert.DoesNotContain("Table/2/", screen);

            s.Run("click " + M + "ProductTypePanel/buy");
            Assert.Contains(M + "List/Panel/Table/2/LbPrice \"￥8000\"", s.WaitFor("Table/2/LbPrice"));
            s.Run("click " + M + "ProductTypePanel/sell", "click " + M + "ProductTypePanel/Menu/Panel/List/T-2");
            Assert.True(s.Until(() => !s.Show().Contains("Table/1/")));
        }
    }

    [Fact]
    public void SearchViewAndCallTheSeller()
    {
        using (var s = OpenMarket())
        {
            // Search is matched against the item text: 1080 and 3M both find row 1, an unmatched
            // word empties the list, and the contact button in the opened detail must call the
            // seller at 13800000002.
            s.Run("type " + M + "Bg/Search 1080", "submit " + M + "Bg/Search");
            s.WaitFor("Table/1/");
            s.Run("type " + M + "Bg/Search nothing-like-it", "submit " + M + "Bg/Search");
            Assert.True(s.Until(() => !s.Show().Contains("Table/1/")));
            s.Run("type " + M + "Bg/Search 3M", "submit " + M + "Bg/Search");
            s.WaitFor("Table/1/");
            s.Run("click " + M + "List/Panel/Table/1");
            Assert.Contains(M + "ViewProductDetail/Bg/LbShopName \"Film Depot\"", s.Show());
            s.Run("click " + M + "ViewProductDetail/Bg/Bottom/BtnContact");
            Assert.Contains("[device] OpenCall 13800000002", s.Log);
        }
    }

    [Fact]
    public void PublishEditAndDeleteMyItem()
    {
        using (var s = OpenMarket())
        {
            // b2 lists the user's own items, which start empty: the query must reach the log and,
            // after a short wait, no row may show.
            s.Run("click " + M + "OpSelect/b2");
            Assert.True(s.Until(() => s.Log.Contains("QueryMarketMyItemsV2")));
            s.Run("wait 0.3");
            Assert.DoesNotContain("Table/1/", s.Show());

            // b1 opens the publish form; accepting it with nothing chosen must give the toast that
            // asks for at least two categories.
            s.Run("click " + M + "OpSelect/b1", "click " + Add + "bottom/BtnAccept");
            Assert.Contains("[device] MakeToast 至少选择两个类别", s.Log);
            s.Run("type " + Add + "i1 2500", "select " + Add + "P0 改装类");
            s.WaitFor(Add + "P1 [popup:  of Film|Wheels]");
            // A shorter category path after a longer one sends none of the old deeper ones.
            s.Run("select " + Add + "P1 Film");
            s.WaitFor(Add + "P2 [popup:  of 3M|Avery]");
            s.Run("select " + Add + "P2 3M");
            s.WaitFor(Add + "P3 [popup:  of 1080|2080]");
            s.Run("select " + Add + "P3 2080", "select " + Add + "P1 Wheels");
            s.WaitFor(" of BBS|OZ]");
            s.Run("select " + Add + "P2 OZ", "type " + Add + "i2 Four rims", "click " + Add + "bottom/BtnAccept");
            Assert.Contains("[device] MakeToast 必须上传图片", s.Log);

            var photo = Path.Combine(s.Data, "rims.png");
            // A blank PNG from the test output's www folder is copied to s.Data and handed back
            // through OnPickUpPhoto after the SelectImgWnd photo button; the upload must land
            // before accepting, since the form refused to save without a picture.
            File.Copy(Path.Combine(System.AppContext.BaseDirectory, "www", "blank.png"), photo);
            s.Run("click " + Add + "Panel/list/MarketAddProductBtnAdd", "click WindowsRoot/SelectImgWnd/Bg/BtnPhoto", "send Main OnPickUpPhoto " + photo);
            Assert.Contains("[device] SelectPhoto", s.Log);
            Assert.True(s.Until(() => s.Server.State.Uploads.ContainsKey("rims.png")));
            s.Run("click " + Add + "bottom/BtnAccept");
            Assert.True(s.Until(() => s.Server.State.MarketItems.Any(i => i.P0 == "Wheels" && i.P1 == "OZ")));
            // The first choice, 改装类 in P0, is not stored: the server item gets the later choices
            // shifted down, P0 Wheels and P1 OZ, and P2 stays empty although 3M and 2080 were
            // picked before Wheels; the price 2500 and the uploaded file name come along, and the
            // item is for sale.
            var item = s.Server.State.MarketItems.Single(i => i.P1 == "OZ");
            Assert.True(string.IsNullOrEmpty(item.P2));
            Assert.Equal(2500, item.Price);
            Assert.True(item.IsSale);
            Assert.Equal("rims.png", item.ImgJson);

            // Edited after reopening the market, the item keeps its module, categories and type.
            s.Run("click " + M + "Bg/BtnReturn", "click WindowsRoot/ProductListWnd/Bg/s4");
            s.WaitFor(M + "List/Panel/Table/1/");
            s.Run("click " + M + "ProductTypePanel/Menu/Panel/List/T-2", "click " + M + "OpSelect/b2");
            // Filtering by T-2 and b2 brings back the new item's row, named by its Id; opening it
            // fills i1 with the stored 2500 before the price is changed to 2300.
            s.WaitFor("Table/" + item.Id + "/");
            s.Run("click " + M + "List/Panel/Table/" + item.Id);
            s.WaitFor(Add + "i1 [input: 2500]");
            s.Run("wait 3.2", "type " + Add + "i1 2300", "click " + Add + "bottom/BtnAccept");
            Assert.True(s.Until(() => s.Server.State.MarketItems.Any(i => i.Id == item.Id && i.Price == 2300)));
            var edited = s.Server.State.MarketItems.Single(i => i.Id == item.Id);
            Assert.Equal(new object[] { 1, "Wheels", "OZ", "T-2" }, new object[] { edited.Module, edited.P0, edited.P1, edited.TypeId });
            // After saving, the list asks the server for that single item by its Id.
            Assert.True(s.Until(() => s.Log.Contains("QueryMarketItemV2/" + item.Id)));

            s.Run("click " + M + "List/Panel/Table/" + item.Id);
            s.WaitFor(Add + "bottom/BtnDel");
            // Deletion waits for the confirm answer OnPluginConfirmYes; then the item must leave
            // the server and its row the screen.
            s.Run("click " + Add + "bottom/BtnDel", "send Main OnPluginConfirmYes");
            Assert.True(s.Until(() => s.Server.State.MarketItems.All(i => i.Id != item.Id)));
            Assert.True(s.Until(() => !s.Show().Contains("Table/" + item.Id + "/")));
        }
    }
}
