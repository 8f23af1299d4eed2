/*
 * Video extends MediaFile with four float edge values (CrTop, CrLeft, CrRight, CrBottom), an
 * opacity and a poster Image. Each is kept in a private field behind a plain get/set property, so
 * nothing is validated or derived.
 */
using System.Xml.Serialization;

namespace ZendaVik.TelneRex
{
    public class Video : MediaFile
    {
        float _crTop;
        float _crLeft;
        float _crRight;
        float _crBottom;
        /// <summary>
        /// Like the four edge fields, this stays 0 until set, and its setter accepts any float with
        /// no range check.
        /// </summary>
        float _opacity;
        /// <summary>
        /// No constructor sets this, so PosterImage is null until assigned.
        /// </summary>
        Image _posterImage;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create a Video when reading
        /// XML.
        /// </summary>
        public Video()
        {

        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float CrTop
        {
            get
            {
                return _crTop;
            }
            set
            {
                _crTop = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float CrLeft
        {
            get
            {
                return _crLeft;
            }
            set
            {
                _crLeft = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float CrRight
        {
            get
            {
                return _crRight;
            }
            set
            {
                _crRight = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float CrBottom
        {
            get
            {
                return _crBottom;
            }
            set
            {
                _crBottom = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Opacity
        {
            get
            {
                return _opacity;
            }
            set
            {
                _opacity = value;
            }
        }

        /// <summary>
        /// With no XmlAttribute marker, this is written as a child element rather than an
        /// attribute.
        /// </summary>
        public Image PosterImage
        {
            get
            {
                return _posterImage;
            }
            set
            {
                _posterImage = value;
            }
        }
    }
}
