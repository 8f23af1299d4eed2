namespace ZendaVik.TelneRex {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Word {

        private float _left;

        private float _top;

        public Word() {
            this.TextFields = new System.Collections.Generic.List<TextField>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Left {
            get {
                if (this.TextFields.Count > 0) this._left = this.TextFields[0].Left;
                return this._left;
            }
            set {
                this._left = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Top {
            get {
                if (this.TextFields.Count > 0) this._top = this.TextFields[0].Top;
                return this._top;
            }
            set {
                this._top = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TextField")]
        public System.Collections.Generic.List<TextField> TextFields { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TextBefore { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int LineIndex { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore]
        public string Characters {
            get {
                var characters = string.Empty;
                foreach (var textField in this.TextFields) {
                    characters = characters + textField.Characters;
                }
                return characters;
            }
        }


        public void DeletUnwantedTextFields() {
            var newTextFields = new System.Collections.Generic.List<TextField>();
            TextField prevTextField = null;
            foreach (var textField in this.TextFields) {
                if (string.Empty == textField.Text.Trim()) {
                    if (prevTextField == null)
                        this.TextBefore = this.TextBefore + textField.Text;
                    else
                        prevTextField.TextAfter += textField.Text;
                }
                else {
                    newTextFields.Add(textField);
                    prevTextField = textField;

                }
            }
            this.TextFields = newTextFields;
        }

        public string GetText() {
            var result = string.Empty;
            result += this.TextBefore;
            foreach (var textField in this.TextFields) {
                result += textField.Text;
                result += textField.TextAfter;
            }

            return result;
        }
    }
}
