//--------------------------------------------------------------
//
// File: Window1.xaml.cs
// SnowFlakes project
//
// Loads the pictures from the user's Picture library and lets
// them fall and blow across the window as snowflakes. At a fixed
// interval one snowflake is enlarged in the middle of the window
// and then put back to falling.
//
// This class holds all the runtime elements for the project
//--------------------------------------------------------------
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.IO;

namespace Snowflakes
{
    public partial class Window1 : Window
    {
        /// <summary>
        /// Target X of the latest blowing animation, shared by all flakes and overwritten on each
        /// new random pick.
        /// </summary>
        private double randomBlowingNum = 0;
        /// <summary>
        /// The fall target is this height plus EXTRAMARGINTOFALL; with a 1040-pixel work area, Y
        /// animates to 1265.
        /// </summary>
        private double randomFallingNum = SystemParameters.WorkArea.Height;
        /// <summary>
        /// Both durations are shared. The falling-completed handler reuses the latest falling time
        /// rather than drawing a new one.
        /// </summary>
        private double randomBlowingTime = 0;
        private double randomFallingTime = 0;

        /// <summary>
        /// Random.Next excludes its upper bound, so blowing lasts 10 to 14 seconds and falling 7 to
        /// 20 seconds.
        /// </summary>
        private const int MINBLOWINGTIME = 10;
        private const int MAXBLOWINGTIME = 15;
        private const int MINFALLINGTIME = 7;
        private const int MAXFALLINGTIME = 21;
        /// <summary>
        /// Seconds between enlargements.
        /// </summary>
        private const int TIMETOLOADNEXTPIC = 10;
        /// <summary>
        /// Seconds a flake stays enlarged. It is shorter than TIMETOLOADNEXTPIC, so each flake
        /// shrinks before the next tick overwrites snowFlakePic.
        /// </summary>
        private const int TIMEFORPICTOBEENLARGED = 8;
        /// <summary>
        /// Target translation of an enlarged flake, a quarter of the work area; 1920 by 1040 gives
        /// 480 and 260.
        /// </summary>
        private double centerX = SystemParameters.WorkArea.Width / 4;
        private double centerY = SystemParameters.WorkArea.Height / 4;
        /// <summary>
        /// Fade durations in seconds for swapping the ellipse and pathEnlargePic when enlarging and
        /// shrinking.
        /// </summary>
        private const double FADEINFILL = 0.6;
        private const double FADEOUTFILL = 0.6;
        private const double FADEINOTHERFILL = 0.6;
        private const double FADEOUTOTHERFILL = 0.6;
        /// <summary>
        /// Flakes start about this far above the canvas top. Because they fall to height plus this
        /// margin, the final position is near the bottom of the work area.
        /// </summary>
        private const double EXTRAMARGINTOFALL = 225;
        /// <summary>
        /// One Random is reused for every pick so that values don't repeat from identical seeds.
        /// </summary>
        private Random ranNum;
        /// <summary>
        /// Index of the next flake to enlarge; it wraps to 0 after the last one.
        /// </summary>
        private int snowFlakePicIndex = 0;
        /// <summary>
        /// The flake currently enlarged, shared by the two timer handlers.
        /// </summary>
        private Snowflake snowFlakePic;
        /// <summary>
        /// Starts at -225 and grows by 0.5 per flake in SnowFall, so the third flake's top is
        /// -223.5.
        /// </summary>
        private double CANVASSETTOP;
        private SnowflakePicCollection snowflakePicCollection = new SnowflakePicCollection();
        private SnowflakeCollection snowflakeCollection = new SnowflakeCollection();

        
        public Window1()
        {
            // Must run before LoadPictures, which adds flakes to canvasMainContainer.
            InitializeComponent();
            ranNum = new Random();
            CANVASSETTOP = (-EXTRAMARGINTOFALL);
            LoadPictures();
            // A DispatcherTimer ticks on the UI thread, so its handlers can animate the flakes
            // directly; the first enlargement comes 10 seconds after start.
            System.Windows.Threading.DispatcherTimer timerSnowFlake = new System.Windows.Threading.DispatcherTimer();
            timerSnowFlake.Interval = new TimeSpan(0, 0, TIMETOLOADNEXTPIC);
            timerSnowFlake.Tick += new EventHandler(timerSnowFlake_Tick);
            timerSnowFlake.Start();
        }

        /// <summary>
        /// By the time the window has loaded, the constructor has filled the canvas, so every flake
        /// gets a fall.
        /// </summary>
        private void Window1_Loaded(object sender, RoutedEventArgs e)
        {
            SnowFall();   
        }

        private void SnowFall()
        {
            foreach (FrameworkElement element in canvasMainContainer.Children)
            {
                // The exact type check skips any canvas child that is not a Snowflake, subclasses
                // included.
                if (element.GetType().Equals(typeof(Snowflake)))
                {
                    Snowflake snowflake = (Snowflake)element;
                    CANVASSETTOP += 0.5;
                   
                    Canvas.SetTop(snowflake, CANVASSETTOP);
                    repeatSnowFall(snowflake);
                }
            }           
        }

        /// <summary>
        /// Picks a new X target within the work-area width plus new durations, then starts both
        /// animations without a From value, so motion continues from the current translation. Both
        /// animations carry the flake's ImgName so the completion handlers can find it.
        /// </summary>
        private void repeatSnowFall(Snowflake snowflake)
        {
            randomBlowingNum = ranNum.Next(0, Convert.ToInt32(SystemParameters.WorkArea.Width));
            randomBlowingTime = ranNum.Next(MINBLOWINGTIME, MAXBLOWINGTIME);
            randomFallingTime = ranNum.Next(MINFALLINGTIME, MAXFALLINGTIME);
            DoubleAnimation doubleAnimFalling = new DoubleAnimation((randomFallingNum + EXTRAMARGINTOFALL), TimeSpan.FromSeconds(randomFallingTime));
            doubleAnimFalling.Completed += new EventHandler(doubleAnimFalling_Completed);
            doubleAnimFalling.Name = snowflake.ImgName;
            DoubleAnimation doubleAnimBlowing = new DoubleAnimation(randomBlowingNum, TimeSpan.FromSeconds(randomBlowingTime));
            doubleAnimBlowing.Name = snowflake.ImgName;
            doubleAnimBlowing.Completed += new EventHandler(doubleAnimBlowing_Completed);
            snowflake.TranslateTrans.BeginAnimation(TranslateTransform.YProperty, doubleAnimFalling);
            snowflake.TranslateTrans.BeginAnimation(TranslateTransform.XProperty, doubleAnimBlowing);           
        }

        void doubleAnimFalling_Completed(object sender, EventArgs e)
        {
            // The Completed sender is the animation's Clock; its Timeline is the finished
            // animation, whose Name identifies the flake.
            Clock clock = (Clock)sender;
            DoubleAnimation doubleAnim = (DoubleAnimation)clock.Timeline;
            // Get the current snowflake...
            foreach (Snowflake snowflake in snowflakeCollection.SnowflakeCol)
            {
                // Every flake whose ImgName matches is restarted, so matching relies on names
                // being unique.
                if (snowflake.ImgName.Equals(doubleAnim.Name))
                {
                    // An enlarged flake is skipped; repeatSnowFall restarts it once it shrinks.
                    if (!snowflake.IsEnlarged)
                    {
                        // Removing the animation drops its held end value, so Y returns to its
                        // base of 0 and the flake jumps back to the top.
                        snowflake.TranslateTrans.BeginAnimation(TranslateTransform.YProperty, null);
                        doubleAnim = new DoubleAnimation((randomFallingNum + EXTRAMARGINTOFALL), TimeSpan.FromSeconds(randomFallingTime));
                        doubleAnim.Completed += new EventHandler(doubleAnimFalling_Completed);
                        doubleAnim.Name = snowflake.ImgName;
                        snowflake.TranslateTrans.BeginAnimation(TranslateTransform.YProperty, doubleAnim);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike falling, the X animation is not cleared first, so the flake drifts from its
        /// current X to a new random target.
        /// </summary>
        void doubleAnimBlowing_Completed(object sender, EventArgs e)
        {
            Clock clock = (Clock)sender;
            DoubleAnimation doubleAnim = (DoubleAnimation)clock.Timeline;
            // Get the current snowflake...
            foreach (Snowflake snowflake in snowflakeCollection.SnowflakeCol)
            {
                if (snowflake.ImgName.Equals(doubleAnim.Name))
                {
                    randomBlowingNum = ranNum.Next(0, Convert.ToInt32(SystemParameters.WorkArea.Width));
                    randomBlowingTime = ranNum.Next(MINBLOWINGTIME, MAXBLOWINGTIME);
                    doubleAnim = new DoubleAnimation(randomBlowingNum, TimeSpan.FromSeconds(randomBlowingTime));
                    doubleAnim.Name = snowflake.ImgName;
                    doubleAnim.Completed += new EventHandler(doubleAnimBlowing_Completed);
                    snowflake.TranslateTrans.BeginAnimation(TranslateTransform.XProperty, doubleAnim);
                }
            }
        }

        

        private void LoadPictures()
        {
            // Searches the user's Pictures folder and all of its subfolders.
            string pictureDirectoryPath=Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            
            string[] fileNames = Directory.GetFiles(pictureDirectoryPath, "*.jpg", SearchOption.AllDirectories); 
                                                                       

            // With no matching files both collections stay empty; the timer tick then returns at
            // once.
            foreach (string file in fileNames)
            {
                snowflakePicCollection.SnowflakePicsCollection.Add(new SnowflakePic(file));
            }
            // Each flake is added to the collection and the canvas in the same order, so
            // collection indexes follow load order.
            foreach (SnowflakePic pic in snowflakePicCollection.SnowflakePicsCollection)
            {
                Snowflake snowflake = new Snowflake(pic);
                snowflakeCollection.SnowflakeCol.Add(snowflake);
                canvasMainContainer.Children.Add(snowflake);
            }
        }

        private void timerSnowFlake_Tick(object sender, EventArgs e)
        {
            // Nothing to enlarge when no pictures were found.
            if (snowflakeCollection.SnowflakeCol.Count == 0)
                return;
            snowFlakePic = snowflakeCollection.SnowflakeCol[snowFlakePicIndex];
            DoubleAnimation scaleXAnim;
            DoubleAnimation scaleYAnim;
            DoubleAnimation translateXAnim;
            DoubleAnimation translateYAnim;
            // Zero-duration animations set the scale centre at once, before the 5-second grow
            // starts.
            scaleXAnim = new DoubleAnimation(0.5, TimeSpan.FromSeconds(0));
            snowFlakePic.ScaleTrans.BeginAnimation(ScaleTransform.CenterXProperty, scaleXAnim);
            snowFlakePic.ScaleTrans.BeginAnimation(ScaleTransform.CenterYProperty, scaleXAnim);
            // Doubleanimations for enlarging the snowflake...
            scaleXAnim = new DoubleAnimation(1.0, TimeSpan.FromSeconds(5));
            scaleYAnim = new DoubleAnimation(1.0, TimeSpan.FromSeconds(5));
            snowFlakePic.ScaleTrans.BeginAnimation(ScaleTransform.ScaleXProperty, scaleXAnim);
            snowFlakePic.ScaleTrans.BeginAnimation(ScaleTransform.ScaleYProperty, scaleYAnim);
            translateXAnim = new DoubleAnimation(centerX, TimeSpan.FromSeconds(5));
            translateYAnim = new DoubleAnimation(centerY, TimeSpan.FromSeconds(5));
            // Saves current positions of the snowflake...
            snowFlakePic.TranslateTransX = snowFlakePic.TranslateTrans.X;
            snowFlakePic.TranslateTransY = snowFlakePic.TranslateTrans.Y;
            snowFlakePic.ZIndex = Panel.GetZIndex(snowFlakePic);
            // Count+1 puts the flake in front of the others, which keep their own index.
            Panel.SetZIndex(snowFlakePic,snowflakeCollection.SnowflakeCol.Count+1);
            // Stops the falling-completed handler from restarting this flake's fall while it is
            // shown large.
            snowFlakePic.IsEnlarged = true;
            // Fadein and out of the background ellipse...
            DoubleAnimation fadeInOutDoubleAnim = new DoubleAnimation(0.0, TimeSpan.FromSeconds(FADEINFILL));           
            snowFlakePic.ellipseBackground.BeginAnimation(UIElement.OpacityProperty, fadeInOutDoubleAnim);
            fadeInOutDoubleAnim = new DoubleAnimation(1.0, TimeSpan.FromSeconds(FADEOUTFILL));
            snowFlakePic.pathEnlargePic.BeginAnimation(UIElement.OpacityProperty, fadeInOutDoubleAnim); 
            snowFlakePic.TranslateTrans.BeginAnimation(TranslateTransform.XProperty, translateXAnim);
            snowFlakePic.TranslateTrans.BeginAnimation(TranslateTransform.YProperty, translateYAnim);
            // Wraps the index: at the last flake it becomes -1 and then 0. With three flakes the
            // order is 0, 1, 2, 0.
            if (snowFlakePicIndex.Equals(snowflakeCollection.SnowflakeCol.Count-1))
                snowFlakePicIndex = -1;
            snowFlakePicIndex++;
            // A new one-shot timer is created on each tick; its handler stops it after the first
            // firing.
            System.Windows.Threading.DispatcherTimer timerSnowFlakeEnlarged = new System.Windows.Threading.DispatcherTimer();
            timerSnowFlakeEnlarged.Interval = new TimeSpan(0, 0, TIMEFORPICTOBEENLARGED);
            timerSnowFlakeEnlarged.Tick += new EventHandler(timerSnowFlakeEnlarged_Tick);
            timerSnowFlakeEnlarged.Start();
        }

        /// <summary>
        /// Reverses the enlargement on the flake in snowFlakePic: it shrinks back to quarter size
        /// over 2 seconds, gets its saved z-index back and swaps the fades.
        /// </summary>
        private void timerSnowFlakeEnlarged_Tick(object sender, EventArgs e)
        {           
        
            DoubleAnimation scaleXAnim;
            DoubleAnimation scaleYAnim;
            DoubleAnimation translateXAnim;
            DoubleAnimation translateYAnim;
            ((System.Windows.Threading.DispatcherTimer)sender).Stop();
            // DoubleAnimations to make the image get back to being a smaller snowflake...
            scaleXAnim = new DoubleAnimation(0.5, TimeSpan.FromSeconds(0));
            snowFlakePic.ScaleTrans.BeginAnimation(ScaleTransform.CenterXProperty, scaleXAnim);
            snowFlakePic.ScaleTrans.BeginAnimation(ScaleTransform.CenterYProperty, scaleXAnim);
            scaleXAnim = new DoubleAnimation(0.25, TimeSpan.FromSeconds(2));
            scaleYAnim = new DoubleAnimation(0.25, TimeSpan.FromSeconds(2));
            snowFlakePic.ScaleTrans.BeginAnimation(ScaleTransform.ScaleXProperty, scaleXAnim);
            snowFlakePic.ScaleTrans.BeginAnimation(ScaleTransform.ScaleYProperty, scaleYAnim);
            translateXAnim = new DoubleAnimation(snowFlakePic.TranslateTransX, TimeSpan.FromSeconds(2));
            translateYAnim = new DoubleAnimation(snowFlakePic.TranslateTransY, TimeSpan.FromSeconds(2));
            // Restores the saved index, so the flake returns to its place in the drawing order.
            Panel.SetZIndex(snowFlakePic,snowFlakePic.ZIndex);
            snowFlakePic.IsEnlarged = false;
            // Fadein and out of the background ellipse...
            DoubleAnimation fadeInOutDoubleAnim = new DoubleAnimation(1.0, TimeSpan.FromSeconds(FADEINOTHERFILL));
            snowFlakePic.ellipseBackground.BeginAnimation(UIElement.OpacityProperty, fadeInOutDoubleAnim);
            fadeInOutDoubleAnim = new DoubleAnimation(0.0, TimeSpan.FromSeconds(FADEOUTOTHERFILL));
            snowFlakePic.pathEnlargePic.BeginAnimation(UIElement.OpacityProperty, fadeInOutDoubleAnim);          
            snowFlakePic.TranslateTrans.BeginAnimation(TranslateTransform.XProperty, translateXAnim);
            snowFlakePic.TranslateTrans.BeginAnimation(TranslateTransform.YProperty, translateYAnim);
            // Puts the flake back to falling and blowing, with new random targets taken from its
            // current translation.
            repeatSnowFall(snowFlakePic);
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
