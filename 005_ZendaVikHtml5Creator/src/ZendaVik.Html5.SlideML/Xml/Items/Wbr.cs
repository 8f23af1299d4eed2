namespace ZendaVik.Html5Creator
{
    [System.Serializable]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
	public class Wbr : GeneralNode {
	}
}
