using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace ZendaVik.TelneRex
{
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class TextRange
    {
        public TextRange()
        {
            Paragraphs = new List<Paragraph>();
            _words = new List<Word>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Left { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Top { get; set; }

        public Format Format { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Paragraph")]
        public List<Paragraph> Paragraphs { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Characters
        {
            get
            {
                string allTextRangeChars = string.Empty;
                foreach (Paragraph par in Paragraphs)
                {
                    allTextRangeChars += par.Characters;
                }
                return allTextRangeChars;
            }
        }

        private readonly List<Word> _words;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IList<Word> Words
        {
            get
            {
                _words.Clear();
                foreach (Paragraph par in Paragraphs)
                {
                    foreach (Word word in par.Words)
                    {
                        _words.Add(word);
                    }
                }

                return _words.AsReadOnly();
            }
        }

        /// <summary>
        /// Some paragraph and text range objects mistakingly store the TextField Objects.
        /// These must be removed/deleted.
        /// </summary>
        public void DeletUnwantedTextFields()
        {
            foreach (Paragraph par in Paragraphs)
            {
                par.DeletUnwantedTextFields();
            }
        }
    }
}
