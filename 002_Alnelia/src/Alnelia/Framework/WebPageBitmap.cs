using System;
using System.Windows.Forms;
using System.Drawing;

namespace Alnelia.Framework
{
    /// <summary>
    /// Loads a page in an off-screen WebBrowser control and paints it into a bitmap, so it must run
    /// on a thread that can host Windows Forms controls.
    /// </summary>
    class WebPageBitmap
    {
        private WebBrowser MyBrowser;
        private string URL;
        private int Height;
        private int Width;

        public WebPageBitmap(string url, int width, int height)
        {
            Height = height;
            Width = width;
            URL = url;

            MyBrowser = new WebBrowser();
            MyBrowser.ScrollBarsEnabled = false;
            MyBrowser.WebBrowserShortcutsEnabled = false;
            MyBrowser.ObjectForScripting = false;

            MyBrowser.Size = new Size(Width, Height);
        }

        public void GetIt()
        {
            MyBrowser.Navigate(URL);
            // Blocks until the page reports Complete, pumping the message loop so navigation can
            // progress; a page that has not completed within 60 seconds throws a TimeoutException.
            DateTime deadline = DateTime.Now.AddSeconds(60);
            while (MyBrowser.ReadyState != WebBrowserReadyState.Complete)
            {
                if (DateTime.Now > deadline)
                    throw new TimeoutException("The page did not load: " + URL);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// The page is captured at Width x Height and then stretched to imageWidth x imageHeight,
        /// e.g. 1024x768 drawn into 256x192 is a quarter scale.
        /// </summary>
        public Bitmap DrawBitmap(int imageHeight, int imageWidth)
        {
            Bitmap pageImage = new Bitmap(Width, Height);

            Rectangle r = new Rectangle(0, 0, Width, Height);

            MyBrowser.DrawToBitmap(pageImage, r);

            Bitmap scaledImage = new Bitmap(imageWidth, imageHeight, pageImage.PixelFormat);

            Graphics g = Graphics.FromImage(scaledImage);

            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;

            Rectangle r2 = new Rectangle(0, 0, imageWidth, imageHeight);

            g.DrawImage(pageImage, r2);

            try
            {
                return scaledImage;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
            finally
            {
                // The browser is disposed here, so DrawBitmap can run only once per instance and
                // GetIt cannot be called after it.
                g.Dispose();
                pageImage.Dispose();
                pageImage = null;

                MyBrowser.Dispose();
                MyBrowser = null;
            }
        }

    }
}
