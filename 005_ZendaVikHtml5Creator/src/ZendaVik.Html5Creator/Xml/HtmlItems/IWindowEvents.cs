/*
 * Declares the window-level event attributes as string properties tagged with their lowercase
 * attribute names. These include load, unload, print, history, storage and connectivity events.
 */
namespace ZendaVik.Html5Creator
{
	public interface IWindowEvents {
		
		[System.Xml.Serialization.XmlAttributeAttribute("onafterprint")]
		string Onafterprint {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onbeforeprint")]
		string Onbeforeprint {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onbeforeonload")]
		string Onbeforeonload {
			get;
			set;
		}
		
		/// <summary>
		/// Onblur, Onerror and Onfocus carry the same attribute names as members of IFormEvents or
		/// IMediaEvents. A class implementing several of these interfaces satisfies each matching
		/// pair with one public property, so both interfaces read and write the same value.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("onblur")]
		string Onblur {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onerror")]
		string Onerror {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onfocus")]
		string Onfocus {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onhaschange")]
		string Onhaschange {
			get;
			set;
		}
		
		/// <summary>
		/// Onload and Onunload, like every member, take handler script as text: a null value leaves
		/// the attribute out, and an empty string writes it empty.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("onload")]
		string Onload {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onmessage")]
		string Onmessage {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onoffline")]
		string Onoffline {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("ononline")]
		string Ononline {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onpagehide")]
		string Onpagehide {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onpageshow")]
		string Onpageshow {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onpopstate")]
		string Onpopstate {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onredo")]
		string Onredo {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onresize")]
		string Onresize {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onstorage")]
		string Onstorage {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onundo")]
		string Onundo {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onunload")]
		string Onunload {
			get;
			set;
		}
	}
}
