/*
 * Runs a tap game in which one of twelve armadillo images at a time is shown bobbing, and the
 * player must tap the one that is showing. The button calls run, which hides the previous pick,
 * chooses a new one at random and bobs it with a storyboard built by getAnimationUpDown. When that
 * storyboard completes, sb_Completed calls run again, so the picks keep cycling. Every armadillo's
 * tap handler forwards to armadillo1_Tap, which compares the tapped image's Tag with the current
 * id, and the three fields carry this shared state between run and the taps.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Input;

namespace FindTheHider
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// The storyboard now playing, kept so that run and a winning tap can stop it.
        /// </summary>
        Storyboard sb;
        /// <summary>
        /// The image now shown, so that the next run can collapse it before picking again.
        /// </summary>
        Image selectedArmadillo;
        /// <summary>
        /// Id from 1 to 12 of the current pick, compared against the tapped image's Tag.
        /// </summary>
        int selectedIdArmadillo;
        // Constructor
        public MainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a 600 ms rise and fall on TranslateY: 0 at 0 ms, -20 at 300 ms and 0 again at 600
        /// ms, so the element moves 20 pixels up and back. It assigns a new CompositeTransform to
        /// the element's RenderTransform, replacing any transform it had, and the caller must call
        /// Begin.
        /// </summary>
        public static Storyboard getAnimationUpDown(FrameworkElement element)
        {
            DoubleAnimationUsingKeyFrames animY = new DoubleAnimationUsingKeyFrames();
            EasingDoubleKeyFrame frame1 = new EasingDoubleKeyFrame();
            frame1.KeyTime = TimeSpan.FromMilliseconds(0);
            frame1.Value = 0;
            EasingDoubleKeyFrame frame2 = new EasingDoubleKeyFrame();
            frame2.KeyTime = TimeSpan.FromMilliseconds(300);
            frame2.Value = -20;
            // Same time and value as frame2, so it adds no pause at the top.
            EasingDoubleKeyFrame frame3 = new EasingDoubleKeyFrame();
            frame3.KeyTime = TimeSpan.FromMilliseconds(300);
            frame3.Value = -20;
            EasingDoubleKeyFrame frame4 = new EasingDoubleKeyFrame();
            frame4.KeyTime = TimeSpan.FromMilliseconds(600);
            frame4.Value = 0;
            animY.KeyFrames.Add(frame1);
            animY.KeyFrames.Add(frame2);
            animY.KeyFrames.Add(frame3);
            animY.KeyFrames.Add(frame4);
            Storyboard storyboard = new Storyboard();
            storyboard.Children.Add(animY);
            CompositeTransform transform = new CompositeTransform();
            element.RenderTransform = transform;
            Storyboard.SetTarget(animY, transform);
            Storyboard.SetTargetProperty(animY, new PropertyPath("(CompositeTransform.TranslateY)"));
            return storyboard;
        }

        private void armadillo1_Tap(object sender, GestureEventArgs e) {
            // The Tag is turned into a string and parsed, so each image's Tag must hold its number
            // from 1 to 12 as in run's switch. A match stops the bob and shows the win text.
            if (Int32.Parse(""+ (sender as Image).Tag) == selectedIdArmadillo) {
                sb.Stop();
                text.Text = "You win!";
            }
        }
        /// <summary>
        /// All twelve handlers share the one check in armadillo1_Tap.
        /// </summary>
        private void armadillo2_Tap(object sender, GestureEventArgs e) {
            armadillo1_Tap(sender, e);
        }
        private void armadillo3_Tap(object sender, GestureEventArgs e) {
            armadillo1_Tap(sender, e);
        }
        private void armadillo4_Tap(object sender, GestureEventArgs e) {
            armadillo1_Tap(sender, e);
        }
        private void armadillo5_Tap(object sender, GestureEventArgs e) {
            armadillo1_Tap(sender, e);
        }
        private void armadillo6_Tap(object sender, GestureEventArgs e) {
            armadillo1_Tap(sender, e);
        }
        private void armadillo7_Tap(object sender, GestureEventArgs e) {
            armadillo1_Tap(sender, e);
        }
        private void armadillo8_Tap(object sender, GestureEventArgs e) {
            armadillo1_Tap(sender, e);
        }
        private void armadillo9_Tap(object sender, GestureEventArgs e) {
            armadillo1_Tap(sender, e);
        }
        private void armadillo10_Tap(object sender, GestureEventArgs e) {
            armadillo1_Tap(sender, e);
        }
        private void armadillo11_Tap(object sender, GestureEventArgs e) {
            armadillo1_Tap(sender, e);
        }
        private void armadillo12_Tap(object sender, GestureEventArgs e) {
            armadillo1_Tap(sender, e);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            run();
        }

        public void run() {
            try {
                // Collapses the previous pick so that only one armadillo is visible at a time.
                if(selectedArmadillo != null)
                    selectedArmadillo.Visibility = System.Windows.Visibility.Collapsed;
                text.Text = "";
                // The upper bound of Next is exclusive, so ids run from 1 to 12; for example, 7
                // selects armadillo7.
                selectedIdArmadillo = new Random().Next(1, 13);
                switch (selectedIdArmadillo) {
                case 1: selectedArmadillo = armadillo1; break;
                case 2: selectedArmadillo = armadillo2; break;
                case 3: selectedArmadillo = armadillo3; break;
                case 4: selectedArmadillo = armadillo4; break;
                case 5: selectedArmadillo = armadillo5; break;
                case 6: selectedArmadillo = armadillo6; break;
                case 7: selectedArmadillo = armadillo7; break;
                case 8: selectedArmadillo = armadillo8; break;
                case 9: selectedArmadillo = armadillo9; break;
                case 10: selectedArmadillo = armadillo10; break;
                case 11: selectedArmadillo = armadillo11; break;
                case 12: selectedArmadillo = armadillo12; break;
                }
                // Stops the old storyboard, which may still be running when the button is pressed,
                // so that two bobs do not overlap.
                if(sb != null)
                    sb.Stop();
                sb = MainPage.getAnimationUpDown(selectedArmadillo);
                selectedArmadillo.Visibility = System.Windows.Visibility.Visible;
                // Each run hooks Completed on its own new storyboard, so the bobs follow one after
                // another.
                sb.Completed += new EventHandler(sb_Completed);
                sb.Begin();
            } catch(Exception) {
                
            }
        }

        /// <summary>
        /// Starts the next pick when a bob plays to its end.
        /// </summary>
        void sb_Completed(object sender, EventArgs e)
        {
            run();
        }
    }
}
