using System.Collections.Generic;
using System.Xml.Serialization;
using ZendaVik.Html5Point.Common;

namespace ZendaVik.Html5Point.DialogXmlWriter
{
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class DialogsDialog {
    /// <remarks/>
	[System.Xml.Serialization.XmlArrayItemAttribute("Control", IsNullable=false)]
	public DialogsDialogControl[] Controls { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Text { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string DefaultText { get; set; }

    /// <remarks/>
	public DialogsDialogControl this[int index]
	{
		get
		{
			return Controls[index];
		}
		set
		{
			Controls[index] = value;
		}
	}

	public DialogsDialogControl this[string name]
	{
		get
		{
			foreach (DialogsDialogControl ctrl in Controls)
			{
				if (ctrl.Name == name)
				{
					return ctrl;
				}
			}

			return null;
		}
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class DialogsDialogControl
{
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Text { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string DefaultText { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Description { get; set; }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class Dialogs
{
	private List<DialogsDialog> _list = new List<DialogsDialog>();
	private string _xmlPath;

    public Dialogs()
    {
    }

    public Dialogs(string xmlName)
    {
        string xml = this.XmlStringfromResource(xmlName);

        Dialogs dialogs = (Dialogs)XmlHandler.DeSerializeAndLoadResource(xml, typeof(Dialogs));
        this.Copy(dialogs);   
    }

    public bool InitializeFromXml(string xmlPath)
    {
        _xmlPath = xmlPath;

        Dialogs dialogs = (Dialogs)XmlHandler.DeSerializeAndLoadFromXml(xmlPath, typeof(Dialogs));
        this.Copy(dialogs);

        return true;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Dialog")]
    public DialogsDialog[] Dialog { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Language { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Component { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Product { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal Version { get; set; }

	private string XmlStringfromResource(string xmlName)
    {
        string xml = "";
        switch (xmlName)
        {
            case "Interface":
                xml = ZendaVik.Html5Point.Interface.Properties.Resources.Interface;
                break;
        }

        return xml;
    }

	public DialogsDialog this[int index]
	{
		get
		{
			return _list[index];
		}
		set
		{
			_list[index] = value;
		}
	}

	public DialogsDialog this[string name]
	{
		get
		{
			foreach (DialogsDialog ctrl in _list)
			{
				if (ctrl.Name == name)
				{
					return ctrl;
				}
			}

			return null;
		}
	}

	public string GetXmlPath()
	{
		return _xmlPath;
	}

	private void Copy(Dialogs dialogs)
	{
	    _list = new List<DialogsDialog>();
		_list.Clear();

		foreach (DialogsDialog dialog in dialogs.Dialog)
		{
			_list.Add(dialog);
		}
	}
}
}
