using System;
using System.Xml.Serialization;

namespace ZendaVik.TelneRex
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Flash
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FilePath { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string WMode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BgColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AllowFullScreen { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AllowScriptAccess { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FlashVars { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Font
    {
        public Font()
        {
            Decoration = Decoration.Regular;
            RequireSubsetting = true;
            PdfFont = false;
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Decoration Decoration { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FilePath { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NewFontName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RequireSubsetting { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string[] Names { get; set; }

        public object FontFamilyObject { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public bool PdfFont { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Fonts : System.Collections.CollectionBase
    {
        public Fonts() { }

        [System.Xml.Serialization.XmlArrayItemAttribute("Font", IsNullable = false)]
        public Font this[int index]
        {
            get { return ((Font)(this.List[index])); }
            set { this.List[index] = value; }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Font", IsNullable = false)]
        public Font this[string id]
        {
            get
            {
                foreach (Font font in this.List)
                {
                    if(font.Id == id)
                        return font;
                }
                return null;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Font", IsNullable = false)]
        public System.Collections.Generic.List<Font> this[string name, bool bGetFullList]
        {
            get
            {
                System.Collections.Generic.List<Font> list = new System.Collections.Generic.List<Font>();
                foreach (Font font in this.List)
                {
                    if (font.Id == name)
                    {
                        list.Add(font);
                        if(!bGetFullList)
                            break;
                    }
                }
                return list;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Font", IsNullable = false)]
        public Font this[string name,Decoration decoration, bool deepSearch = false]
        {
            get
            {
                foreach (Font font in this.List)
                {
                    if (font.Name == name)
                    {
                        if (font.Decoration == decoration)
                            return font;
                    }
                    if(deepSearch && font.Names != null)
                    {
                        if(font.Decoration == decoration)
                            if(Array.FindIndex(font.Names, delegate (string s) { return s == name; }) > -1)
                                return font;
                    }
                }
                return null;
            }
        }

        public Font GetFontBy(string name, Decoration decoration, bool deepSearch = false, bool includePdfFont = true)
        {
            foreach (Font font in this.List)
            {
                if (!includePdfFont)
                { if (font.PdfFont) continue; }

                if (font.Name == name)
                {
                    if (font.Decoration == decoration)
                        return font;
                }
                if (deepSearch && font.Names != null)
                {
                    if (font.Decoration == decoration)
                        if (Array.FindIndex(font.Names, delegate (string s) { return s == name; }) > -1)
                            return font;
                }
            }
            return null;
        }
        public void Add(Font font)
        {
            base.List.Add(font);
        }
        public void Remove(Font font)
        {
            base.List.Remove(font);
        }

        public bool Save(string filePath)
        {
            XmlHandler.SerializeAndSaveAsXml(filePath, typeof(Fonts), this);
            return true;
        }

        public bool Open(string filePath)
        {
            foreach (Font font in (Fonts)XmlHandler.DeSerializeAndLoadFromXml(filePath, typeof(Fonts)))
            {
                Add(font);
            }
            return true;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class SolvanexSequence
    {
        public SolvanexSequence()
        {
            EffectGroups = new System.Collections.Generic.List<EffectGroup>();

        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float DelayAtEndOfSlide { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Duration { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("EffectGroup")]
        public System.Collections.Generic.List<EffectGroup> EffectGroups { get; set; }

        public void DeleteUnWantedParagraphs()
        {
            foreach (EffectGroup effectGroup in this.EffectGroups)
            {
                foreach (Effect effect in effectGroup.Effects)
                {
                    switch (effect.Shape.SpecialType)
                    {
                        case SolvanexSpecialShapeType.None:
                            break;
                        default:
                            effect.Shape.TextFrame.TextRange.Paragraphs.Clear();
                            break;
                    }
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Image
    {
        public Image() { }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Left { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Top { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Width { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Height { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FileName { get; set; }

        public Map Map { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float CrTop { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float CrLeft { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float CrRight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float CrBottom { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PPMediaPath { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Opacity { get; set; }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Sequence : System.Collections.Generic.List<Effect>
    {
        public bool AutoAdvance;
        public Sequence()
        {
            
        }

        public static implicit operator SolvanexSequence(Sequence mainSequence)
        {
            SolvanexSequence solvanexSequence = new SolvanexSequence();
            EffectGroup effectGroup = new EffectGroup();
            float totalPreviousSeq = 0;
            float previousAfterPrevious = 0;
            for (int i = 0; i < mainSequence.Count; i++)
            {
                Effect currentEffect = mainSequence[i];
                currentEffect.SolvanexDuration = GetSolvanexEffectDuration(mainSequence, i);
                switch (currentEffect.Start)
                {
                    case StartType.OnClick:
                        totalPreviousSeq += effectGroup.Duration;
                        if (effectGroup.Effects.Count > 0)
                            solvanexSequence.EffectGroups.Add(effectGroup);
                        effectGroup = new EffectGroup();
                        currentEffect.SolvanexDelay = currentEffect.Delay;
                        effectGroup.Duration = currentEffect.Delay + currentEffect.SolvanexDuration;
                        previousAfterPrevious = 0;
                        break;

                    case StartType.WithPrevious:
                        currentEffect.SolvanexDelay = previousAfterPrevious + currentEffect.Delay;

                        if (effectGroup.Duration < currentEffect.SolvanexDelay + currentEffect.SolvanexDuration)
                            effectGroup.Duration = currentEffect.SolvanexDelay + currentEffect.SolvanexDuration;
                        break;

                    case StartType.AfterPreviouss:
                        previousAfterPrevious = effectGroup.Duration;
                        currentEffect.SolvanexDelay = previousAfterPrevious + currentEffect.Delay;
                        effectGroup.Duration = currentEffect.SolvanexDelay + currentEffect.SolvanexDuration;
                        break;
                }
                switch (currentEffect.Shape.SpecialType)
                {
                    case SolvanexSpecialShapeType.None:
                        break;
                    default:
                        currentEffect.EffectAppliedTo = EffectAppliedTo.Shape;
                        break;
                }
                effectGroup.Effects.Add(currentEffect);
            }
            solvanexSequence.Duration = totalPreviousSeq + effectGroup.Duration;
            if (effectGroup.Effects.Count > 0)
                solvanexSequence.EffectGroups.Add(effectGroup);
            return solvanexSequence;
        }

        private static float GetSolvanexEffectDuration(Sequence sequence, int index)
        {
            return A.EffectDurationCalculator.CalculateEffectDuration(sequence, index);
        }

        public bool Save(string filePath)
        {
            XmlHandler.SerializeAndSaveAsXml(filePath, typeof(Sequence), this);
            return true;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Media
    {
        public Media()
        {
            this.Videos = new Videos();
            this.Audios = new Audios();
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Audio", IsNullable = false)]
        public Audios Audios { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Video", IsNullable = false)]
        public Videos Videos { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MediaEffect
    {
        public MediaEffect()
        {
            StartPlaying = StartPlaying.FromBegining;
            StopPlaying = StopPlaying.OnClick;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public StartPlaying StartPlaying { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public StopPlaying StopPlaying { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float StartFromTime { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int StopPlayingAfterSlide { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float SoundVolume { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float PlayingTime { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string File { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class MediaFile
    {
        public MediaFile()
        {
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Format { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FilePath { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RepeatCount { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PlayOnSlide { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StopAfterSlide { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TrStart { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TrEnd { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Volume { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Muted { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Paragraph
    {
        float _left;
        float _top;
        public Paragraph()
        {
            PlaceFirst = SolvanexTriState.SolvanexTrue;
            Words = new System.Collections.Generic.List<Word>();
            IsWordArtApplied = false;
            FirstAnimType = AnimType.None;
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Left
        {
            get
            {
                if(Words.Count > 0)_left = Words[0].Left;
                return _left;
            }
            set { _left = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Top
        {
            get
            {
                if (Words.Count > 0) _top = Words[0].Top;
                return _top;
            }
            set
            {
                _top = value;
            }
        }

        public Format Format { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SolvanexTriState PlaceFirst { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Word")]
        public System.Collections.Generic.List<Word> Words { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AnimType FirstAnimType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsWordArtApplied { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Characters
        {
            get
            {
                string characters = string.Empty;
                foreach (Word word in Words)
                {
                    characters += word.Characters;
                }
                return characters;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Level { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Bulleted { get; set; }

        public int IndentLevel { get; set; }

        public void DeletUnwantedTextFields()
        {
            foreach (Word word in Words)
            {
                word.DeletUnwantedTextFields();
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Presentation
    {
        public Presentation()
        {
            this.Slides = new Slides();
            Masters = new Slides();
            this.Fonts = new Fonts();
        }

        public Slides Masters { get; set; }

        public Tags Tags { get; set; }

        public Slides Slides{ get; set; }

        public Media Media { get; set; }

        public Fonts Fonts { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float SlideWidth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float SlideHeight { get; set; }

        public bool Save(string filePath)
        {
            XmlHandler.SerializeAndSaveAsXml(filePath, typeof(Presentation), this);
            return true;
        }
        public bool Open(string filePath)
        {
            Presentation presentation = (Presentation)XmlHandler.DeSerializeAndLoadFromXml(filePath,typeof(Presentation));
            loadPresentation(presentation);
            return true;
        }
        private void loadPresentation(Presentation pPresentation)
        {
            this.Masters = pPresentation.Masters;
            this.Tags = pPresentation.Tags;
            this.Slides = pPresentation.Slides;
            this.Media = pPresentation.Media;
            this.Name = pPresentation.Name;
            this.SlideWidth = pPresentation.SlideWidth;
            this.SlideHeight = pPresentation.SlideHeight;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Shadow
    {
        public Shadow()
        {
            Transparency = 0.56863f;
            OffsetX = OffsetY = 2.12132f;
            Size = 100;
            Blur = 3;
            Color = Utils.GetHexFromColor(1);
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Transparency { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Size { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Blur { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float OffsetX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float OffsetY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Color { get; set; }

        public static bool operator == (Shadow s1, Shadow s2)
        {
            if (s1 is null)
                if (s2 is null) return true;
            if (s1 is null || s2 is null) return false;

            if (Math.Abs(s1.Transparency - s2.Transparency) < 0.005)
                if (s1.Size == s2.Size && s1.Blur == s2.Blur)
                    if (Math.Abs(s1.OffsetX - s2.OffsetX) < 0.005)
                        if (Math.Abs(s1.OffsetY - s2.OffsetY) < 0.005)
                            return true;
            return false;
        }
        public static bool operator != (Shadow s1, Shadow s2)
        {
            return !(s1 == s2);
        }

        public bool Equals(Shadow other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return other.Transparency.Equals(Transparency) && other.Size == Size
                    && other.Blur == Blur && other.OffsetX.Equals(OffsetX) 
                    && other.OffsetY.Equals(OffsetY) && other.Color == Color;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj)) 
                return true;
            if (obj.GetType() == typeof(Shadow))
                return Equals((Shadow)obj);
            return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = (Transparency.GetHashCode() * 397 
                            ^ Size) * 397 
                            ^ Blur;
                hash = (hash * 397 
                    ^ OffsetX.GetHashCode()) * 397 
                    ^ OffsetY.GetHashCode();
                hash = hash * 397 ^ Color.GetHashCode();
                return hash;
            }
        }
    }
}
