using System.Globalization;
using System.Xml;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    /// <summary>
    /// Crop, opacity, trim and source of a picture or media shape, from its attributes in the intermediate XML.
    /// </summary>
    public class MediaNodeAttribs
    {
        private readonly XmlAttribute[] attribs;

        public MediaNodeAttribs(XmlAttribute[] attribs)
        {
            this.attribs = attribs ?? new XmlAttribute[0];
            CrLeft = Number("crleft", 0);
            CrTop = Number("crtop", 0);
            CrRight = Number("crright", 0);
            CrBottom = Number("crbottom", 0);
            Opacity = Number("opacity", 1);
            TrStart = Number("trstart", 0);
            TrEnd = Number("trend", 0);
        }

        public float CrLeft { get; private set; }
        public float CrTop { get; private set; }
        public float CrRight { get; private set; }
        public float CrBottom { get; private set; }
        public float Opacity { get; private set; }
        public double TrStart { get; private set; }
        public double TrEnd { get; private set; }

        // A video whose file is linked, not embedded; a failed conversion counts as linked.
        public bool IsVideoLinked(bool convertFailed)
        {
            return HasVideo(false) && (convertFailed || Value("link") != null);
        }

        // A video recorded in PowerPoint (screen or camera recording).
        public bool IsVideoRecorded()
        {
            return Value("recorded") == "1";
        }

        public bool HasVideo(bool embeddedOnly)
        {
            return Value("video") != null && (!embeddedOnly || Value("link") == null);
        }

        private string Value(string name)
        {
            foreach (XmlAttribute attrib in attribs)
            {
                if (attrib.Name == name) return attrib.Value;
            }
            return null;
        }

        private float Number(string name, float defaultValue)
        {
            float value;
            return float.TryParse(Value(name), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
