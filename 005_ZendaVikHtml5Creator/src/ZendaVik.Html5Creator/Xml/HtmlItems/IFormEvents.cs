/*
 * Declares the HTML form event handler attributes, from onblur to onsubmit, as string properties,
 * each tagged with the lowercase attribute name it stands for. The values are script text written
 * as given. A null value leaves its attribute out of the serialized element, while an empty string
 * writes it with an empty value.
 */
namespace ZendaVik.Html5Creator
{
	public interface IFormEvents {
		
		[System.Xml.Serialization.XmlAttributeAttribute("onblur")]
		string Onblur {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onchange")]
		string Onchange {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("oncontextmenu")]
		string Oncontextmenu {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onfocus")]
		string Onfocus {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onformchange")]
		string Onformchange {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onforminput")]
		string Onforminput {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("oninput")]
		string Oninput {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("oninvalid")]
		string Oninvalid {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onselect")]
		string Onselect {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onsubmit")]
		string Onsubmit {
			get;
			set;
		}
	}
}
