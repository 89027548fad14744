/*
 * Drives the app through a Session, whose screen dumps are path strings, to check start-up
 * routing. With no saved account the login window opens with an empty name field, and the demo
 * window's return button loads the empty scene and brings login back.
 */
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
            // The second login page must stay hidden until sign-in is clicked.
            Assert.DoesNotContain("WindowsRoot/LoginWnd/Bg/p2", screen);
            s.Run("click WindowsRoot/LoginWnd/Bg/p1/BtnSignIn");
            Assert.Contains("WindowsRoot/LoginWnd/Bg/p2/InputMobile", s.Show());
        }
    }

    [Fact]
    public void DemoWindowReturnsToTheLoginWindow()
    {
        using (var s = Session.AtHome("s7", "WindowsRoot/OptionWnd2"))
        {
            Assert.DoesNotContain("WindowsRoot/LoginWnd", s.Show());
            s.Run("open DemoWnd", "click WindowsRoot/DemoWnd/BtnReturn");
            var screen = s.WaitFor("WindowsRoot/LoginWnd/Bg");
            Assert.DoesNotContain("WindowsRoot/DemoWnd", screen);
            Assert.Contains("load scene EmptyScene", s.Log);
        }
    }
}
