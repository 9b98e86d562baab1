using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Masslets
{
    public static class Converters
    {
        /// <summary>
        /// Encodes the image as JPEG at the given quality; no range check here.
        /// </summary>
        public static Byte[] imageToJpegByteArray(Image im, int quality)
        {
            ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (EncoderParameters ps = new EncoderParameters(1))
            using (MemoryStream ms = new MemoryStream())
            {
                ps.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                im.Save(ms, jpeg, ps);
                return ms.ToArray();
            }
        }
    }
}
