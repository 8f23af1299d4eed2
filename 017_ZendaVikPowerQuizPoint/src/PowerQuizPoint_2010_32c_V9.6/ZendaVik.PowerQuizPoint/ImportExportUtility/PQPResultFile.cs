using System;
using System.Xml.Serialization;
using System.Xml;

namespace ZendaVik.PowerQuizPoint.ImportExportUtility
{
    #region Obective type Answer class
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ObjectiveTypeAnswer
    {

        private string textField;

        private string correctField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Correct
        {
            get
            {
                return this.correctField;
            }
            set
            {
                this.correctField = value;
            }
        }
    }

    #endregion
}
