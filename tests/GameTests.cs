using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FindTheHider;
using Xunit;

public class GameTests
{
    App app = new App();
    MainPage page;

    public GameTests()
    {
        app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        page = (MainPage)app.RootFrame.Content;
    }

    Image[] Armadillos(Visibility visibility)
    {
        return Enumerable.Range(1, 12).Select(i => (Image)page.FindName("armadillo" + i)).Where(a => a.Visibility == visibility).ToArray();
    }

    [Fact]
    public void LaunchShowsMainPageWithEveryHiderDown()
    {
        Assert.Same(app.RootFrame, app.RootVisual);
        Assert.Empty(Armadillos(Visibility.Visible));
        Assert.Null(((TextBlock)page.FindName("text")).Text);
    }
}
