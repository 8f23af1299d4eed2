/*
 * Declares the mouse, drag-and-drop, wheel and scroll event attributes as string properties. Each
 * is tagged with the lowercase attribute name it maps to and holds handler script written as
 * given.
 */
namespace ZendaVik.Html5Creator
{
	public interface IMouseEvents {
		
		[System.Xml.Serialization.XmlAttributeAttribute("onclick")]
		string Onclick {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("ondblclick")]
		string Ondblclick {
			get;
			set;
		}
		
		/// <summary>
		/// The drag group is ondrag, ondragstart, ondragenter, ondragover, ondragleave, ondragend
		/// and ondrop. Each is a separate property, so setting ondrag does not set the others.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("ondrag")]
		string Ondrag {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("ondragend")]
		string Ondragend {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("ondragenter")]
		string Ondragenter {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("ondragleave")]
		string Ondragleave {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("ondragover")]
		string Ondragover {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("ondragstart")]
		string Ondragstart {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("ondrop")]
		string Ondrop {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onmousedown")]
		string Onmousedown {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onmousemove")]
		string Onmousemove {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onmouseout")]
		string Onmouseout {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onmouseover")]
		string Onmouseover {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onmouseup")]
		string Onmouseup {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onmousewheel")]
		string Onmousewheel {
			get;
			set;
		}
		
		/// <summary>
		/// onscroll sits with the mouse events here; like the rest, a null value leaves the
		/// attribute out when serialized.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("onscroll")]
		string Onscroll {
			get;
			set;
		}
	}
}
