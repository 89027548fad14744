/*
 * xUnit tests that drive the app through a Session: each test feeds it script commands (type,
 * click, submit, send, wait), then checks the screen text from WaitFor or Show, the device lines
 * in Log, and the server State reached through s.Server. A Session built from Session.SavedAccount
 * starts with a stored login, while the others first wait for LoginWnd before any step. Two
 * process-wide settings, the AndroidJavaObject.TrueAnswers set and the PLAYER_VERSION environment
 * variable, are changed by single tests and restored in finally blocks, so the sessions of other
 * tests start from the defaults.
 */
using System.IO;
using System.Linq;
using Xunit;

public class AccountTests
{
    /// <summary>
    /// Prefix of the login window's panels; the flows below move from p1 (name and password) to p2
    /// (mobile and SMS code), then to p3 and p4 when registering, or to p5 and p6 when resetting a
    /// password.
    /// </summary>
    const string Login = "WindowsRoot/LoginWnd/Bg/";
    const string Home = "WindowsRoot/ProductListWnd";

    [Fact]
    public void SavedAccountLogsInByItselfOrFallsBackToLogin()
    {
        // The saved number and password match the first seeded account (the reset test changes
        // Accounts[0] for this number), so the app logs in with no input and shows home; with a
        // wrong saved password it must stay on the login window with the name field and no home
        // window.
        using (var s = new Session(Session.SavedAccount("13800000001", "123456")))
        {
            Assert.Contains(Home + "/LeftTop/LbTitle \"Xingyao Car Care\"", s.WaitFor(Home));
        }
        using (var s = new Session(Session.SavedAccount("13800000001", "wrong")))
        {
            var screen = s.WaitFor("LoginWnd", 8);
            Assert.Contains(Login + "p1/TxtName", screen);
            Assert.DoesNotContain(Home, screen);
        }
    }

    [Fact]
    public void LoginWithPasswordOpensHomeAndIsSaved()
    {
        using (var s = new Session())
        {
            s.WaitFor("LoginWnd");
            // A wrong password must give the error toast and no home window; the right one is then
            // sent with submit on the password field instead of the button, and the name in
            // PlayerPrefs.txt under s.Data shows the login was stored.
            s.Run("type " + Login + "p1/TxtName 13800000001", "type " + Login + "p1/TxtPass bad", "click " + Login + "p1/BtnLogin");
            Assert.True(s.Until(() => s.Log.Contains("[device] MakeToast 用户名密码错误")));
            Assert.DoesNotContain(Home, s.Show());

            s.Run("type " + Login + "p1/TxtPass 123456", "submit " + Login + "p1/TxtPass");
            s.WaitFor(Home);
            Assert.Contains("UserName=13800000001", File.ReadAllText(Path.Combine(s.Data, "PlayerPrefs.txt")));
        }
    }

    /// <summary>
    /// Needs panel p2 on screen; after the send button, s.Code gives the code the server issued for
    /// that number, so no test has to know it in advance.
    /// </summary>
    string SmsCode(Session s, string mobile)
    {
        s.Run("type " + Login + "p2/InputMobile " + mobile, "click " + Login + "p2/BtnSendMsg");
        return s.Code(mobile);
    }

    [Fact]
    public void RegisterWithSmsCodeThenLogIn()
    {
        using (var s = new Session())
        {
            s.WaitFor("LoginWnd");
            // Sending with an empty mobile field must stop in the client: a toast, and no code
            // issued on the server.
            s.Run("click " + Login + "p1/BtnSignIn", "click " + Login + "p2/BtnSendMsg", "wait 0.2");
            Assert.Contains("[device] MakeToast 请输入手机号", s.Log);
            Assert.Empty(s.Server.State.Codes);

            var code = SmsCode(s, "13900000009");
            s.Run("type " + Login + "p2/InputCode " + code, "click " + Login + "p2/BtnNext",
                "type " + Login + "p3/InputP1 secret9", "type " + Login + "p3/InputP2 secret9", "click " + Login + "p3/BtnNext");
            Assert.Contains(Login + "p4", s.WaitFor(Login + "p4"));
            // Registration counts as done when the server holds a session for the new number and
            // an account with the password typed twice on p3.
            Assert.True(s.Until(() => s.Server.State.Sessions.ContainsValue("13900000009")));
            Assert.Contains(s.Server.State.Accounts, a => a.Account == "13900000009" && a.Pass == "secret9");
        }
    }

    [Fact]
    public void RefusedRegistrationShowsTheServerTextAndSavesNothing()
    {
        using (var s = new Session())
        {
            s.WaitFor("LoginWnd");
            s.Run("click " + Login + "p1/BtnSignIn");
            var code = SmsCode(s, "13900000008");
            // Prefixing the issued code with x makes it wrong, so the server refuses the
            // registration; the client must show the refusal toast, stay off p4 and add no push
            // alias, as it does after a login.
            s.Run("type " + Login + "p2/InputCode x" + code, "click " + Login + "p2/BtnNext",
                "type " + Login + "p3/InputP1 secret8", "type " + Login + "p3/InputP2 secret8", "click " + Login + "p3/BtnNext");
            Assert.True(s.Until(() => s.Log.Contains("[device] MakeToast 验证码错误")));
            Assert.DoesNotContain(Login + "p4", s.Show());
            Assert.DoesNotContain("addAlias", s.Log);
        }
    }

    [Fact]
    public void ResetForgottenPasswordThenLogIn()
    {
        using (var s = new Session())
        {
            s.WaitFor("LoginWnd");
            s.Run("click " + Login + "p1/BtnForgetPass");
            // Resetting uses the seeded number, and p5 takes the new password where registration
            // used p3; the first account in State is that number, so its Pass must change.
            var code = SmsCode(s, "13800000001");
            s.Run("type " + Login + "p2/InputCode " + code, "click " + Login + "p2/BtnNext",
                "type " + Login + "p5/InputP1 newpass1", "type " + Login + "p5/InputP2 newpass1", "click " + Login + "p5/BtnNext");
            s.WaitFor(Login + "p6");
            Assert.True(s.Until(() => s.Server.State.Sessions.ContainsValue("13800000001")));
            Assert.Equal("newpass1", s.Server.State.Accounts[0].Pass);
        }
    }

    [Fact]
    public void WeChatLoginGoesByTheBoundCode()
    {
        // TrueAnswers is a static set shared by every session, so adding IsWxInstall makes the app
        // treat WeChat as installed here, and the finally block removes it even when an assertion
        // fails.
        UnityEngine.AndroidJavaObject.TrueAnswers.Add("IsWxInstall");
        try
        {
            using (var s = new Session())
            {
                // Only wx-42 is bound, to the first account; the WeChat reply is sent as Main
                // OnWxLoginWithCode, so wx-unknown must fail with the password-error toast, and
                // wx-42 must log in and save that account's password 123456.
                s.Server.State.Accounts[0].WxCode = "wx-42";
                s.WaitFor("LoginWnd");
                s.Run("click " + Login + "p1/BtnWxLogin", "send Main OnWxLoginWithCode wx-unknown");
                Assert.True(s.Until(() => s.Log.Contains("[device] MakeToast 用户名密码错误")));
                Assert.Contains("[device] WxLogin", s.Log);
                Assert.DoesNotContain(Home, s.Show());
                s.Run("send Main OnWxLoginWithCode wx-42");
                s.WaitFor(Home);
                Assert.Contains("UserPass=123456", File.ReadAllText(Path.Combine(s.Data, "PlayerPrefs.txt")));
            }
        }
        finally { UnityEngine.AndroidJavaObject.TrueAnswers.Remove("IsWxInstall"); }
    }

    [Fact]
    public void UiConfigShowsOrHidesRegistration()
    {
        // With no PLAYER_VERSION set the registration button shows; with 2.0 it must be gone
        // within the Until check. The variable is process-wide, so it is cleared in finally.
        using (var s = new Session())
            Assert.Contains(Login + "p1/BtnSignIn", s.WaitFor("LoginWnd"));
        System.Environment.SetEnvironmentVariable("PLAYER_VERSION", "2.0");
        try
        {
            using (var s = new Session())
            {
                s.WaitFor("LoginWnd");
                Assert.True(s.Until(() => !s.Show().Contains("BtnSignIn")));
            }
        }
        finally { System.Environment.SetEnvironmentVariable("PLAYER_VERSION", null); }
    }

    [Fact]
    public void DeviceReportAndPushAliasFollowTheLogin()
    {
        using (var s = new Session(Session.SavedAccount("13800000001", "123456")))
        {
            s.WaitFor(Home);
            // After the automatic login the server must hold the device under the account's
            // mobile, and the push alias is that mobile with type NONE, as logged by the
            // UMPushAndroid class.
            Assert.True(s.Until(() => s.Server.State.Devices.ContainsValue("13800000001")));
            Assert.Contains("[device] UMPush addAlias 13800000001 NONE", s.Log);
        }
    }

    [Fact]
    public void ForbiddenUploadEndsTheSession()
    {
        using (var s = new Session(Session.SavedAccount("13800000001", "123456")))
        {
            s.WaitFor(Home);
            var file = Path.Combine(s.Data, "photo.jpg");
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            // The upload goes straight through HttpNetClient, not the UI; the server keys Uploads
            // by the file name at the end of the Action, so the first post shows up as photo.jpg.
            var upload = new RequestState { Controller = "MobileApiV2", Action = "AddPartnerImg/photo.jpg", PostFile = file };
            HttpNetClient.Instance.HttpPostFile(upload);
            Assert.True(s.Until(() => s.Server.State.Uploads.ContainsKey("photo.jpg")));

            // Clearing every server session makes the same upload forbidden, which must end the
            // client's session: back to the login window with the login-timeout toast.
            s.Server.State.Sessions.Clear();
            HttpNetClient.Instance.HttpPostFile(new RequestState { Controller = "MobileApiV2", Action = "AddPartnerImg/photo.jpg", PostFile = file });
            var screen = s.WaitFor("LoginWnd");
            Assert.DoesNotContain(Home, screen);
            Assert.Contains("[device] MakeToast 登录超时", s.Log);
        }
    }
}
