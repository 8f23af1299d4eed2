namespace ZendaVik.Html5Creator
{
    [System.Serializable]
	[System.ComponentModel.DesignerCategory("code")]
	[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
	[System.Xml.Serialization.XmlType(AnonymousType=true)]
	[System.Diagnostics.DebuggerStepThrough]
	public class Video : GeneralNode {
        [System.Xml.Serialization.XmlAttribute("autoplay")]
		public string Autoplay {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttribute("controls")]
		public string Controls {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttribute("height")]
		public string Height {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttribute("loop")]
		public string Loop {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttribute("muted")]
		public string Muted {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttribute("data-volume")]
		public float Volume {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttribute("data-poster")]
		public string Poster {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttribute("preload")]
		public string Preload {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttribute("src")]
		public string Src {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttribute("width")]
		public string Width {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttribute("data-st")]
		public string TrStart {
			get;
			set;
		} 
		
		[System.Xml.Serialization.XmlAttribute("data-end")]
		public string TrEnd {
			get;
			set;
		} 
		
		[System.Xml.Serialization.XmlAttribute("data-rpt")]
		public string Repeat {
			get;
			set;
		} 
	}
}
