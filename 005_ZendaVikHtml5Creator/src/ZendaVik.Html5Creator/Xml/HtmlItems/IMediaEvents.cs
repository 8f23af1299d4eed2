/*
 * Declares the event handler attributes of HTML media elements as string properties, each tagged
 * with the lowercase attribute name it maps to. They cover loading (onloadstart through
 * oncanplaythrough), playback (onplay, onpause, onended, onratechange, onvolumechange), seeking
 * and stalls. A null value leaves its attribute out of the output.
 */
namespace ZendaVik.Html5Creator
{
	public interface IMediaEvents {
		
		/// <summary>
		/// Members are ordered alphabetically by attribute name, from onabort to onwaiting, not by
		/// the order the events fire.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("onabort")]
		string Onabort {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("oncanplay")]
		string Oncanplay {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("oncanplaythrough")]
		string Oncanplaythrough {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("ondurationchange")]
		string Ondurationchange {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onemptied")]
		string Onemptied {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onended")]
		string Onended {
			get;
			set;
		}
		
		/// <summary>
		/// Onerror is also declared by IWindowEvents with the same attribute name, so a class
		/// implementing both interfaces satisfies the two with one public property.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("onerror")]
		string Onerror {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onloadeddata")]
		string Onloadeddata {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onloadedmetadata")]
		string Onloadedmetadata {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onloadstart")]
		string Onloadstart {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onpause")]
		string Onpause {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onplay")]
		string Onplay {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onplaying")]
		string Onplaying {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onprogress")]
		string Onprogress {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onratechange")]
		string Onratechange {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onreadystatechange")]
		string Onreadystatechange {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onseeked")]
		string Onseeked {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onseeking")]
		string Onseeking {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onstalled")]
		string Onstalled {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onsuspend")]
		string Onsuspend {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("ontimeupdate")]
		string Ontimeupdate {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onvolumechange")]
		string Onvolumechange {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("onwaiting")]
		string Onwaiting {
			get;
			set;
		}
	}
}
