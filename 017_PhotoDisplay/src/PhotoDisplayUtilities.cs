using System;
using System.Drawing.Imaging;
using System.IO;

namespace PhotoDisplay
{
    /// <summary>
    /// File checks shared by the photo display and the photo browser
    /// </summary>
    internal static class PhotoDisplayUtilities
    {
        /// <summary>
        /// True when the file exists and can be opened for reading
        /// </summary>
        public static bool IsFileReadable(string ppFileName)
        {
            try
            {
                using (FileStream lStream = new FileStream(ppFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True when the file extension is one that an installed image decoder reads
        /// </summary>
        public static bool IsPictureFile(string ppFileName)
        {
            string lExtension = "*" + Path.GetExtension(ppFileName).ToUpperInvariant();
            if (lExtension == "*")
            {
                return false;
            }
            foreach (ImageCodecInfo lDecoder in ImageCodecInfo.GetImageDecoders())
            {
                // FilenameExtension is a list such as "*.JPG;*.JPEG;*.JPE;*.JFIF"
                foreach (string lDecoderExtension in lDecoder.FilenameExtension.Split(';'))
                {
                    if (lDecoderExtension.Trim().ToUpperInvariant() == lExtension)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
