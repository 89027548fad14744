/*
 * Runs one long headset session driven only by remote-control key names: log in, pick a car from
 * the brand grid, load its bundle, rotate and zoom, paint it, then check that the menu releases
 * input. Later steps read the car transform captured earlier, so the steps must run in this order.
 */
using System.Linq;
using Xunit;

public class VrTests
{
    [Fact]
    public void HeadsetLogsInPicksACarRotatesZoomsAndPaints()
    {
        using (var s = Session.AtHome("s6", "WindowsRoot"))
        {
                        Assert.True(s.Until(() => s.Log.Contains("login ok"), 5));
            Assert.Contains("Login/MojingLogin/", s.Log);

            s.Run("key MENU", "key UP");
            Assert.Contains("WindowsRoot/SelectCarWnd/Brands/Grid/Audi [on]", s.WaitFor("Grid/Audi", 5));
            s.Run("key RIGHT", "key OK");
            Assert.Contains("WindowsRoot/SelectCarWnd/Brands/Grid/C-3/LbName \"320Li\"", s.WaitFor("Grid/C-3/LbName", 5));
            s.Run("key OK");
            // The car manager exists only once the chosen model has loaded, so every step after
            // this depends on it.
            Assert.True(s.Until(() => Car3DManager.Instance != null, 8));
            Assert.Contains("pc/BMW_320Li.assetbundle", s.Log);

            s.Run("key C", "key LEFT", "key UP", "wait 0.2");
            var car = Car3DManager.Instance.transform.parent;
            // A non-zero yaw and camera offset show the keys reached the car and camera rather
            // than a window.
            Assert.NotEqual(0f, car.eulerAngles.y);
            Assert.NotEqual(0f, UnityEngine.GameObject.Find("Mojing/Camera").transform.localPosition.x);

            s.Run("key MENU", "key LEFT");
            s.WaitFor("WindowsRoot/SelectColorWnd/ColorPanel/Table/3M 1080/Matte Blue", 5);
            s.Run("key RIGHT", "wait 2");
            var body = Car3DManager.Instance.carBodyColor.colorItems[0].material;
            Assert.Equal("RGBA(0.100, 0.200, 0.700, 1.000)", body.GetColor("_Color").ToString());

            // The colour window holds the keys until its C; each way of closing the menu gives the car its keys back.
            s.Run("key MENU", "wait 0.2");
            Assert.DoesNotContain("WindowsRoot/MainMenuWnd", s.Show());
            foreach (var close in new[] { "C", "MENU MENU", "MENU DOWN", "MENU RIGHT" })
            {
                // A two-key entry such as MENU DOWN becomes key MENU then key DOWN, sent in one
                // run.
                s.Run(close.Split(' ').Select(k => "key " + k).ToArray());
                Assert.DoesNotContain("WindowsRoot/MainMenuWnd", s.Show());
                var before = car.eulerAngles.y;
                s.Run("key LEFT", "wait 0.2");
                Assert.NotEqual(before, car.eulerAngles.y);
            }
        }
    }
}
