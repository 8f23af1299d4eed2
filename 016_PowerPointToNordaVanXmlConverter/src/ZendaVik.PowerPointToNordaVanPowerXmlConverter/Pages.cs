using System;
using System.Collections.Generic;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
  public class Slide : System.Collections.CollectionBase
  {

    private byte _indexField;
    #region Properties

    public byte Index
    {
      get
      {
        return this._indexField;
      }
      set
      {
        this._indexField = value;
      }
    }
    #endregion

    #region Methods

    [System.Xml.Serialization.XmlElementAttribute("Sequence")]
    public Sequence this[int index]
    {
      get
      {
        return ((Sequence)(this.List[index]));
      }
      set
      {
        this.List[index] = value;
      }
    }

    public System.Collections.Generic.List<Sequence> this[string shapeId]
    {
      get
      {
        List<Sequence> seqList = new List<Sequence>();

        foreach (Sequence seq in List)
        {
          if (seq.Shape == shapeId)
            seqList.Add(seq);
        }

        if (seqList.Count != 0)
          return seqList;

        return null;
      }
    }

    public System.Collections.Generic.List<Sequence> this[string shapeId, string effectAppliedTo, string animateText]
    {
      get
      {
        List<Sequence> seqList = new List<Sequence>();

        foreach (Sequence seq in List)
        {
          if (seq.Shape == shapeId && seq.EffectAppliedTo == effectAppliedTo && seq.AnimateText == animateText)
            seqList.Add(seq);
        }

        if (seqList.Count != 0)
          return seqList;

        return null;
      }
    }

    public System.Collections.Generic.List<Sequence> this[string shapeId, string effectAppliedTo, string animateText, string paragraphIndex]
    {
      get
      {
        List<Sequence> seqList = new List<Sequence>();

        foreach (Sequence seq in List)
        {
          if (seq.Shape == shapeId && seq.EffectAppliedTo == effectAppliedTo 
            && seq.AnimateText == animateText && seq.ParagraphIndex == paragraphIndex)
            seqList.Add(seq);
        }

        if (seqList.Count != 0)
          return seqList;

        return null;
      }
    }

    public void Add(Sequence seq)
    {
      List.Add(seq);
    }
    #endregion
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
  public class Sequence
  {

    #region Properties

    public string Shape { get; set; }

    public int Index { get; set; }

    public int Effect { get; set; }

    public string EffectName { get; set; }

    public string EffectMainGroup { get; set; }

    public string EffectSubGroup { get; set; }

    public string MotionPathData { get; set; }

    public string AnimateText { get; set; }

    public string AfterAnimation { get; set; }

    public string TriggerType { get; set; }

    public string Repeat { get; set; }

    public string Speed { get; set; }

    public string GrpId { get; set; }

    public string Rpd { get; set; }

    public string Delay { get; set; }

    public string DelayBetLetters { get; set; }

    public string Frequency { get; set; }

    public string Direction { get; set; }

    public Settings Settings { get; set; }

    public string ParagraphIndex { get; set; }

    public string EffectAppliedTo { get; set; }

    public string PublishedMedia { get; set; }

    public string PublishedCASound { get; set; }
    #endregion
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
  public class Settings
  {
    private string _toColorField;
    #region Properties

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ByX { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ByY { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string By { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ToColor
    {
      get
      {
        return this._toColorField;
      }
      set
      {
        this._toColorField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string To { get; set; }
    #endregion
  }
}
