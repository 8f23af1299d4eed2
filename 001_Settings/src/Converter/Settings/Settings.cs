/*
 * Gathers the LMS, logo, player, output and thumbnail sections plus the font-search flags into one
 * root object, which XmlSerializer writes to or reads from an XML file. Save writes the current
 * instance, while DeserializeObject returns a new instance and leaves the one it is called on
 * unchanged.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Converter.Settings
{
    public class Settings
    {
        [XmlElement("lms")]
        public Lms lmsSettings;

        [XmlElement("logo")]
        public Logo logoSettings;
        
        [XmlElement("player")]
        public Player playerSettings;

        [XmlElement("output")]
        public Output outputSettings;

        [XmlElement("thumbnail")]
        public Thumbnail thumbnailSettings;

        [XmlAttribute("create_directory_for_output")]
        public bool createDirectoryForOutput;

        [XmlAttribute("font_search_by_word")]
        public bool fontSByWord;

        [XmlAttribute("font_search_by_char")]
        public bool fontSByChar;

        [XmlAttribute("Word_search_for_knownfonts")]
        public bool wordSearchForKnownFont;

        /// <summary>
        /// XmlSerializer also runs this constructor on load, so these values stay in effect for any
        /// attribute missing from the file. Only the output section is created here; the other
        /// sections remain null unless the file supplies them.
        /// </summary>
        public Settings()
        {
            outputSettings = new Output();
            createDirectoryForOutput = true;
            fontSByWord= true;
            fontSByChar= false;
            wordSearchForKnownFont = false;
        }

        public void Save(string filePath)
        {
            XmlSerializer xs = new XmlSerializer(typeof (Settings));
            TextWriter tw = new StreamWriter(filePath);
            xs.Serialize(tw, this);
            tw.Close();
        }

        /// <summary>
        /// The result is cast to Settings, so type must be Settings or derived from it.
        /// FileMode.Open throws if the file does not exist.
        /// </summary>
        public Settings DeserializeObject(string filename, System.Type type)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(type);
            System.IO.FileStream fileStream = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(fileStream);
            Settings data = (Settings)serializer.Deserialize(xmlReader);
            fileStream.Close();
            return data;
        }
    }

}
