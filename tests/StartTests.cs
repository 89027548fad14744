using Xunit;

public class StartTests
{
    [Fact]
    public void StartWithNoSavedAccountOpensTheLoginWindow()
    {
        using (var s = new Session("http://127.0.0.1:9"))
        {
            s.Run("wait 0.3");
            var screen = s.Show();
            Assert.Contains("UIRoot/LoginWnd/Bg/p1/TxtName [input: ]", screen);
            Assert.DoesNotContain("UIRoot/LoginWnd/Bg/p2", screen);
            s.Run("click UIRoot/LoginWnd/Bg/p1/BtnSignIn");
            Assert.Contains("UIRoot/LoginWnd/Bg/p2/InputMobile", s.Show());
        }
    }
}
