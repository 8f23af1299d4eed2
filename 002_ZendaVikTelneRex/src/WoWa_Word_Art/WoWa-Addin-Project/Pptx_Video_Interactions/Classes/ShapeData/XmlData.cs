namespace ZendaVik.TelneRex {
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Videos : System.Collections.CollectionBase {

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Video", IsNullable = false)]
        public Video this[int index] {
            get {
                return ((Video)(List[index]));
            }
            set {
                List[index] = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Video", IsNullable = false)]
        public Video this[string id] {
            get {
                foreach (Video video in List) {
                    if ((video.Id == id)) {
                        return video;
                    }
                }
                return null;
            }
        }

        public void Add(Video video) {
            this.List.Add(video);
        }
    }
}
