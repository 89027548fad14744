/*
 * Checks the 3D order window: loaded level, car bundles, product pickers and backdrop. Open3D
 * enters home entry s1, waits for the scene-load line in the log and then for
 * Car3DManager.Instance to be active. Choose picks a car, a product type and a product in that
 * order. Choosing a car replaces Car3DManager.Instance, so tests capture it before a change and
 * compare after. Results are read from files under s.Data, from materials and transforms in the
 * scene, and from logged device calls and request paths.
 */
using System.IO;
using System.Linq;
using Xunit;

public class OrderWindowTests
{
    const string W = "WindowsRoot/OrderWndV2/";
    const string Cars = W + "WhiteLineGrid/Bg/Panel/grid/";

    /// <summary>The order window for service type 2; its level brings the scene's objects.</summary>
    internal static Session Open3D()
    {
        var s = Session.AtHome("s1", W + "Bottom");
        Assert.True(s.Until(() => s.Log.Contains("load scene MaseratiGT")));
        // The manager is only waited for after the scene load shows in the log, with a longer 8 s
        // limit.
        Assert.True(s.Until(() => Car3DManager.Instance != null && Car3DManager.Instance.isActiveAndEnabled, 8));
        return s;
    }

    /// <summary>Chooses the car, then the product type, then the product.</summary>
    static void Choose(Session s, string car, string type, string product)
    {
        s.WaitFor(Cars + car, 10);
        s.Run("click " + Cars + car);
        // The trailing space matches the exact type tile, not a longer path that starts the same,
        // such as grid/3 inside grid/31 or grid/3/Label.
        s.WaitFor(W + "Bottom/Line1/grid/" + type + " ", 10);
        // Two seconds of frames run before the type click.
        s.Run("wait 2", "click " + W + "Bottom/Line1/grid/" + type);
        Assert.Contains(Cars + product, s.WaitFor(Cars + product, 10));
        s.Run("click " + Cars + product);
    }

    [Fact]
    public void OpeningFetchesConfigsChecksTheVersionAndPlacesTheCar()
    {
        using (var s = Open3D())
        {
            // Configs are cached under Config with a .txt.zip name, yet their text is still read
            // as plain text here.
            Assert.True(File.Exists(Path.Combine(s.Data, "Config", "3M 1080_MaterialConfig.txt.zip")));
            Assert.Contains("3M 1080/Gloss Red", File.ReadAllText(Path.Combine(s.Data, "Config", "3M 1080_MaterialConfig.txt.zip")));
            Assert.True(File.Exists(Path.Combine(s.Data, "Config", "PR-31_HubMaterialConfig.txt.zip")));
            Assert.Contains("GetModelCurVersion", s.Log);
            Assert.NotNull(Car3DManager.Instance.carBodyColor);
            Assert.NotNull(Car3DManager.Instance.transform.Find("Wheel_L_1/HubAndTire"));
        }
    }

    [Fact]
    public void ChoosingACarReplacesTheBundle()
    {
        using (var s = Open3D())
        {
            var first = Car3DManager.Instance;
            s.WaitFor(Cars + "C-1", 10);
            s.Run("click " + Cars + "C-1");
            Assert.True(s.Until(() => Car3DManager.Instance != first && Car3DManager.Instance != null, 8));
            // Unity's == treats a destroyed object as null, so this proves the first car was
            // destroyed and not merely replaced.
            Assert.True(first == null);
            Assert.Contains("pc/Audi_A4L.assetbundle", s.Log);
        }
    }

    [Fact]
    public void ChosenPaintColourIsAppliedToTheBodyWithItsPhotosAndMovie()
    {
        using (var s = Open3D())
        {
            var colours = W + "ProductMaterailLineGrid/Bg/Panel2/grid/";
            var first = Car3DManager.Instance;
            s.WaitFor(Cars + "C-2", 10);
            s.Run("click " + Cars + "C-2");
            Assert.True(s.Until(() => Car3DManager.Instance != first && Car3DManager.Instance != null, 8));
            Assert.Contains(Cars + "PR-21|3M 1080", s.WaitFor(Cars + "PR-21|3M 1080", 10));
            s.Run("click " + Cars + "PR-21|3M 1080");
            // The list is first shown untextured, then rebuilt with the rendered swatches.
            Assert.True(s.Until(() => UnityEngine.GameObject.Find(colours + "3M 1080|Matte Blue").GetComponent<UITexture>().mainTexture != null, 10));
            var red = UnityEngine.GameObject.Find(colours + "3M 1080|Gloss Red").GetComponent<UITexture>();
            var blue = UnityEngine.GameObject.Find(colours + "3M 1080|Matte Blue").GetComponent<UITexture>();
            // Both swatches share one texture. Matte Blue's uvRect picks a 0.5 × 0.5 tile starting
            // at x = 0.5, which on a 256-pixel-wide texture is the 128-pixel-wide right half.
            Assert.Same(red.mainTexture, blue.mainTexture);
            Assert.Equal(256, red.mainTexture.width);
            Assert.Equal(new UnityEngine.Rect(0.5f, 0, 0.5f, 0.5f), blue.uvRect);
            s.Run("click " + colours + "3M 1080|Matte Blue");
            // The colour is applied at once, with no blend.
            var body = Car3DManager.Instance.carBodyColor.colorItems[0].material;
            // Color.ToString prints three decimals, so the exact string pins the RGBA values set
            // on the body material.
            Assert.Equal("RGBA(0.100, 0.200, 0.700, 1.000)", body.GetColor("_Color").ToString());
            Assert.True(body.IsKeywordEnabled("_PearlMap_ON"));
            // Formatting with the invariant culture keeps the decimal point independent of the
            // machine's locale.
            Assert.Equal("0.85", body.GetFloat("_Glossiness").ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));

            s.WaitFor(W + "RightTop/BtnShowPhoto", 5);
            s.Run("click " + W + "RightTop/BtnShowPhoto", "click " + W + "RightTop/BtnPlayMovie");
            Assert.Contains("[device] ShowWebView http://photos.example/AppWeb/PhotoShow.aspx?pid=M-2", s.Log);
            Assert.Contains("[device] PlayFullScreenMovie " + s.Server.Url + "/a2/CarAssetBundle/Movie/m2.mp4", s.Log);
        }
    }

    [Fact]
    public void ChosenWheelHubReplacesTheWheelsTakesAColourAndResets()
    {
        using (var s = Open3D())
        {
            var wheels = W + "Product2LineGrid/Bg/Panel2/grid/";
            Choose(s, "C-1", "3", "PR-31|Forged hubs");
            Assert.Contains(wheels + "BBS_CHR|1/Label1 \"BBS CH-R\"", s.WaitFor(wheels + "BBS_CHR|1", 10));
            s.Run("click " + wheels + "BBS_CHR|1");
            // The loaded hub comes in as a HubAndTire_n(Clone) child under each wheel; Until waits
            // for the bundle load.
            Assert.True(s.Until(() => Car3DManager.Instance != null && Car3DManager.Instance.transform.Find("Wheel_L_1/HubAndTire_1(Clone)") != null, 10));
            var car = Car3DManager.Instance.transform;
            Assert.True(s.Until(() => car.Find("Wheel_R_2/HubAndTire_2(Clone)/Hub/Hub_Spoke").gameObject.activeInHierarchy, 5));
            Assert.Contains("WheelHub/pc/BBS_CHR_1.assetbundle", s.Log);

            var colours = W + "WheelMaterailLineGrid/Bg/Panel2/grid/HubMaterailColorItem";
            s.Run("click " + wheels + "BBS_CHR|1/BtnColor");
            // Opening the colour picker turns on Panel1's first tab.
            Assert.Contains(W + "WheelMaterailLineGrid/Bg/Panel1/grid/1 [on]", s.WaitFor(colours, 10));
            s.Run("click " + colours);
            var spoke = car.Find("Wheel_R_2/HubAndTire_2(Clone)/Hub/Hub_Spoke").GetComponent<UnityEngine.Renderer>();
            // The first colour item sets the spoke's shared material colour to a 0.75 grey.
            Assert.True(s.Until(() => spoke.sharedMaterial.GetColor("_Color").ToString() == "RGBA(0.750, 0.750, 0.750, 1.000)", 5));
            s.Run("click " + colours + "#2");
            Assert.Contains(colours + "#2/Label2 \"Gold\"", s.Show());
            Assert.True(s.Until(() => spoke.sharedMaterial.GetColor("_Color").ToString() != "RGBA(0.750, 0.750, 0.750, 1.000)", 5));
            // After the item at "#2" is picked, the first colour item is shown [off] and the spoke
            // colour differs from the grey.
            Assert.Contains(colours + " [off]", s.Show());

            // WheelItemDefault restores the original HubAndTire and removes the clones.
            s.Run("click " + wheels + "WheelItemDefault");
            Assert.True(s.Until(() => car.Find("Wheel_R_2/HubAndTire") != null && car.Find("Wheel_R_2/HubAndTire_2(Clone)") == null, 5));

            // One size up, then one down, gives the first size back.
            s.Run("click " + wheels + "BBS_CHR|1", "click " + wheels + "BBS_CHR|1/b1");
            Assert.Contains(wheels + "BBS_CHR|1/LbSize \"19\"", s.Show());
            s.Run("click " + wheels + "BBS_CHR|1/b2");
            Assert.Contains(wheels + "BBS_CHR|1/LbSize \"18\"", s.Show());
            // The price label shows 9800 once the size is back to 18.
            Assert.Contains(wheels + "BBS_CHR|1/Label2 \"9800\"", s.Show());
        }
    }

    [Fact]
    public void ChosenExhaustShowsThePipe()
    {
        using (var s = Open3D())
        {
            var pipes = W + "Product2LineGrid/Bg/Panel2/grid/";
            Choose(s, "C-1", "4", "PR-41|Sport exhaust");
            Assert.Contains(pipes + "2/Label1 \"Quad square\"", s.WaitFor(pipes + "2/E-2", 10));
            s.Run("click " + pipes + "2");
            var brake = Car3DManager.Instance.transform.Find("Wheel_L_1/Brake");
            // Choosing this exhaust scales the front-left brake to zero and adds a Shape clone
            // with a Ring child.
            Assert.True(s.Until(() => brake.localScale == UnityEngine.Vector3.zero, 5));
            Assert.NotNull(UnityEngine.GameObject.Find("Shape(Clone)/Ring"));
        }
    }

    [Fact]
    public void FilmPackagesListPricesAndCoveredParts()
    {
        using (var s = Session.AtHome("s2", W + "Product2LineGrid/Bg/Panel2/grid/C-2"))
        {
            // In this window the car is picked in two grids: Product2LineGrid first, then
            // Car2LineGrid.
            s.Run("click " + W + "Product2LineGrid/Bg/Panel2/grid/C-2");
            s.WaitFor(W + "Car2LineGrid/Bg/Panel2/grid/C-2", 10);
            s.Run("click " + W + "Car2LineGrid/Bg/Panel2/grid/C-2");
            Assert.Contains(W + "Bottom/TipBtns/grid/PR-101/Label \"CR70\"", s.WaitFor(W + "Bottom/TipBtns/grid/PR-101", 10));
            s.Run("click " + W + "Bottom/TipBtns/grid/PR-101");
            s.WaitFor(W + "Bottom/Line1/grid/PK-101/L2", 10);
            var shown = s.WaitFor(W + "WhiteLineGrid/Bg/Panel/grid/2/s", 10);
            // The package's L2 and item 2's Lb2 show different prices, while item 2's s node and
            // BtnOrder are shown with no text.
            Assert.Contains(W + "Bottom/Line1/grid/PK-101/L2 \"￥2600\"", shown);
            Assert.Contains(W + "WhiteLineGrid/Bg/Panel/grid/2/Lb2 \"￥1700\"", shown);
            Assert.Contains(W + "WhiteLineGrid/Bg/Panel/grid/2/s\n", shown);
            Assert.Contains(W + "Bottom/BtnOrder\n", shown);
            Assert.Contains("MobileApi/GetPackages/C-2/PR-101", s.Log);
        }
    }

    [Fact]
    public void BackdropFullScreenAndHome()
    {
        using (var s = Open3D())
        {
            // LineAndCircle is a sibling of the car under the same parent.
            var circle = Car3DManager.Instance.transform.parent.Find("LineAndCircle").gameObject;
            Assert.True(s.Until(() => UnityEngine.Time.time > 6.5f, 8)); // one change each 6 s
            s.Run("click " + W + "RightTop/BtnScene");
            // BtnScene loads a backdrop with a Ground and hides the circle. The Portal clone must
            // then be gone within 8 s.
            Assert.True(s.Until(() => UnityEngine.GameObject.Find("Scene01(Clone)/Ground") != null && !circle.activeSelf, 5));
            Assert.True(s.Until(() => UnityEngine.GameObject.Find("Portal(Clone)") == null, 8));

            var bottom = UnityEngine.GameObject.Find(W + "Bottom").transform;
            // BtnFull moves Bottom down to y = -410 and a second press brings it back to 0; 0.5 s
            // of frames is run before each read.
            s.Run("click " + W + "RightTop/BtnFull", "wait 0.5");
            Assert.Equal(-410f, bottom.localPosition.y);
            s.Run("click " + W + "RightTop/BtnFull", "wait 0.5");
            Assert.Equal(0f, bottom.localPosition.y);

            s.Run("click " + W + "RightTop/BtnHome");
            Assert.Contains("WindowsRoot/ProductListWnd/Bg/s1", s.WaitFor("WindowsRoot/ProductListWnd/Bg/s1", 5));
            // Going home also loads the empty scene, so the 3D level is unloaded.
            Assert.Contains("load scene EmptyScene", s.Log);
        }
    }

    [Fact]
    public void TmWindowListsTheBrandsAndReturnsHome()
    {
        using (var s = Session.AtHome("s5", "WindowsRoot/OrderListWndV2"))
        {
            s.Run("open OrderTmWnd");
            // Brand grid items are named index|name; the window asks the server for the brand list
            // with argument 1.
            var brands = s.WaitFor("Grid/0|BMW", 5);
            Assert.Contains("WindowsRoot/OrderTmWnd/Bg/BrandPanel/Grid/0|Audi", brands);
            Assert.Contains("MobileApiV2/GetBrandList/1", s.Log);
            s.Run("click WindowsRoot/OrderTmWnd/Bg/BtnRtn");
            Assert.DoesNotContain("WindowsRoot/OrderTmWnd", s.WaitFor("WindowsRoot/ProductListWnd/Bg", 5));
        }
    }

    [Fact]
    public void WebWindowLoadsTheLevelThenPlacesTheWebCar()
    {
        using (var s = Session.AtHome("s5", "WindowsRoot/OrderListWndV2"))
        {
            s.Run("open WebMainWindow");
            // The web window loads the same level as Open3D. It then places a car from the web
            // bundle folder instead of the pc one.
            Assert.True(s.Until(() => Car3DManager.Instance != null, 8));
            Assert.Contains("MaseratiGT/Portal", s.Show());
            Assert.Contains("CarAssetBundle/web/Audi_2001_S5_3.0T_Sportback.assetbundle", s.Log);
        }
    }
}
