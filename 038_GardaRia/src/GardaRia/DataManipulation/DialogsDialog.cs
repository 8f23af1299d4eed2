using System;
using System.ComponentModel;
namespace GardaRia.DialogXmlWriter {
    using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public partial class DialogsDialog {
		
		private DialogsDialogControl[] controlsField;
		
		private string nameField;
		
		private string textField;
		
		private string defaultTextField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("Control", IsNullable=false)]
		public DialogsDialogControl[] Controls {
			get {
				return this.controlsField;
			}
			set {
				this.controlsField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Text {
			get {
				return this.textField;
			}
			set {
				this.textField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string DefaultText {
			get {
				return this.defaultTextField;
			}
			set {
				this.defaultTextField = value;
			}
		}

        /// <remarks/>
        public DialogsDialogControl this[int index]
        {
            get { return Controls[index]; }
            set { Controls[index] = value; }
        }

        /// <remarks/>
        public DialogsDialogControl this[string name]
        {
            get
            {
                foreach (DialogsDialogControl d in Controls)
	            {
        	        if (d.Name == name)
		                return d;
	            }
                return null;
            }
        }
    }
}
