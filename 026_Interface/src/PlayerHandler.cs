/*
 * Builds a preview picture of a player by locating the player's frame image under the install
 * folder, loading it and a slide background image into memory, and drawing both onto a resource
 * background bitmap. LoadPlayerImage drives the flow. MergeImages draws the slide first and the
 * frame over it. AlignSlideImageInPlayer scales the slide to fit the frame's slide area, keeping
 * its aspect ratio and centring it.
 */
using System;
using System.Drawing;
using ZendaVik.Html5Point.Interface.Properties;
using System.IO;

namespace ZendaVik.Html5Point.Interface
{
    internal class PlayerHandler
    {
        /// <summary>
        /// Uses the named player's Preview rectangles: PlayerImg places the frame and BackgroundImg
        /// gives the area the slide is fitted into. The caller owns the returned image and should
        /// dispose it.
        /// </summary>
        public Image LoadPlayerImage(string playerName, PlayersXmlHandler.Players players, string slideBackgroundImage, SizeF slideDimesion)
        {
            var player = players[playerName];
            var preview = player.Preview;

            var pathPlayerImage = Path.Combine(Path.Combine(Path.Combine(Path.Combine(Common.GetProductInstallPath(),
                "HTML5Point"), "Players"), playerName), player.Preview.PlayerImg.FileName);

            var playerImgLocation = new PointF(preview.PlayerImg.ImgLef, preview.PlayerImg.ImgTop);
            var playerImgSize = new SizeF(preview.PlayerImg.ImgWidth, preview.PlayerImg.ImgHeight);
            var backgroundImgLocation = new PointF(preview.BackgroundImg.ImgLef, preview.BackgroundImg.ImgTop);
            var backgroundImgSize = new SizeF(preview.BackgroundImg.ImgWidth, preview.BackgroundImg.ImgHeight);
            var slideBackgroundimage = PlayerHandler.LoadImageFromFile(slideBackgroundImage);
            var playerImage = PlayerHandler.LoadImageFromFile(pathPlayerImage);
            var mergedImage = MergeImages(playerImage, slideBackgroundimage, playerImgLocation, playerImgSize, backgroundImgLocation, backgroundImgSize, slideDimesion);
            // Both source images can be disposed here because MergeImages has already drawn them
            // into a new bitmap.
            slideBackgroundimage.Dispose();
            playerImage.Dispose();

            return mergedImage;
        }

        /// <summary>
        /// Merge two images the first image is player, second is slide.
        /// </summary>
        private Image MergeImages(Image img1, Image img2, PointF img1PlaceLocation, SizeF img1PlaceSize, PointF img2PlaceLocation, SizeF img2PlaceSize, SizeF slideDimesion)
        {
            // The canvas is the resource background image stretched to the frame image's placed
            // width and height.
            var bmp = new Bitmap(Resources.bgImage, (int)img1PlaceSize.Width, (int)img1PlaceSize.Height);
            var gfx = Graphics.FromImage(bmp);
            var slide = AlignSlideImageInPlayer(img2PlaceLocation.X, img2PlaceLocation.Y, img2PlaceSize.Width, img2PlaceSize.Height, slideDimesion);
            // The slide is drawn before the frame so that the frame covers the slide's edges.
            gfx.DrawImage(img2, slide.Left, slide.Top, slide.Width, slide.Height);
            gfx.DrawImage(img1, img1PlaceLocation.X, img1PlaceLocation.Y, img1PlaceSize.Width, img1PlaceSize.Height);
            gfx.Save();
            gfx.Dispose();

            return bmp;
        }

        /// <summary>
        /// Reads the whole file into memory and builds the image from a MemoryStream, so the file
        /// is closed on return while the in-memory stream stays with the image.
        /// </summary>
        public static Image LoadImageFromFile(string fileName)
        {
            Image ret;
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                //Create a byte array of file stream length
                byte[] bytes = new byte[fs.Length];
                //Read block of bytes from stream into the byte array
                fs.Read(bytes, 0, System.Convert.ToInt32(bytes.Length));

                fs.Close();

                //Convert byte array to a stream object
                ret = Image.FromStream(new MemoryStream(bytes));
            }
            GC.Collect();
            return ret;
        }
        /// <summary>
        /// Rectangle where the slide is drawn, in the same coordinates as the player's preview
        /// values.
        /// </summary>
        private struct imageDimension
        {
            public float Height;
            public float Width;
            public float Top;
            public float Left;
        }
        /// <summary>
        /// Scales the slide by the smaller of width/slideWidth and height/slideHeight, so it fits
        /// inside the area with its aspect ratio kept; both slideDimension values must be non-zero.
        /// For a 1000x750 slide in a 500x300 area, height shrinks more (0.6 vs 0.5), so percentage
        /// = 300/750 = 0.4, giving 400x300.
        /// </summary>
        private imageDimension AlignSlideImageInPlayer(float left, float top, float width, float height, SizeF slideDimension)
        {
            imageDimension imageDimension = new imageDimension();
            float percentage;

            if (width < slideDimension.Width || height < slideDimension.Height)
            {
                if ((slideDimension.Width - width) / slideDimension.Width < (slideDimension.Height - height) / slideDimension.Height)
                {
                    percentage = (1 - ((slideDimension.Height - height) / slideDimension.Height));
                    
                }
                else
                {
                    percentage = (1 - ((slideDimension.Width - width) / slideDimension.Width));
                    
                }
            }
            else
            {
                // The area is at least as large as the slide on both axes, and the same minimum
                // rule applies: a 800x600 slide in 1600x900 grows 1.0 in width and 0.5 in height,
                // so percentage = 1.5, giving 1200x900.
                if ((width - slideDimension.Width) / slideDimension.Width > (height - slideDimension.Height) / slideDimension.Height)
                    percentage = 1 + ((height - slideDimension.Height) / slideDimension.Height);
                else
                    percentage = 1 + ((width - slideDimension.Width) / slideDimension.Width);
            }

            imageDimension.Height = (slideDimension.Height*percentage);
            imageDimension.Width = (slideDimension.Width*percentage);
            var imageHeight = slideDimension.Height * percentage;
            // Half of the leftover height is added to top to centre vertically; in the 500x300
            // example this is 0.
            imageHeight = (height - imageHeight);
            imageHeight = (imageHeight/2);
            imageDimension.Top = top + imageHeight;
            var imageWidth = slideDimension.Width * percentage;
            // The leftover width is centred the same way: (500 - 400) / 2 = 50 is added to left.
            imageWidth = (width - imageWidth);
            imageWidth = (imageWidth / 2);
            imageDimension.Left = left + imageWidth;
            return imageDimension;
        }
    }
}
