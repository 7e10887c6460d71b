/*
 * Produces resized or recompressed copies of image files beside the original and returns the new
 * file's path. ResizePicture builds an output name that encodes the size, ratio lock, quality (for
 * compressible formats) and background colour, and does the work only when that file is not
 * already there, so a repeated call with the same settings reuses the earlier result. Resizing
 * goes through a third-party resize filter; when both width and height are fixed, MoveImgToCenter
 * then letterboxes the result onto a canvas of exactly that size. Compressible formats are saved
 * through SaveJpeg at the configured quality, others in their own format.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Windows;

using ZRLabs.Yael.BasicFilters;
using NLog;

using DralaRo;
using DralaRo.Properties;
using Microsoft.WindowsAPICodePack.Shell;

namespace General
{
    internal class GeneralUtilities
    {

		public GeneralUtilities()
        {
        }


        //######################  IMAGE RESIZING ######################
        //##### Parameters: image_pathname, desired_width, desired_height, lock_ratio = yes/no
        public static string ResizePicture(string f, string w, string h, string backgroundColor, bool lockRatio)
        {
            // Parsed before the try block, so a colour string ColorConverter cannot read throws to
            // the caller instead of being logged.
            System.Drawing.Color BackgroundClr = (System.Drawing.Color)new ColorConverter().ConvertFromString(backgroundColor);
            string filename = string.Empty;
            try
            {
                // The text "null" in either dimension, in any letter case, becomes the auto-size
                // marker, which later keeps that dimension off the filter.
                if (h.ToLower() == "null") { h = Resources.sAutoSize; }
                if (w.ToLower() == "null") { w = Resources.sAutoSize; }

                string fileExtension = System.IO.Path.GetExtension(f);
                if (A.H.IsCompressibleExt(f))
                {
                    // The ratio flag adds one letter, "T" or "F", from the bool's text, and the
                    // colour adds its lower-cased name, so "White" gives "white".
                    filename = f.Remove(f.Length - fileExtension.Length) + Resources.sTRes + w + Resources.sWidth + h + Resources.sHeight +
                        lockRatio.ToString().Substring(0, 1) + Resources.sQuality +
                        Settings.Default.CompressionQuality.ToString() +
                        Resources.sUnderScore + BackgroundClr.Name.ToLower() + fileExtension;
                }
                else
                {
                    filename = f.Remove(f.Length - fileExtension.Length) + Resources.sTRes + w + Resources.sWidth + h + Resources.sHeight +
                        lockRatio.ToString().Substring(0, 1) +
                        Resources.sUnderScore + BackgroundClr.Name.ToLower() + fileExtension;
                }

                // check if file exists
                if (!File.Exists(filename))
                {
                    System.Drawing.Image img = System.Drawing.Image.FromFile(f);
                    System.Drawing.Image Newimg = null;

                    // When both resize settings equal the sNoStar resource and the format is
                    // compressible, the image is only re-encoded at the configured quality, not
                    // resized.
                    if ((Settings.Default.ArtworkResizeHeight == Resources.sNoStar)
                        && (Settings.Default.ArtworkResizeWidth == Resources.sNoStar)
                        && (A.H.IsCompressibleExt(f)))
                    {
                        SaveJpeg(filename, img, (long)Settings.Default.CompressionQuality);
                    }
                    else
                    {
                        ResizeFilter filter = new ResizeFilter();
                        filter.InterpolationType = InterpolationMode.HighQualityBicubic;
                        filter.BackGroundColor = BackgroundClr;


                        if ((h.ToLower() != Resources.sAutoSize))
                        {
                            // Convert.ToInt32 throws on non-numeric text; the catch below logs it.
                            filter.Height = System.Convert.ToInt32(h);
                            if (lockRatio) { filter.LockRatioByHeight = true; }
                        }

                        if (w.ToLower() != Resources.sAutoSize)
                        {
                            filter.Width = System.Convert.ToInt32(w);

                            if (lockRatio)
                            {
                                filter.LockRatioByWidth = true;
                            }
                        }



                        // With both sides fixed, the filtered image is centred on a canvas of
                        // exactly w by h with the background colour around it; the using block
                        // disposes the intermediate image.
                        if (h.ToLower() != Resources.sAutoSize && w.ToLower() != Resources.sAutoSize)
                        {
                            using (System.Drawing.Image filtered = filter.ExecuteFilter(img))
                            {
                                Newimg = MoveImgToCenter(filtered, System.Convert.ToInt32(w), System.Convert.ToInt32(h), BackgroundClr);
                            }
                        }
                        else
                        {
                            Newimg = filter.ExecuteFilter(img);
                        }

                        if (A.H.IsCompressibleExt(f))
                        {
                            SaveJpeg(filename, Newimg, (long)Settings.Default.CompressionQuality);
                        }
                        else
                        {
                            //Get the image format
                            ImageFormat imgFormat = A.H.GetFormatFromExtn(fileExtension);

                            Newimg.Save(filename, imgFormat);
                        }
                    }

                    if (img != null)
                    {
                        img.Dispose();
                    }

                    if (Newimg != null)
                    {
                        Newimg.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, and the composed name is returned either way,
                // so the caller can get a path with no file behind it.
                A.H.LogError(Resources.sErrorResizing, ex);
            }
            return filename;
        }

        /// <summary>
        /// Scales the image to fit inside width by Height with its aspect ratio kept and centres it
        /// on a 24-bit canvas of that size. The smaller scale factor wins and the spare room on the
        /// other axis is split evenly: a 200x100 image into 100x100 gives factors 0.5 and 1.0, so
        /// 0.5 is used, the image is drawn 100x50, and destY is (100 - 50) / 2 = 25.
        /// </summary>
        private static Image MoveImgToCenter(Image imgPhoto, int width, int Height, Color BackColor)
        {
            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;
            int destX = 0;
            int destY = 0;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)width / (float)sourceWidth);
            nPercentH = ((float)Height / (float)sourceHeight);
            if (nPercentH < nPercentW)
            {
                nPercent = nPercentH;
                destX = System.Convert.ToInt16((width -
                              (sourceWidth * nPercent)) / 2);
            }
            else
            {
                nPercent = nPercentW;
                destY = System.Convert.ToInt16((Height -
                              (sourceHeight * nPercent)) / 2);
            }

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            // Resolution is copied from the source so the output keeps its DPI.
            Bitmap bmPhoto = new Bitmap(width, Height,
                              PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution,
                             imgPhoto.VerticalResolution);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            // Cleared first so the borders left by centring take the background colour.
            grPhoto.Clear(BackColor);
            grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;

            grPhoto.DrawImage(imgPhoto,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();
            return bmPhoto;
        }

        // Jpeg image settings-----------------
        public static void SaveJpeg(string path, Image img, long quality) // to reduce the image File size
        {
            // A quality outside 0 to 100 is not passed on; the image is saved with the default
            // JPEG encoder settings instead.
            if (quality < 0 || quality > 100)
            {
                img.Save(path, ImageFormat.Jpeg);
                return;
            }
            // Encoder parameter for image quality 
            EncoderParameter qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
            // Jpeg image codec 
            ImageCodecInfo jpegCodec = getEncoderInfo(Resources.sJpegMimeType);
            // One parameter slot, holding only the quality.
            EncoderParameters encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = qualityParam;
            img.Save(path, jpegCodec, encoderParams);
        }

        /// <summary>
        /// Returns the first installed encoder whose MIME type matches exactly, or null when none
        /// does.
        /// </summary>
        private static ImageCodecInfo getEncoderInfo(string mimeType)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
            for (int i = 0; i < codecs.Length; i++)
            {
                if (codecs[i].MimeType == mimeType)
                {
                    return codecs[i];
                }
            }
            return null;
        }
         
    }
}
