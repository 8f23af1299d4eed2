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
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TimeLine
    {
        public TimeLine()
        {
            MainSequence = new Sequence();
            SolvanexSequence = new SolvanexSequence();
            InteractiveSequence = new List<Sequence>();
            SolvanexInteractiveSequence = new List<SolvanexSequence>();
        }
        public Sequence MainSequence { get; set; }
        public SolvanexSequence SolvanexSequence { get; set; }
        public List<Sequence> InteractiveSequence { get; set; }
        public List<SolvanexSequence> SolvanexInteractiveSequence { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AutoMode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float AutoAdvanceDuration { get; set; }

        #region OpenXml,SaveXml Methods
        /// <summary>
        /// Write TimeLine Xml to a file
        /// </summary>
        /// <param name="filePath">File to write</param>
        /// <returns></returns>
        public bool Save(string filePath)
        {
            XmlHandler.SerializeAndSaveAsXml(filePath, typeof(TimeLine), this);
            return true;
        }

        /// <summary>
        /// Serialize XML from file path into this class
        /// </summary>
        /// <param name="filePath">File to read</param>
        /// <returns></returns>
        public bool Open(string filePath)
        {
            TimeLine xml = (TimeLine)XmlHandler.DeSerializeAndLoadFromXml(filePath, typeof(TimeLine));

            // Copy the serialized properties to the current instance.
            this.SolvanexSequence = xml.SolvanexSequence;
            return true;
        }
        #endregion OpenXml,SaveXml Methods
    }
}
