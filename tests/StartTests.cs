using Xunit;

public class StartTests
{
    [Fact]
    public void StartWithNoSavedAccountOpensTheLoginWindow()
    {
        using (var s = new Session())
        {
            var screen = s.WaitFor("WindowsRoot/LoginWnd");
            Assert.Contains("WindowsRoot/LoginWnd/Bg/p1/TxtName [input: ]", screen);
            Assert.DoesNotContain("WindowsRoot/LoginWnd/Bg/p2", screen);
            s.Run("click WindowsRoot/LoginWnd/Bg/p1/BtnSignIn");
            Assert.Contains("WindowsRoot/LoginWnd/Bg/p2/InputMobile", s.Show());
        }
    }
}
