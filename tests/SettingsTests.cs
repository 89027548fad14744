using System.IO;
using System.Linq;
using Xunit;

public class SettingsTests
{
    const string W = "WindowsRoot/OptionWnd2/";

    /// <summary>
    /// Only the prefix is matched, so any balance amount ends the wait.
    /// </summary>
    static Session OpenSettings() { return Session.AtHome("s7", W + "Right/p1/Bg/lAccountMONEY \"￥"); }

    [Fact]
    public void OpeningShowsAccountAndBalance()
    {
        using (var s = OpenSettings())
        {
            var screen = s.Show();
            Assert.Contains(W + "Right/p1/Bg/lAccountMONEY \"￥5000\"", screen);
            Assert.Contains(W + "Right/p1/Bg2/LbShopName \"Xingyao Car Care\"", screen);
            Assert.Contains(W + "Right/p1/Bg/lAccountType \"终端店 服务店 \"", screen);
            Assert.Contains(W + "Right/p1/Bg2/LbAddress \"12 Harbour Road\"", screen);
            // The seeded account shows no LbContract, while the second saved account below does.
            Assert.DoesNotContain(W + "Right/p1/Bg/LbContract", screen);
        }
        using (var s = new Session(Session.SavedAccount("13800000009", "demo99")))
        {
            s.WaitFor("WindowsRoot/ProductListWnd/Bg");
            s.Run("click WindowsRoot/ProductListWnd/Bg/s7");
            Assert.Contains(W + "Right/p1/Bg/LbContract", s.WaitFor(W + "Right/p1/Bg/lAccountMONEY \"￥"));
        }
    }

    [Fact]
    public void DownloadsMissingModelsThenClearsTheCaches()
    {
        using (var s = OpenSettings())
        {
            // "0/2" means two models are listed and none is downloaded yet.
            Assert.Contains(W + "Right/p2/Bg/LbDownload \"0/2\"", s.WaitFor("LbDownload \"0/2\""));
            s.Run("click " + W + "Right/p2/Bg/BtnDownload");
            s.WaitFor("LbDownload \"2/2\"");
            // Each downloaded model gets a version file under pcVersion, holding the version
            // number.
            Assert.Equal("2", File.ReadAllText(Path.Combine(s.Data, "pcVersion", "BMW_320Li.txt")).Trim());
            // Once all are downloaded, the list holds nothing to fetch again.
            Assert.True(s.Until(() => s.Log.Split("GetModelListV2").Length > 2));
            // A second download click fetches nothing: splitting on the bundle's "w" line gives 2
            // pieces, that is exactly one fetch.
            s.Run("wait 0.5", "click " + W + "Right/p2/Bg/BtnDownload", "wait 1");
            Assert.Equal(2, s.Log.Split("w " + s.Server.Url + "/a2/CarAssetBundle/pc/BMW_320Li.assetbundle").Length);
            // The bundle is cached in a file named by HtmlLocalCache.Md5String of its URL.
            Assert.Contains("Car: Car3DManager", File.ReadAllText(Path.Combine(s.Data, HtmlLocalCache.Md5String(s.Server.Url + "/a2/CarAssetBundle/pc/BMW_320Li.assetbundle"))));

            Directory.CreateDirectory(Path.Combine(s.Data, "WebImg"));
            File.WriteAllText(Path.Combine(s.Data, "WebImg", "img"), "x");
            s.Run("click " + W + "Right/p2/Bg2/BtnClearModel", "click " + W + "Right/p2/Bg2/BtnClearImg");
            // After both clears, no file at all may remain directly in Data, and WebImg must be
            // emptied too.
            Assert.Empty(Directory.GetFiles(s.Data));
            Assert.Empty(Directory.GetFiles(Path.Combine(s.Data, "WebImg")));
        }
    }

    [Fact]
    public void AdAndLowQualitySwitchesAreSaved()
    {
        using (var s = OpenSettings())
        {
            // Each toggle writes both LocalSaveData and PlayerPrefs.txt, where the key is stored
            // as "=1".
            s.Run("toggle " + W + "Right/p3/Bg/CbAd", "toggle " + W + "Right/p2/Bg2/CbLow");
            Assert.True(Assets.Scripts.Models.LocalSaveData.Instance.ShowAd);
            Assert.True(Assets.Scripts.Models.LocalSaveData.Instance.ShowLow);
            var prefs = File.ReadAllText(Path.Combine(s.Data, "PlayerPrefs.txt"));
            Assert.Contains("ShowAd=1", prefs);
            Assert.Contains("ShowLow=1", prefs);
        }
    }

    [Fact]
    public void ChangePasswordChecksItsFieldsAndTheServerChecksTheOldOne()
    {
        using (var s = OpenSettings())
        {
            var p = W + "PanelPass/Bg/";
            // Pressing change with every field empty toasts at once, without asking the server.
            s.Run("click " + W + "Right/p1/Bg/LbChangePass", "click " + p + "BtnChangePass");
            Assert.Contains("[device] MakeToast 密码不能为空", s.Log);
            s.Run("type " + p + "TxtP1 123456", "type " + p + "TxtP2 abc111", "type " + p + "TxtP3 abc222", "click " + p + "BtnChangePass");
            Assert.Contains("[device] MakeToast 密码不相同", s.Log);
            // TxtP2 keeps its earlier text, and TxtP3 now matches it, so only the wrong old
            // password is left for the server to refuse.
            s.Run("type " + p + "TxtP1 nope", "type " + p + "TxtP3 abc111", "click " + p + "BtnChangePass");
            Assert.True(s.Until(() => s.Log.Contains("UpdatePass")));
            // A short wait lets the refusal be handled before the toast and the unchanged password
            // are checked.
            s.Run("wait 0.3");
            Assert.Equal("123456", s.Server.State.Accounts[0].Pass);
            Assert.Contains("[device] MakeToast 原密码错误", s.Log);
            Assert.DoesNotContain("密码修改成功", s.Log);
            s.Run("type " + p + "TxtP1 123456", "click " + p + "BtnChangePass");
            Assert.True(s.Until(() => s.Server.State.Accounts[0].Pass == "abc111"));
        }
        // A fresh Session must log in with the new password and reach the home title.
        using (var s = new Session(Session.SavedAccount("13800000001", "abc111")))
            s.WaitFor("WindowsRoot/ProductListWnd/LeftTop/LbTitle \"Xingyao Car Care\"");
    }

    [Fact]
    public void StoreContractUploadsPhotosAndNeedsEveryField()
    {
        using (var s = new Session())
        {
            const string L = "WindowsRoot/LoginWnd/Bg/";
            s.WaitFor("LoginWnd");
            s.Run("click " + L + "p1/BtnSignIn", "type " + L + "p2/InputMobile 13900000011", "click " + L + "p2/BtnSendMsg");
            s.Run("type " + L + "p2/InputCode " + s.Code("13900000011"), "click " + L + "p2/BtnNext",
                "type " + L + "p3/InputP1 shop11", "type " + L + "p3/InputP2 shop11", "click " + L + "p3/BtnNext");
            s.WaitFor(L + "p4");
            Assert.True(s.Until(() => s.Server.State.Sessions.ContainsValue("13900000011")));
            s.Run("click " + L + "p4/BtnContract");
            var c = W + "PanelContract/Bg/";
            s.WaitFor(c + "i1");
            var photo = Path.Combine(s.Data, "shop.png");
            File.Copy(Path.Combine(System.AppContext.BaseDirectory, "www", "blank.png"), photo);
            // P1 triggers the image-source device call; the picked file is then uploaded under its
            // own name.
            s.Run("click " + c + "P1", "send Main OnPickUpPhoto " + photo);
            Assert.Contains("[device] SelectImgSource", s.Log);
            Assert.True(s.Until(() => s.Server.State.Uploads.ContainsKey("shop.png")));

            var account = s.Server.State.Accounts.Single(a => a.Account == "13900000011");
            s.Run("type " + c + "i1 Xingyao", "click " + c + "BtnSubmit");
            // A submit with only i1 filled is refused with a toast and stores no contract.
            Assert.Contains("[device] MakeToast 请填写必须内容", s.Log);
            Assert.Null(account.Contract);
            s.Run("type " + c + "i2 12 Harbour Road", "type " + c + "i3 Li", "type " + c + "i4 13900000011", "click " + c + "BtnSubmit");
            Assert.True(s.Until(() => account.Contract != null));
            // The stored contract includes the uploaded photo's name.
            Assert.Contains("shop.png", account.Contract);
        }
    }

    [Fact]
    public void BindWeChatVerifyMobileAndRemoveTheBinding()
    {
        using (var s = OpenSettings())
        {
            // The code passed to OnWxLoginWithCode is stored as the account's WxCode.
            s.Run("click " + W + "Right/p1/Bg/BtnWxLogin", "send Main OnWxLoginWithCode wx-7");
            s.WaitFor("WindowsRoot/ProductListWnd");
            Assert.Equal("wx-7", s.Server.State.Accounts[0].WxCode);
        }
        UnityEngine.AndroidJavaObject.TrueAnswers.Add("IsWxInstall");
        try
        {
            using (var s = new Session())
            {
                s.WaitFor("LoginWnd");
                // With IsWxInstall answering true, the login window's WeChat button leads to the
                // account bound to the seed code.
                s.Run("click WindowsRoot/LoginWnd/Bg/p1/BtnWxLogin", "send Main OnWxLoginWithCode wx-seed-3");
                s.WaitFor("WindowsRoot/ProductListWnd");
                s.Run("click WindowsRoot/ProductListWnd/Bg/s7");
                s.WaitFor(W + "Right/p1/Bg/BtnCheckMobile");
                var p = W + "SetPhone/";
                s.Run("click " + W + "Right/p1/Bg/BtnCheckMobile", "type " + p + "InputMobile 13700000007", "click " + p + "BtnSendMsg");
                // The SMS code, a password and BtnNext set the account's mobile.
                s.Run("type " + p + "InputCode " + s.Code("13700000007"), "type " + p + "InputPass pass777", "click " + p + "BtnNext");
                var account = s.Server.State.Accounts.Single(a => a.Account == "wx_5f2a");
                Assert.True(s.Until(() => account.Mobile == "13700000007"));

                s.Run("click " + W + "Right/p1/Bg/BtnRemoveBind", "click WindowsRoot/ConfirmWnd/Bg/BtnOk");
                s.WaitFor("WindowsRoot/LoginWnd");
                Assert.Null(account.WxCode);
                // Removing the binding clears WxCode on the server, empties the locally saved name
                // and returns to the login window.
                Assert.Equal("", Assets.Scripts.Models.LocalSaveData.Instance.Name);
            }
        }
        finally { UnityEngine.AndroidJavaObject.TrueAnswers.Remove("IsWxInstall"); }
    }

    [Fact]
    public void IdleAdsPlayTheMoviesInTurn()
    {
        var prefs = Session.SavedAccount("13800000001", "123456");
        prefs["ShowAd"] = "1";
        // The Session is built unstarted, so the stale movie file exists before the player starts.
        using (var s = new Session(prefs, false))
        {
            // A longer file left from an earlier movie of the same name is replaced whole.
            var movie = Path.Combine(s.Data, HtmlLocalCache.Md5String(s.Server.Url + "/a2/CarAssetBundle/Movie/m1.mp4") + ".mp4");
            File.WriteAllText(movie, "an older and longer movie");
            s.Host.Start();
            // 34 s of idle frames must start at least one play, which gives more than one piece
            // after the split.
            s.Run("wait 34");
            var plays = s.Log.Split("开始播放").Length;
            Assert.True(plays > 1);
            Assert.Contains("[device] PlayVideo " + s.Data, s.Log);
            // OnMovieFinish starts the next movie. After OnMovieUserExit, a further finish starts
            // none.
            s.Run("send Main OnMovieFinish");
            Assert.True(s.Until(() => s.Log.Split("开始播放").Length > plays));
            s.Run("send Main OnMovieUserExit");
            plays = s.Log.Split("开始播放").Length;
            s.Run("send Main OnMovieFinish", "wait 1.5");
            Assert.Equal(plays, s.Log.Split("开始播放").Length);
            Assert.Equal(File.ReadAllBytes(Path.Combine(System.AppContext.BaseDirectory, "www", "a2", "CarAssetBundle", "Movie", "m1.mp4")), File.ReadAllBytes(movie));

            // Switching ads off in the settings stops them.
            s.Run("wait 34");
            Assert.True(s.Log.Split("开始播放").Length > plays);
            s.Run("click WindowsRoot/ProductListWnd/Bg/s7");
            s.WaitFor(W + "Right/p3/Bg/CbAd");
            s.Run("toggle " + W + "Right/p3/Bg/CbAd");
            // Switching the toggle off clears ShowAd at once, and a later finish starts no new
            // play.
            Assert.False(Assets.Scripts.Models.LocalSaveData.Instance.ShowAd);
            plays = s.Log.Split("开始播放").Length;
            s.Run("send Main OnMovieFinish", "wait 1.5");
            Assert.Equal(plays, s.Log.Split("开始播放").Length);
        }
    }
}
