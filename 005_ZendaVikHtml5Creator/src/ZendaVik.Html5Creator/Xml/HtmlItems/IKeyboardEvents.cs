/*
 * Declares the three keyboard event attributes, onkeydown, onkeypress and onkeyup, as string
 * properties holding handler script.
 */
namespace ZendaVik.Html5Creator
{
	public interface IKeyboardEvents {
		
		[System.Xml.Serialization.XmlAttributeAttribute("onkeydown")]
		string Onkeydown {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onkeypress")]
		string Onkeypress {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onkeyup")]
		string Onkeyup {
			get;
			set;
		}
	}
}
