using ZendaVik.FlashLib.FlashConverter;
using System.Drawing;
using ZendaVik.Utils.Xml;
using ZendaVik.PowerFlashPointSdk.Common.PfpConstants;

namespace ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator
{
    public class MasterSlideXmlCreator
    {
        public int right;
        public int bottom;
        public byte version;
        public float frameRate;
        public int R, G, B;
        public int jpegCompression;

        /// <summary>
        /// initializes the master slide movie info
        /// </summary>
        /// <param name="right"></param>
        /// <param name="bottom"></param>
        /// <param name="version"></param>
        /// <param name="frameRate"></param>
        public void SetInfo(int right, int bottom, byte version, float frameRate,int jpegCompression)
        {
            this.right = right;
            this.bottom = bottom;
            this.version = version;
            this.frameRate = frameRate;
            this.jpegCompression = jpegCompression;
        }
        /// <summary>
        /// sets the background color
        /// </summary>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        public void SetBackgroundColor(int red, int green, int blue)
        {
            R = red;
            G = green;
            B = blue;
        }
        /// <summary>
        /// Creates a Flash XML for the master slide background, based on the provided information
        /// </summary>
        /// <param name="outputXMLFile">file to which the XMl is to be saved</param>
        /// <param name="backgroundImageFile">Image file used as the slide background</param>
        public void CreateFlashXML(string outputXMLFile, string backgroundImageFile)
        {
            MovieAttributes attributes = new MovieAttributes();
            FillStyleNodeInfo fillNodeInfo = new FillStyleNodeInfo();
            ShapeNodeInfo shapeNodeInfo = new ShapeNodeInfo();

            FlashXMLDocWriter writer = new FlashXMLDocWriter();

            attributes.SetAttributes(0, 0, right, bottom, frameRate, version, true, jpegCompression);
            writer.CreateMovieHeaderNode(attributes);

            writer.AddBackgroundNode(R, G, B);

            Rectangle rect = Rectangle.FromLTRB(0, 0, right, bottom);
            fillNodeInfo.SeImageFillInfo(backgroundImageFile, 1);
            shapeNodeInfo.SetRectangleShapeInfo("BgShp1", rect, fillNodeInfo);

            writer.AddRectangleShapeNode(shapeNodeInfo);
            writer.AddPlaceObjectNode("BgShp1", "0", "Shape", true);


            writer.SaveDocument(outputXMLFile);
        }
    }
}
