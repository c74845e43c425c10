using System.Drawing;

namespace Alnelia.Framework
{
    public class OLayer
    {
        /// <summary>
        /// A page that fails to load or a file that can't be saved throws to the caller.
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
