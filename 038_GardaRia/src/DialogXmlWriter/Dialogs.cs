using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GardaRia.DialogXmlWriter
{
    [Serializable, XmlRootAttribute("", Namespace = "", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class Dialogs
    {
        
        #region Public Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public Dialogs()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlName">Name of thexml</param>
        public Dialogs(string xmlName)
        {
            string strXml = XmlStringfromResource(xmlName);
            Dialogs dialogs = (Dialogs)XmlHandler.DeSerializeAndLoadResource(strXml, typeof(Dialogs));
            Copy(dialogs);
        }
        #endregion

        #region XML Deserialize From External file

        /// <summary>
        /// Intialize Xml Object from External XML file
        /// </summary>
        /// <param name="xmlPath">Path of the xml</param>
        /// <returns></returns>
        public bool InitializeFromXml(string xmlPath)
        {
            _xmlPath = xmlPath;
            var docMap = (Dialogs)XmlHandler.DeSerializeAndLoadFromXml(xmlPath, typeof(Dialogs));
            Copy(docMap);
            return true;
        }

        #endregion

        #region Public Properties


        [XmlElement("Dialog")]
        public DialogsDialog[] Dialog { get; set; }

        [XmlAttributeAttribute()]
        public string Language { get; set; }

        [XmlAttributeAttribute()]
        public string Component { get; set; }

        [XmlAttributeAttribute()]
        public string Product { get; set; }

        [XmlAttributeAttribute()]
        public decimal Version { get; set; }

        #endregion

        #region Private Methods
        string XmlStringfromResource(string xmlName)
        {
            string xmlResource = "";
            switch (xmlName)
            {
#if VIDEONARRATOR
                // 037's video narrator builds these dialog classes too, with its own dialogs XML.
                case "MelnevikVideoNarration":
                    xmlResource = Html5PointVideoNarrator.Properties.Resources.MelnevikVideoNarration;
                    break;
#else
                case "MelnevikAudioNarration":
                    xmlResource = Properties.Resources.GardaRia;
                    break;
#endif
            }
            return xmlResource;
        }
        #endregion

        #region Public Indexer
        public DialogsDialog this[int index]
        {
            get
            {
                return _list[index];
            }
            set
            {
                _list[index] = value;
            }
        }

        public DialogsDialog this[string name]
        {
            get
            {
                foreach (var entry in _list)
                {
                    if (entry.Name == name)
                    {
                        return entry;
                    }
                }
                return null;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns Xml Path
        /// </summary>
        /// <returns></returns>
        public string GetXmlPath()
        {
            return _xmlPath;
        }

        #endregion

        #region Private Methods

        private void Copy(Dialogs dialogs)
        {
            _list = new List<DialogsDialog>();
            _list.Clear();
            foreach (DialogsDialog dlgLanu in dialogs.Dialog)
            {
                _list.Add(dlgLanu);
            }

        }
        #endregion

        #region Private Members
        List<DialogsDialog> _list = new List<DialogsDialog>();
        private string _xmlPath;
        #endregion
    }
}
