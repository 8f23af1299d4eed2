/*
 * Wraps a deserialized document tree (pages, blocks, lines, spans, characters) with load and save
 * through XmlHandler, and holds page, line and text-and-span pair lists for later processing. The
 * constructor must run first, since Save, Open and OpenFromString take the target type from the
 * current document instance. A failed load sets State to Invalid and keeps the previous document.
 */
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public class muPage
    {
        public List<muLine> Lines;
        public muPage()
        {
            this.Lines = new List<muLine>();
        }
    }

    public class muLine
    {
        public List<KeyValuePair<string, documentPageBlockLineSpan>> LineData;
        public muLine()
        {
            this.LineData = new List<KeyValuePair<string, documentPageBlockLineSpan>>();
        }
    }

    public class MuxmlReader
    {
        /// <summary>
        /// Starts at NotLoaded; the open methods change it only when deserialization throws,
        /// setting Invalid.
        /// </summary>
        public MuxmlReaderState State = MuxmlReaderState.NotLoaded;

        //Page data of source document parsed
        private document documentField;

        public List<KeyValuePair<string, documentPageBlockLineSpan>> pageTextsPdf;

        public List<muPage> Pages;

        public int LineIndexSolvanex = 0;

        public enum MuxmlReaderState
        {
            NotLoaded,
            Loaded,
            Invalid
        }

        public document document
        {
            get { return this.documentField; }
            set { this.documentField = value; }
        }

        public MuxmlReader()
        {
            this.State = MuxmlReaderState.NotLoaded;
            this.document = new document();
            this.pageTextsPdf = new List<KeyValuePair<string, documentPageBlockLineSpan>>();
            this.Pages = new List<muPage>();
        }

        public void Save(string path)
        {
            // Any serialization exception reaches the caller here, unlike in the open methods.
            XmlHandler.SerializeAndSaveAsXml(path, this.document.GetType(), this.document);
        }

        public void Open(string path)
        {
            try
            {
                // If loading or the cast throws, document keeps its earlier value and only State
                // changes.
                this.document = (document)XmlHandler.DeSerializeAndLoadFromXml(path, this.document.GetType());
            }
            catch
            {
                this.State = MuxmlReaderState.Invalid;
            }
        }
        public void OpenFromString(string xml)
        {
            try
            {
                this.document = (document)XmlHandler.DeSerializeAndLoadFromXmlString(xml, this.document.GetType());
            }
            catch
            {
                this.State = MuxmlReaderState.Invalid;
            }
        }
    }
}
