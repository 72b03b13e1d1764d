/*
 * Converts a System.Drawing Bitmap into a frozen WPF BitmapImage by encoding it into an in-memory
 * stream and decoding that stream back. The caller's Format value is mapped to an ImageFormat by a
 * private switch before the save.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace Zenravo.Common
{
    public static class ImageConverter
    {
        public enum Format
        {
            Bmp,
            Emf,
            Exif,
            Gif,
            Icon,
            Jpeg,
            MemoryBmp,
            Png,
            Tiff,
            Wmf
        }

        // From System.Drawing.Imaging
        // The chose ImageFormat
        private static ImageFormat GetImageFormat(Format ImgFormat)
        {
            // Bmp is the fallback for any Format value outside the listed cases, such as a cast
            // integer.
            var TargetFormat = ImageFormat.Bmp;
            switch (ImgFormat)
            {
                case Format.Bmp:
                    TargetFormat = ImageFormat.Bmp;
                    break;
                case Format.Emf:
                    TargetFormat= ImageFormat.Emf;
                    break;
                case Format.Exif:
                    TargetFormat = ImageFormat.Exif;
                    break;
                case Format.Gif:
                    TargetFormat = ImageFormat.Gif;
                    break;
                case Format.Icon:
                    TargetFormat = ImageFormat.Icon;
                    break;
                case Format.Jpeg:
                    TargetFormat = ImageFormat.Jpeg;
                    break;
                case Format.MemoryBmp:
                    TargetFormat= ImageFormat.MemoryBmp;
                    break;
                case Format.Png:
                    TargetFormat = ImageFormat.Png;
                    break;
                case Format.Tiff:
                    TargetFormat = ImageFormat.Tiff;
                    break;
                case Format.Wmf:
                    TargetFormat = ImageFormat.Wmf;
                    break;
                default:
                    break;
            }
            return TargetFormat;
        }

        /// <summary>
        /// Method is used for Save products
        /// </summary>
        /// <param name="GivenBitmap"></param>
        /// <param name="ImgFormat"></param>
        /// <returns></returns>
        public static BitmapImage GetImageFromBitmap(Bitmap GivenBitmap, Format ImgFormat)
        {
            var bmpimage = new BitmapImage();

            try
            {
                using (var MemoryStream = new MemoryStream())
                {
                    // The chosen format only sets the intermediate encoding. A Jpeg choice, for
                    // example, passes the image through lossy compression before WPF decodes it.
                    GivenBitmap.Save(MemoryStream, GetImageFormat(ImgFormat));
                    // Saving leaves the position at the end, so the stream is rewound, or the
                    // decoder would read nothing.
                    MemoryStream.Position = 0;
                    bmpimage.BeginInit();
                    // OnLoad decodes the whole stream during EndInit, which lets the using block
                    // dispose the MemoryStream afterwards.
                    bmpimage.CacheOption = BitmapCacheOption.OnLoad;
                    bmpimage.StreamSource = MemoryStream;
                    bmpimage.EndInit();
                    // Freezing makes the image read-only, so threads other than the creating one
                    // can use it.
                    bmpimage.Freeze();
                }
            }
            catch
            {                
                // Any failure, including a null GivenBitmap, yields an empty BitmapImage rather
                // than null, and no error is kept.
                return new BitmapImage();
            }

            return bmpimage;
        }
    }
}
