/*
 * Declares the attributes HTML allows on any element as string properties, each tagged with its
 * lowercase attribute name.
 */
namespace ZendaVik.Html5Creator
{
	public interface IGlobalAttributes {
		
		[System.Xml.Serialization.XmlAttributeAttribute("accesskey")]
		string Accesskey {
			get;
			set;
		}
		
		/// <summary>
		/// The property is named Class, which C# accepts because only the lowercase form is a
		/// keyword; the attribute written is class.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("class")]
		string Class {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("contenteditable")]
		string Contenteditable {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("contextmenu")]
		string Contextmenu {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("dir")]
		string Dir {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("draggable")]
		string Draggable {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("dropzone")]
		string Dropzone {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("hidden")]
		string Hidden {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("id")]
		string Id {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("lang")]
		string Lang {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("spellcheck")]
		string Spellcheck {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("style")]
		string Style {
			get;
			set;
		}
		
		/// <summary>
		/// Like every member here it is a string, so numbers and flags such as tabindex, hidden or
		/// draggable are written as given with no check; a Tabindex of "2" becomes tabindex="2".
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("tabindex")]
		string Tabindex {
			get;
			set;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("title")]
		string Title {
			get;
			set;
		}
	}
}
