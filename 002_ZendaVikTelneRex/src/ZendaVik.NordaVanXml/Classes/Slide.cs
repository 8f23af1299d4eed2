using ZendaVik.TelneRex.Quiz;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Serialization;
namespace ZendaVik.TelneRex
{
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
	[XmlType(AnonymousType = true)]
	[GeneratedCode("xsd", "2.0.50727.42")]
	public class Slide
    {
        public Slide()
        {
            TimeLine = new TimeLine();
            Shapes = new Shapes();
            Transition = new Transition();
            PqpSlideType = global::ZendaVik.TelneRex.Quiz.PqpSlideType.None;
            Tags = new Tags();
            SlideTheme = new SlideTheme();
            SlideNotes = new TextFrame();
        }
        public Slide CustomLayout { get; set; }
        public Slide Master { get; set; }
        public Tags Tags { get; set; }
        public TextFrame SlideNotes { get; set; }
        public Transition Transition { get; set; }
        public Shapes Shapes { get; set; }
        public TimeLine TimeLine { get; set; }
        public SlideTheme SlideTheme { get; set; }

        [XmlAttribute()]
        public String Id { get; set; }

        [XmlAttribute()]
        public String Name { get; set; }

        [XmlAttribute()]
        public String Title { get; set; }

        [XmlAttribute()]
        public float Width { get; set; }

        [XmlAttribute()]
        public float Height { get; set; }

        [XmlAttribute()]
        public String BackgroundImgPath { get; set; }

        [XmlAttribute()]
        public String SlideXmlPath { get; set; }

        [XmlAttribute()]
        public PqpSlideType PqpSlideType { get; set; }
        public QuizDetails QuizDetails { get; set; }

        [XmlAttribute()]
        public bool DisplayMasterShapes { get; set; }

        [XmlAttribute()]
        public bool Hidden { get; set; }

        [XmlAttribute()]
        public int Index { get; set; }

        [XmlAttribute()]
        public string BackgroundLayer { get; set; }

        /// <summary>
        /// Write Slide Xml to a file
        /// </summary>
        /// <param name="filePath">XML file path</param>
        /// <returns>Returns success value.</returns>
        public bool Save(string filePath)
        {
            XmlHandler.SerializeAndSaveAsXml(filePath, typeof(Slide), this);
            return true;
        }

        /// <summary>
        /// Serialize XML from file path into this class
        /// </summary>
        /// <param name="filePath">XML file path</param>
        /// <returns>Returns success value</returns>
        public bool Open(string filePath)
        {
            Slide xml = (Slide)XmlHandler.DeSerializeAndLoadFromXml(filePath, typeof(Slide));

            // Copy the serialized properties to the current instance.
            Copy(xml);

            return true;
        }

        private static float ParseValue(string s)
        {
            try
            {
                char[] c1 = { ',', '.' };
                var s1 = s.Split(c1);
                var ss = s1.Length > 1 ? string.Join(char.ConvertFromUtf32(44), s1, 0, 2) : s;
                var f1 = float.Parse(ss, CultureInfo.InvariantCulture);

                return f1;
            }
            catch { }
            return 0;
        }

        public void SetToAutoMode(string rehearseTiming)
        {
            if (string.IsNullOrEmpty(rehearseTiming))
            {
                Transition.AutoAdvance = TimeLine.AutoMode = true;
                Transition.AutoMaticallyAfter = TimeLine.AutoAdvanceDuration;

                if (TimeLine.SolvanexSequence.Duration <= TimeLine.AutoAdvanceDuration)
                {
                    TimeLine.SolvanexSequence.DelayAtEndOfSlide = TimeLine.AutoAdvanceDuration;

                    if (TimeLine.SolvanexSequence.EffectGroups.Count >= 1)
                    {
                        var autoAnimType = TimeLine.SolvanexSequence.EffectGroups[0].Effects[0].Start;
                        float delayPerEffect;
                        if (autoAnimType == StartType.OnClick)
                        {
                            delayPerEffect = (TimeLine.AutoAdvanceDuration - TimeLine.SolvanexSequence.Duration) / (TimeLine.SolvanexSequence.EffectGroups.Count + 1);
                        }
                        else
                        {
                            delayPerEffect = (TimeLine.AutoAdvanceDuration - TimeLine.SolvanexSequence.Duration) / TimeLine.SolvanexSequence.EffectGroups.Count;
                        }

                        TimeLine.SolvanexSequence.DelayAtEndOfSlide = delayPerEffect;

                        foreach (var group in TimeLine.SolvanexSequence.EffectGroups)
                            group.AutoAdvanceDelay = delayPerEffect;

                        if (autoAnimType != StartType.OnClick)
                            TimeLine.SolvanexSequence.EffectGroups[0].AutoAdvanceDelay = 0.0f;
                    }
                }
            }
            //The other part was meant to calculate the rehearsal time just recorded by the user when he uses the Auto Rehearsal feature in PowerPoint
            //But the format is different. So it must be converted.
            else
            {
                string[] strLines = rehearseTiming.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                List<float> pptLines = new List<float>();

                foreach (string input in strLines)
                {
                    float result = ParseValue(input);
                    pptLines.Add(result < 0 ? 0.0f : result);
                }

                //Defining animation delays
                Transition.AutoAdvance = TimeLine.AutoMode = true;
                Transition.AutoMaticallyAfter = TimeLine.AutoAdvanceDuration;

                int iter = 0;
                float prevTotalEffectsDuration = 0, effectsSoFar = 0, prevSeqDelay = 0;

                foreach (EffectGroup group in TimeLine.SolvanexSequence.EffectGroups)
                {
                    if ((TimeLine.SolvanexSequence.EffectGroups.Count > pptLines.Count) && (group == TimeLine.SolvanexSequence.EffectGroups[0])) continue;

                    group.AutoAdvanceDelay = iter < pptLines.Count ? (pptLines[iter] - prevTotalEffectsDuration) : prevSeqDelay;

                    if (iter + 1 < pptLines.Count)
                    {
                        if (pptLines[iter + 1] < group.Duration)
                        {
                            group.Duration = pptLines[iter + 1];

                            foreach (Effect effect in group.Effects)
                            {
                                if (effect.SolvanexDuration > group.Duration)
                                    effect.SolvanexDuration = effect.Speed = group.Duration;

                                if (effect.SolvanexDelay > group.Duration)
                                    effect.SolvanexDelay = effect.Delay = group.Duration - 0.25f;

                                if (effect.SolvanexDelay < 0)
                                    effect.SolvanexDelay = effect.Delay = 0f;
                            }
                        }
                    }

                    prevTotalEffectsDuration = group.Duration;
                    prevSeqDelay = group.AutoAdvanceDelay;
                    effectsSoFar += (group.Duration + group.AutoAdvanceDelay);
                    iter++;
                }

                float slideSeqDelay = TimeLine.AutoAdvanceDuration - effectsSoFar;
                TimeLine.SolvanexSequence.DelayAtEndOfSlide = slideSeqDelay > 0 ? slideSeqDelay : 0;

                TimeLine.SolvanexSequence.Duration = effectsSoFar + TimeLine.SolvanexSequence.DelayAtEndOfSlide;
            }
        }

        public void Copy(Slide slide)
        {
            CustomLayout = slide.CustomLayout;
            Master = slide.Master;
            this.Tags = slide.Tags;
            this.Transition = slide.Transition;
            this.Shapes = slide.Shapes;
            this.TimeLine = slide.TimeLine;
            this.SlideTheme = slide.SlideTheme;
            this.Id = slide.Id;
            this.Index = slide.Index;
            this.Name = slide.Name;
            this.Title = slide.Title;
            this.Width = slide.Width;
            this.Height = slide.Height;
            this.Hidden = slide.Hidden;
            this.BackgroundImgPath = slide.BackgroundImgPath;
            this.BackgroundLayer = slide.BackgroundLayer;
            this.SlideXmlPath = slide.SlideXmlPath;
            this.PqpSlideType = slide.PqpSlideType;
            this.QuizDetails = slide.QuizDetails;
            this.SlideNotes = slide.SlideNotes;
            this.DisplayMasterShapes = slide.DisplayMasterShapes;
        }
    }
}
