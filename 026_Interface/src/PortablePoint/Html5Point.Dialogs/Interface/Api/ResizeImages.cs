using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace ZendaVik.Html5Point.Interface
{
    class ResizeImages
    {
        /// <summary>
        /// shrink an image to fit the given size if it is larger and save it
        /// </summary>
        /// <param name="sImgSrcPath"></param>
        /// <param name="sImgDestPath"></param>
        /// <param name="iDestWidth"></param>
        /// <param name="iDestHeight"></param>
        public static void ResizeAndSaveImage(string sImgSrcPath, string sImgDestPath, int iDestWidth, int iDestHeight)
        {
            System.Drawing.Image originalImage = null;
            System.Drawing.Image newImage = null;
            originalImage = System.Drawing.Image.FromFile(sImgSrcPath);

            string sImgExtension = System.IO.Path.GetExtension(sImgDestPath);
            if (originalImage.Height > iDestHeight || originalImage.Width > iDestWidth)
            {
                newImage = ScaleImageSize(originalImage, iDestWidth, iDestHeight);
                SaveFileAfterEncoded(sImgDestPath, newImage, 100, sImgExtension);
            }
            else
            {
                SaveFileAfterEncoded(sImgDestPath, originalImage, 100, sImgExtension);
            }
            originalImage.Dispose();
        }


        #region image utils

        /// <summary>
        /// scale image size
        /// </summary>
        /// <param name="imgSrcIn"></param>
        /// <param name="destWidth"></param>
        /// <param name="destHeight"></param>
        /// <returns></returns>
        private static System.Drawing.Image ScaleImageSize(System.Drawing.Image imgSrcIn, int destWidth, int destHeight)
        {
            int sourceWidth = 0;
            int sourceHeight = 0;
            int sourceX = 0;
            int sourceY = 0;

            #region fit the destination size to the source aspect ratio
            int destHeight0 = (imgSrcIn.Height * destWidth) / imgSrcIn.Width;
            if (destHeight0 > destHeight)
            {
                destWidth = (imgSrcIn.Width * destHeight) / imgSrcIn.Height;
                destHeight0 = destHeight;
            }
            destHeight = destHeight0;
            #endregion

            //a new Bitmap object is created using the physical dimension of the destination image
            Bitmap bmPhoto = new Bitmap(destWidth, destHeight);
            bmPhoto.SetResolution(imgSrcIn.HorizontalResolution, imgSrcIn.VerticalResolution);

            //A new Graphics object is created for the Bitmap object just created. CompositingQuality, 
            //SmoothingMode, and InterpolationMode properties are also set.
            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.SmoothingMode = SmoothingMode.AntiAlias;
            grPhoto.InterpolationMode = InterpolationMode.Default;
            grPhoto.CompositingQuality = CompositingQuality.Default;

            //Next, the new image is drawn within the Graphics given the dimensions defined in the physical screen. Next, the source image is drawn into the grPhoto GDI object. 
            //This will load the source image into the Graphics object for the Bitmap image (which is in memory at this point).
            //A Rectangle object defines the destination and source dimensions of the image. Finally, the actual screen measurements are identified as Pixels.
            Rectangle to = new System.Drawing.Rectangle(sourceX, sourceY, destWidth, destHeight);
            Rectangle from = new System.Drawing.Rectangle(sourceX, sourceY, imgSrcIn.Width, imgSrcIn.Height);
            grPhoto.DrawImage(imgSrcIn, to, from, GraphicsUnit.Pixel);
            grPhoto.Dispose();
            return bmPhoto;
        }

        private static Dictionary<string, ImageCodecInfo> encoders = null;
        private static Dictionary<string, ImageCodecInfo> Encoders
        {

            //get accessor that creates the dictionary on demand
            get
            {

                //if the quick lookup isn't initialised, initialise it
                if (encoders == null)
                {
                    encoders = new Dictionary<string, ImageCodecInfo>();
                }

                //if there are no codecs, try loading them
                if (encoders.Count == 0)
                {
                    //get all the codecs
                    foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
                    {
                        //add each codec to the quick lookup
                        encoders.Add(codec.MimeType.ToLower(), codec);
                    }
                }

                //return the lookup
                return encoders;
            }
        }

        /// <summary>
        /// A quick lookup for getting image encoders
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {

            //do a case insensitive search for the mime type
            string lookupKey = mimeType.ToLower();

            //the codec to return, default to null
            ImageCodecInfo foundCodec = null;

            //if we have the encoder, get it to return
            if (Encoders.ContainsKey(lookupKey))
            {

                //pull the codec from the lookup
                foundCodec = Encoders[lookupKey];
            }

            return foundCodec;
        }

        private static void SaveFileAfterEncoded(string sImgDestPath, System.Drawing.Image image, int quality, string sImgExtension)
        {
            System.Drawing.Imaging.EncoderParameter qualityParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);

            //jpeg image codec
            ImageCodecInfo jpegCodec = null;

            if (sImgExtension.ToLower() == ".png")
            {
                jpegCodec = GetEncoderInfo("image/png");
            }
            else
            {
                jpegCodec = GetEncoderInfo("image/jpeg");
            }

            //create a collection of all parameters that we will pass to the encoder
            EncoderParameters encoderParams = new EncoderParameters(1);

            //set the quality parameter for the codec
            encoderParams.Param[0] = qualityParam;

            //save the image using the codec specified and encoding parameters
            image.Save(sImgDestPath, jpegCodec, encoderParams);
        }
        #endregion
    }
}
