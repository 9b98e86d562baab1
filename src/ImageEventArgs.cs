using System;
using System.Drawing;

namespace Masslets
{
    public delegate void ImageRefReadyEventHandler(Object sender, ImageEventArgs e);

    /// <summary>
    /// Carries an image from an upstream stage.
    /// </summary>
    public class ImageEventArgs : EventArgs
    {
        public Image mImage;

        public ImageEventArgs(Image im)
        {
            mImage = im;
        }
    }
}
