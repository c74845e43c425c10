using System;
using System.Drawing;
using System.Threading;

namespace Alnelia.Framework
{
    /// <summary>
    /// Takes a picture of a web page through WebPageBitmap, on a thread of its own in a
    /// single-threaded apartment, as the WebBrowser control needs.
    /// </summary>
    class GetImage
    {
        private readonly string url;
        private readonly int screenWidth;
        private readonly int screenHeight;
        private readonly int imageWidth;
        private readonly int imageHeight;

        public GetImage(string url, int screenWidth, int screenHeight, int imageWidth, int imageHeight)
        {
            this.url = url;
            this.screenWidth = screenWidth;
            this.screenHeight = screenHeight;
            this.imageWidth = imageWidth;
            this.imageHeight = imageHeight;
        }

        /// <summary>
        /// The page at screenWidth x screenHeight, scaled to imageWidth x imageHeight; the caller
        /// owns the bitmap.
        /// </summary>
        public Bitmap GetBitmap()
        {
            Bitmap bitmap = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    var page = new WebPageBitmap(url, screenWidth, screenHeight);
                    page.GetIt();
                    bitmap = page.DrawBitmap(imageHeight, imageWidth);
                }
                catch (Exception ex)
                {
                    // Handed back to the caller's thread and thrown there.
                    error = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw error;
            return bitmap;
        }
    }
}
