using System;
using System.Windows.Forms;
using System.Drawing;

namespace Alnelia.Framework
{
    public class OLayer
    {
        /// <summary>
        /// Errors are shown in a message box instead of thrown, so this needs an interactive
        /// desktop session and callers never see a failure.
        /// </summary>
        public void CaptureImage(string url, string fileName, int ScreenWidth, int ScreenHeight, int ImageWidth, int ImageHeight)
        {
            Bitmap result=null;
            try
            {
                GetImage gi = new GetImage(url, ScreenWidth, ScreenHeight, ImageWidth, ImageHeight);
                result = gi.GetBitmap();
                result.Save(fileName);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // The saved bitmap is released even when Save throws, since it holds unmanaged
                // GDI+ memory.
                if (result != null)
                {
                    result.Dispose();
                
                }
            }
        }
    }
}
