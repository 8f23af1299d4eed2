using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader
{
    [System.Xml.Serialization.XmlRoot(Namespace = "http://www.animation-schema.example/caxml", IsNullable = false)]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Presentation
    {
        private List<Slide> slidesField;
        private PresentationMaster masterField;

        public Presentation()
        {
            this.slidesField = new List<Slide>();
        }

        [System.Xml.Serialization.XmlElement("Master")]
        public PresentationMaster Master
        {
            get
            {
                return this.masterField;
            }
            set
            {
                this.masterField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Slide")]
        public List<Slide> Slides
        {
            get
            {
                return this.slidesField;
            }
            set
            {
                this.slidesField = value;
            }
        }

        public void Save(string path)
        {
            XmlHandler.SerializeAndSaveAsXml(path, this.GetType(), this);
        }

        public void Open(string path)
        {
            Presentation inputPresentation = (Presentation)XmlHandler.DeSerializeAndLoadFromXml(path, this.GetType());
            this.Slides.Clear();
            foreach (var v in inputPresentation.Slides)
            {
                Slide newSlide = v;
                this.Slides.Add(newSlide);
            }
            this.Master = inputPresentation.Master;
        }

        public PresentationMasterDesign GetMasterDesign(int designIndex)
        {
            try
            {
                if (this.Master != null)
                    if (this.Master.Design != null)
                        return Array.Find<PresentationMasterDesign>(this.Master.Design,
                            delegate (PresentationMasterDesign oneDesign)
                            {
                                return oneDesign.DesignIndex == designIndex;
                            });
            }
            catch { }
            return null;
        }

        internal PresentationMasterDesignLayout GetMasterLayout(int designIndex,
            int layoutIndex)
        {
            PresentationMasterDesign masterDesign = this.GetMasterDesign(designIndex);
            try
            {
                if(masterDesign!= null)
                    return Array.Find<PresentationMasterDesignLayout>(masterDesign.Layout,
                        delegate(PresentationMasterDesignLayout oneLayout)
                        {
                            return oneLayout.LayoutIndex == layoutIndex;
                        });                             
            }
            catch { }
            return null;
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PresentationMaster
    {
        private PresentationMasterDesign[] masterDesignField;

        [System.Xml.Serialization.XmlElement("Design")]
        public PresentationMasterDesign[] Design
        {
            get
            {
                return this.masterDesignField;
            }
            set
            {
                this.masterDesignField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PresentationMasterDesign
    {

        private int designIndexField;

        private Sequence mainSequenceField;

        private PresentationMasterDesignLayout[] layoutField;

        private PresentationMasterDesign()
        {
            this.mainSequenceField = new Sequence();
        }

        public int DesignIndex
        {
            get
            {
                return this.designIndexField;
            }
            set
            {
                this.designIndexField = value;
            }
        }

        public Sequence MainSequence
        {
            get
            {
                return this.mainSequenceField;
            }
            set
            {
                this.mainSequenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Layout")]
        public PresentationMasterDesignLayout[] Layout
        {
            get
            {
                return this.layoutField;
            }
            set
            {
                this.layoutField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PresentationMasterDesignLayout
    {

        private int layoutIndexField;

        private Sequence mainSequenceField;

        private PresentationMasterDesignLayout()
        {
            this.mainSequenceField = new Sequence();
        }

        public int LayoutIndex
        {
            get
            {
                return this.layoutIndexField;
            }
            set
            {
                this.layoutIndexField = value;
            }
        }

        public Sequence MainSequence
        {
            get
            {
                return this.mainSequenceField;
            }
            set
            {
                this.mainSequenceField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Slide
    {
        public Slide()
        {
            MainSequence = new Sequence();
            InteractiveSequence = new List<Sequence>();
        }

        public int Index { get; set; }

        public int DesignIndex { get; set; }

        public int LayoutIndex { get; set; }

        public Sequence MainSequence { get; set; }

        public List<Sequence> InteractiveSequence { get; set; }

        public bool FindShape(string shapeId)
        {
            for (int k = 0; k < this.MainSequence.Count; ++k)
            {
                if (this.MainSequence[k].Shape == shapeId)
                {
                    return true;
                }
            }
            for (int k = 0; k < this.InteractiveSequence.Count; ++k)
            {
                Sequence aSeq = this.InteractiveSequence[k];
                for (int j = 0; j < aSeq.Count; ++j)
                {
                    Effect anEffect = aSeq[j];
                    if (anEffect.Shape == shapeId || anEffect.TriggerShape == shapeId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsItVectorSupportShape(string shapeId)
        {
            for (int k = 0; k < this.MainSequence.Count; ++k)
            {
                Effect anEffect = this.MainSequence[k];
                if (anEffect.Shape == shapeId)
                {
                    if ((anEffect.EffectName.ToLower() != "scale"))
                    {
                        return false;
                    }
                }
            }
            for (int k = 0; k < this.InteractiveSequence.Count; ++k)
            {
                Sequence aSeq = this.InteractiveSequence[k];
                for (int j = 0; j < aSeq.Count; ++j)
                {
                    Effect anEffect = aSeq[j];
                    if (anEffect.Shape == shapeId || anEffect.TriggerShape == shapeId)
                    {
                        if ((anEffect.EffectName.ToLower() != "scale"))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Sequence : System.Collections.CollectionBase
    {
        public Sequence()
        {
        }

        public int Index { get; set; }

        [System.Xml.Serialization.XmlElement("Effect")]
        public Effect this[int index]
        {
            get
            {
                return ((Effect)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }

        public List<Effect> this[string shapeId]
        {
            get
            {
                List<Effect> liEffects = new List<Effect>();
                foreach (Effect eff in List)
                {
                    if (eff.Shape == shapeId)
                        liEffects.Add(eff);
                }
                if (liEffects.Count > 0)
                    return liEffects;
                else
                    return null;
            }
        }

        public List<Effect> this[string shapeId, string effectAppliedTo, string animateText]
        {
            get
            {
                List<Effect> liEffects = new List<Effect>();
                foreach (Effect eff in List)
                {
                    if (eff.Shape == shapeId)
                        if (eff.EffectAppliedTo == effectAppliedTo)
                            if (eff.AnimateText == animateText)
                                liEffects.Add(eff);
                }
                if (liEffects.Count > 0)
                    return liEffects;
                else
                    return null;
            }
        }

        public List<Effect> this[string shapeId, string effectAppliedTo, string animateText, string paragraphIndex]
        {
            get
            {
                List<Effect> liEffects = new List<Effect>();
                foreach (Effect eff in List)
                {
                    if (eff.Shape == shapeId)
                        if (eff.EffectAppliedTo == effectAppliedTo)
                            if (eff.AnimateText == animateText)
                                if(eff.ParagraphIndex == paragraphIndex)
                                    liEffects.Add(eff);
                }
                if (liEffects.Count > 0)
                    return liEffects;
                else
                    return null;
            }
        }

        public void Add(Effect seq)
        {
            int num = this.List.Add(seq);
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Effect
    {
        public Effect()
        {
        }

        public Effect(Effect effect)
        {
            if (effect != null)
            {
                this.Shape = effect.Shape;
                this.Index = effect.Index;
                this.Id = effect.Id;
                this.EffectName = effect.EffectName;
                this.EffectMainGroup = effect.EffectMainGroup;
                this.EffectSubGroup = effect.EffectSubGroup;
                this.MotionPathData = effect.MotionPathData;
                this.AnimateText = effect.AnimateText;
                this.AfterAnimation = effect.AfterAnimation;
                this.PlaceHolderFormat = effect.PlaceHolderFormat;
                this.TriggerType = effect.TriggerType;
                this.TriggerShape = effect.TriggerShape;
                this.Repeat = effect.Repeat;
                this.Speed = effect.Speed;
                this.GrpId = effect.GrpId;
                this.EndOnNext = effect.EndOnNext;
                this.Rpd = effect.Rpd;
                this.Delay = effect.Delay;
                this.DelayBetLetters = effect.DelayBetLetters;
                this.Frequency = effect.Frequency;
                this.Direction = effect.Direction;
                Settings = new Settings(effect.Settings);
                this.ParagraphIndex = effect.ParagraphIndex;
                this.EffectAppliedTo = effect.EffectAppliedTo;
                this.PublishedMedia = effect.PublishedMedia;
                this.PublishedCASound = effect.PublishedCASound;
                this.Target = new Target(effect.Target);           
            }
        }

        public string Shape { get; set; }

        public int Index { get; set; }

        public int Id { get; set; }

        public string EffectName { get; set; }

        public string EffectMainGroup { get; set; }

        public string EffectSubGroup { get; set; }

        public string MotionPathData { get; set; }

        public string AnimateText { get; set; }

        public string AfterAnimation { get; set; }

        public string PlaceHolderFormat { get; set; }

        public string TriggerType { get; set; }

        public string TriggerShape { get; set; }

        public string Repeat { get; set; }

        public string Speed { get; set; }

        public string GrpId { get; set; }

        public bool EndOnNext { get; set; }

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

        public Target Target { get; set; }
    }
    
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Settings
    {
        public Settings()
        {
        }

        public Settings(Settings settings)
        {
            if(settings!=null)
            {
                this.ByX = settings.ByX;
                this.ByY = settings.ByY;
                this.By = settings.By;
                this.ToColor = settings.ToColor;
                this.To = settings.To;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string ByX { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string ByY { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string By { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string ToColor { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string To { get; set; }
    }

    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Target
    {

        public Target()
        {
        }

        public Target(Target target)
        {
            if(target!=null)
            {
                this.Type = target.Type;
                this.Series = target.Series;
                this.Category = target.Category;
                this.Point = target.Point;
                this.BldStep = target.BldStep;
                this.DgmElmIndex = target.DgmElmIndex;
                this.ChartType = target.ChartType;
                this.ElmId = target.ElmId;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string Type { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string Series { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string Category { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string Point { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string BldStep { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string DgmElmIndex { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string ChartType { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string ElmId { get; set; }
    }
}
