//-------------------------------------------------------------------------
// Project:    Snowflakes project
//
// File:        Snowflake.xaml.cs
//             (Child Class derived from Viewbox )
// Purpose: This class holds all snowflake properties.
//------------------------------------------------------------------------
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;


namespace Snowflakes
{
    public partial class Snowflake : Viewbox
    {
        
        /// <summary>
        /// Copies the picture's path and identifier name, paints the picture into the background
        /// ellipse, and starts the flake at quarter size with no offset.
        /// </summary>
        public Snowflake(SnowflakePic snowflakePic)
        {
            InitializeComponent();
            ImgSource = snowflakePic.ImgSource;
            ImgName = snowflakePic.ImgName;
            IsEnlarged = false;
            ellipseBackground.Fill = new ImageBrush(snowflakePic.Source);
            //create a transform group to be able to scale and translate the image...
            ScaleTrans = new ScaleTransform(0.25, 0.25, 0.5, 0.5);
            TranslateTrans = new TranslateTransform(0.0, 0.0);
            // The group is assigned last because the ScaleTrans and TranslateTrans setters each
            // replace RenderTransform with their own transform alone. The scale is applied first,
            // then the translation, so offsets stay in unscaled pixels.
            TransformGroup transGroup = new TransformGroup();
            transGroup.Children.Add(ScaleTrans);
            transGroup.Children.Add(TranslateTrans);
            // A relative origin in the middle makes the group scale about the element's centre,
            // not its top-left corner.
            this.RenderTransformOrigin = new Point(0.5,0.5);
            this.RenderTransform = transGroup;
        }

        #region Properties for manipulating Snowflakes
          // Properties...
        private string imgSource;
        public string ImgSource
        {
            get { return imgSource; }
            set { imgSource = value;}
        }
        private string imgName;
        public string ImgName
        {
            get { return imgName; }
            set { imgName = value;}
        }
        private ScaleTransform scaleTrans;
        public ScaleTransform ScaleTrans
        {
            get { return scaleTrans; }
            // Assigning this replaces the whole RenderTransform and drops any group, so set the
            // group again afterwards.
            set { scaleTrans = value;this.RenderTransform = scaleTrans;}
        }
        private TranslateTransform translateTrans;
        public TranslateTransform TranslateTrans
        {
            get { return translateTrans; }
            set { translateTrans = value; this.RenderTransform = translateTrans; }
        }
        /// <summary>
        /// Holds the translation saved just before enlarging, so Window1 can move the flake back
        /// when it shrinks.
        /// </summary>
        private double translateTransX;
        public double TranslateTransX
        {
            get { return translateTransX; }
            set { translateTransX = value; }
        }
        private double translateTransY;
        public double TranslateTransY
        {
            get { return translateTransY; }
            set { translateTransY = value; }
        }
        /// <summary>
        /// The Panel z-index the flake had before it was raised for enlarging.
        /// </summary>
        private int zIndex;
        public int ZIndex
        {
            get { return zIndex; }
            set { zIndex = value; }
        }
        /// <summary>
        /// While true, the falling-completed handler does not restart this flake's fall.
        /// </summary>
        private bool isEnlarged;
        public bool IsEnlarged
        {
            get { return isEnlarged; }
            set { isEnlarged = value; }
        }

        #endregion
    }
}
