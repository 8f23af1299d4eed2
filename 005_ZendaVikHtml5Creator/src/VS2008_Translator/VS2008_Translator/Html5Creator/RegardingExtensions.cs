/*
 * Holds uppercase, dot-prefixed extension constants for XML and HTML files.
 */
using System.Xml;
using System.Xml.XPath;

namespace ZendaVik.Html5Creator
{
    class FileExtension
    {
        public const string Xml = ".XML";
        public const string Html = ".HTML";
    }
}
