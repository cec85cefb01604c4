//-----------------------------------------------------------------
// File: SnowFlakePic.cs
// SnowFlakes Project...
//-----------------------------------------------------------------
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace Snowflakes
{
    /// <summary>
    /// Loads one picture file and derives its identifier name. It is kept collapsed and serves as
    /// the image source for a Snowflake.
    /// </summary>
    public class SnowflakePic : System.Windows.Controls.Image
    {
        /// <summary>
        /// file must be an absolute path, since new Uri throws for a relative one.
        /// </summary>
        public SnowflakePic(string file)
        {
            // See code below to see what imgSource and imgName is...
            ImgSource = file;
            // The ImgName setter ignores its value and reads ImgSource, so ImgSource must be set
            // first.
            ImgName = file;
            Vis = Visibility.Collapsed;
            
            // Code to add the images to the collection...
            Source=new BitmapImage(new Uri(ImgSource));
            ScaleTrans = new ScaleTransform(0.25, 0.25, 0.5, 0.5);
            TranslateTrans = new TranslateTransform(0.0, 0.0);
            // Assigned last because the ScaleTrans and TranslateTrans setters replace
            // RenderTransform.
            TransformGroup transGroup = new TransformGroup();
            transGroup.Children.Add(ScaleTrans);
            transGroup.Children.Add(TranslateTrans);            
            this.RenderTransform = transGroup;
        }

        // Details all variables...
        #region Properties for manipulating SnowflakePics

        // Properties...
        private string imgSource;
        public string ImgSource
        {
            get { return imgSource; }
            set { imgSource = value; }
        }
        private string imgName;
        public string ImgName
        {
            get { return imgName; }
            set
            {
                // Only '\\' separates folders, and the stem stops at the first dot. "C:\Pics\my
                // pic.2.jpg" gives "my pic", then "_my_0020pic". Files with the same stem in
                // different folders get the same name.
                string[] pathParts = ImgSource.Split('\\');
                // It names the snowflake's animations too, so it must be an identifier:
                // "_", then the letters and digits, each other character as "_" and its hex code.
                imgName = "_" + Regex.Replace(pathParts[pathParts.Length - 1].Split('.')[0], @"[^\p{L}\p{Nd}]", m => "_" + ((int)m.Value[0]).ToString("X4"));
            }
        }
        private Visibility vis;
        public Visibility Vis
        {
            get { return vis; }
            set { vis = value; this.Visibility = vis;}
        }
        private ScaleTransform scaleTrans;
        public ScaleTransform ScaleTrans
        {
            get { return scaleTrans; }
            set { scaleTrans = value; this.RenderTransform = scaleTrans; }
        }
        private TranslateTransform translateTrans;
        public TranslateTransform TranslateTrans
        {
            get { return translateTrans; }
            set { translateTrans = value; this.RenderTransform = translateTrans; }
        }

        #endregion
    }
}
