// Does the phone's part for FindTheHider: starts the app, runs its frame clock, makes typed lines touches.
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using FindTheHider;

class Program
{
    static void Main()
    {
        App app = new App();
        app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        MainPage page = (MainPage)app.RootFrame.Content;
        // Reading the console on a worker task keeps the loop ticking storyboards while it waits
        // for input; a null line marks the end of input and ends the loop.
        Task<string> typed = Task.Run(new Func<string>(Console.ReadLine));
        Stopwatch clock = Stopwatch.StartNew();
        string shown = "";
        int number;
        while (!typed.IsCompleted || typed.Result != null)
        {
            Task.Delay(20).Wait();
            // Restarting the clock right after each Tick means every pass advances running
            // animations by the real time since the previous pass, about 20 ms plus the work done.
            Storyboard.Tick(clock.Elapsed);
            clock.Restart();
            if (typed.IsCompleted)
            {
                // An empty line presses Start, a number from 1 to 12 taps that armadillo, and any
                // other line is ignored.
                if (typed.Result == "")
                    ((Button)page.FindName("startButton")).PerformClick();
                else if (int.TryParse(typed.Result, out number) && number >= 1 && number <= 12)
                    ((Image)page.FindName("armadillo" + number)).PerformTap();
                typed = Task.Run(new Func<string>(Console.ReadLine));
            }
            // Each visible armadillo is put in front, so with 2 and 5 up and text "You win!" this
            // gives "armadillo 5 is up - armadillo 2 is up - You win!", printed only when it
            // differs from the last output.
            string screen = "" + ((TextBlock)page.FindName("text")).Text;
            for (int i = 1; i <= 12; i++)
                if (((Image)page.FindName("armadillo" + i)).Visibility == Visibility.Visible)
                    screen = "armadillo " + i + " is up" + (screen == "" ? "" : " - " + screen);
            if (screen != shown)
                Console.WriteLine(shown = screen);
        }
    }
}
