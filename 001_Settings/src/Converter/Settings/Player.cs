/*
 * Holds the player path, read from the XML attribute "path".
 */
using System;
using System.Xml.Serialization;

namespace Converter.Settings
{
    public class Player
    {
        [XmlAttribute("path")]
        public string Path { get; set; }
    }
}
