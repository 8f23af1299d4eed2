namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    using System.Drawing;
    using System.Drawing.Imaging;

    /// <summary>
    /// GIF image information reader.
    /// </summary>
    public class GifImageInfo
    {
        /// <summary>
        /// Get GIF Image Info.
        /// </summary>
        /// <param name="path">Path of gif.</param>
        /// <returns>Gif info.</returns>
        public static ImageInfo GetInfo(string path)
        {
            ImageInfo info = new ImageInfo();
            using (Image img = Image.FromFile(path))
            {
                info.Height = img.Height;
                info.Width = img.Width;
                if (img.RawFormat.Equals(ImageFormat.Gif))
                {
                    if (ImageAnimator.CanAnimate(img))
                    {
                        var dimension = new FrameDimension(img.FrameDimensionsList[0]);
                        int frameCount = img.GetFrameCount(dimension);
                        int animationLength = 0;
                        int num = 0;
                        int j = 0;
                        for (int i = 0; i < frameCount; i++)
                        {
                            num = System.BitConverter.ToInt32(img.GetPropertyItem(0x5100).Value, j) * 10;
                            animationLength += num < 20 ? 100 : num;
                            j += 4;
                        }

                        info.AnimationLength = (animationLength < 100) ? 100 : animationLength;
                        info.IsAnimated = true;
                        info.LoopFlag = System.BitConverter.ToInt16(img.GetPropertyItem(0x5101).Value, 0);
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Represents Image Info.
        /// </summary>
        public class ImageInfo
        {
            /// <summary>
            /// Gets Width.
            /// </summary>
            public int Width;

            /// <summary>
            /// Gets height.
            /// </summary>
            public int Height;

            /// <summary>
            /// Gets a value indicating whether it is animated.
            /// </summary>
            public bool IsAnimated;

            /// <summary>
            /// Gets a value indicating whether it is Loop.
            /// </summary>
            public int LoopFlag;

            /// <summary>
            /// Gets animation Length.
            /// </summary>
            public int AnimationLength;
        }
    }
}
