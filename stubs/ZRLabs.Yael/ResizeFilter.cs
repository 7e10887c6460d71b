// Stand-in for the ZRLabs Yael image-filter library (namespace ZRLabs.Yael.BasicFilters), which no package registry
// serves: the filter that resizes an image with System.Drawing.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZRLabs.Yael.BasicFilters
{
    /// <summary>
    /// Resizes an image to Width x Height; a size left at 0 keeps the image's own. LockRatioByWidth keeps the aspect
    /// ratio from Width, LockRatioByHeight from Height; with both, the image fits inside Width x Height.
    /// </summary>
    public class ResizeFilter
    {
        public ResizeFilter()
        {
            InterpolationType = InterpolationMode.HighQualityBicubic;
            BackGroundColor = Color.White;
        }

        public InterpolationMode InterpolationType { get; set; }

        /// <summary>The colour under the picture (it shows through transparent parts).</summary>
        public Color BackGroundColor { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public bool LockRatioByWidth { get; set; }

        public bool LockRatioByHeight { get; set; }

        public Image ExecuteFilter(Image inputImage)
        {
            double scaleX = Width > 0 ? (double)Width / inputImage.Width : 1;
            double scaleY = Height > 0 ? (double)Height / inputImage.Height : 1;
            if (LockRatioByWidth && LockRatioByHeight)
                scaleX = scaleY = System.Math.Min(scaleX, scaleY);
            else if (LockRatioByWidth)
                scaleY = scaleX;
            else if (LockRatioByHeight)
                scaleX = scaleY;

            int width = System.Math.Max(1, (int)System.Math.Round(inputImage.Width * scaleX));
            int height = System.Math.Max(1, (int)System.Math.Round(inputImage.Height * scaleY));
            Bitmap result = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.Clear(BackGroundColor);
                graphics.InterpolationMode = InterpolationType;
                graphics.DrawImage(inputImage, new Rectangle(0, 0, width, height));
            }
            return result;
        }
    }
}
