/*
 * Tests FindTheHider's main page through the phone stubs. Each test builds a new App and navigates
 * to MainPage. It drives the page by pressing Start, tapping armadillos and advancing
 * Storyboard.Tick by hand. The running-storyboard list is static, so every App instance shares it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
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

    /// <summary>
    /// Looks up armadillo1 to armadillo12 in number order and keeps those with the given
    /// visibility.
    /// </summary>
    Image[] Armadillos(Visibility visibility)
    {
        return Enumerable.Range(1, 12).Select(i => (Image)page.FindName("armadillo" + i)).Where(a => a.Visibility == visibility).ToArray();
    }

    void PressStart()
    {
        ((Button)page.FindName("startButton")).PerformClick();
    }

    [Fact]
    public void LaunchShowsMainPageWithEveryHiderDown()
    {
        Assert.Same(app.RootFrame, app.RootVisual);
        Assert.Empty(Armadillos(Visibility.Visible));
        Assert.Null(((TextBlock)page.FindName("text")).Text);
    }

    [Fact]
    public void StartBringsUpOneHiderEachRound()
    {
        PressStart();
        HashSet<Image> hiders = new HashSet<Image>();
        // Each 600 ms tick matches the length of one up-down animation. Exactly one hider must be
        // up in every round, and more than one distinct hider over 20 rounds shows that the pick
        // varies.
        for (int round = 0; round < 20; round++)
        {
            hiders.Add(Armadillos(Visibility.Visible).Single());
            Storyboard.Tick(TimeSpan.FromMilliseconds(600));
        }
        Assert.True(hiders.Count > 1);
    }

    [Fact]
    public void UpDownCompletesAfter600Milliseconds()
    {
        Storyboard sb = MainPage.getAnimationUpDown(new Image());
        bool completed = false;
        sb.Completed += delegate { completed = true; };
        sb.Begin();
        // 599 ms falls short of the last key time. The extra 1 ms reaches it, because Tick
        // completes a storyboard once its time is greater than or equal to that key time.
        Storyboard.Tick(TimeSpan.FromMilliseconds(599));
        Assert.False(completed);
        Storyboard.Tick(TimeSpan.FromMilliseconds(1));
        Assert.True(completed);
    }

    [Fact]
    public void TappingTheHiderWinsAndStopsTheHiders()
    {
        TextBlock text = (TextBlock)page.FindName("text");
        HashSet<Image> won = new HashSet<Image>();
        // The loop runs up to 200 rounds, stopping once each of the 12 armadillos has been the
        // winning hider at least once.
        for (int round = 0; round < 200 && won.Count < 12; round++)
        {
            PressStart();
            PressStart();
            Image hider = Armadillos(Visibility.Visible).Single();
            hider.PerformTap();
            Assert.Equal("You win!", text.Text);
            // 1200 ms covers two up-down lengths, yet the same hider must remain the only one
            // visible, so a win stops new rounds.
            Storyboard.Tick(TimeSpan.FromMilliseconds(1200));
            Assert.Same(hider, Armadillos(Visibility.Visible).Single());
            won.Add(hider);
        }
        Assert.Equal(12, won.Count);
        PressStart();
        // The stub ignores taps on collapsed elements, so the text after Start must stay "".
        Armadillos(Visibility.Collapsed)[0].PerformTap();
        Assert.Equal("", text.Text);
    }
}
