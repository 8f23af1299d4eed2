/*
 * Writes a PNG that is the byte-wise XOR of two images' 32-bit ARGB pixel data, so pixels
 * identical in both become all-zero bytes and only differing pixels keep nonzero values. Both
 * inputs are locked and copied into managed arrays. The base array is overwritten in place, then
 * copied into a new bitmap the size of the base image.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public class ImgHandler
    {
        public static void ExorAndExportTo(string baseImgFileName, string overlayImgfileName, string destImgFileName)
        {
            var baseImg = new Bitmap(baseImgFileName);
            var overlayImg = new Bitmap(overlayImgfileName);

            var baseImgData = baseImg.LockBits(new Rectangle(0, 0, baseImg.Width, baseImg.Height),
            ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            var byteBaseImg = new byte[baseImgData.Stride * baseImgData.Height];
            Marshal.Copy(baseImgData.Scan0, byteBaseImg, 0, byteBaseImg.Length);

            var overlayImgData = overlayImg.LockBits(new Rectangle(0, 0, overlayImg.Width, overlayImg.Height),
            ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

            var byteOverlayImg = new byte[overlayImgData.Stride * overlayImgData.Height];
            Marshal.Copy(overlayImgData.Scan0, byteOverlayImg, 0, byteOverlayImg.Length);

            // Stops at the shorter array, and base bytes past that point stay unchanged. For
            // example, 0xFF ^ 0xFF = 0x00 and 0x80 ^ 0x00 = 0x80.
            for (int i = 0; i < byteBaseImg.Length && i < byteOverlayImg.Length; i++)
            {
                byteBaseImg[i] = (byte)(byteBaseImg[i] ^ byteOverlayImg[i]);
            }

            var resultImg = new Bitmap(baseImg.Width, baseImg.Height, PixelFormat.Format32bppArgb);

            var resultBitmapData = resultImg.LockBits(new Rectangle(0, 0, resultImg.Width, resultImg.Height),
            ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

            Marshal.Copy(byteBaseImg, 0, resultBitmapData.Scan0, byteBaseImg.Length);

            resultImg.UnlockBits(resultBitmapData);
            baseImg.UnlockBits(baseImgData);
            overlayImg.UnlockBits(overlayImgData);
            resultImg.Save(destImgFileName, ImageFormat.Png);
        }
    }
}
