// Stands in for PowerPoint's interop assembly (Microsoft.Office.Interop.PowerPoint): custom animation
// (TimeLine, Sequence, Effect, Timing, EffectInformation) as read from a file's p:timing or added by callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class TimeLine
    {
        readonly IShapeHost h;
        internal TimeLine(IShapeHost h) { this.h = h; }
        public Sequence MainSequence => h.Main;
        public Sequences InteractiveSequences => new Sequences(h);
    }

    public class Sequences : IEnumerable
    {
        readonly IShapeHost h;
        internal Sequences(IShapeHost h) { this.h = h; }
        public int Count => h.Interactive.Count;
        public Sequence this[int Index] => h.Interactive[Index - 1];
        public IEnumerator GetEnumerator() => h.Interactive.ToList().GetEnumerator();
        public Sequence Add(int Index = -1)
        {
            var q = new Sequence(h);
            h.Interactive.Insert(Index == -1 ? h.Interactive.Count : Index - 1, q);
            return q;
        }
    }

    public class Sequence : IEnumerable
    {
        internal readonly IShapeHost H;
        internal readonly List<Effect> L = new List<Effect>();
        internal Shape Trigger; // for an interactive sequence: the shape whose click starts it
        internal Sequence(IShapeHost h) { H = h; }

        public int Count => L.Count;
        /// <summary>
        /// An index outside 1 to Count throws ArgumentOutOfRangeException from the list here, where
        /// PowerPoint raises a COMException.
        /// </summary>
        public Effect this[int Index] => L[Index - 1];
        public IEnumerator GetEnumerator() => L.ToList().GetEnumerator();

        public Effect AddEffect(Shape Shape, MsoAnimEffect effectId, MsoAnimateByLevel Level = MsoAnimateByLevel.msoAnimateLevelNone,
            MsoAnimTriggerType trigger = MsoAnimTriggerType.msoAnimTriggerOnPageClick, int Index = -1)
        {
            var e = new Effect(this, Shape) { EffectType = effectId };
            e.Timing.TriggerType = Trigger != null ? MsoAnimTriggerType.msoAnimTriggerOnShapeClick : trigger;
            e.Timing.TriggerShape = Trigger;
            e.EffectInformation.BuildByLevelEffect = Level;
            if (effectId == MsoAnimEffect.msoAnimEffectMediaPlay) e.Timing.Duration = 0.001f;
            L.Insert(Index == -1 ? L.Count : Index - 1, e);
            Shape.Touch();
            return e;
        }

        public Effect FindFirstAnimationFor(Shape Shape) => L.FirstOrDefault(e => e.Shape == Shape);

        internal void RemoveShape(Shape s) => L.RemoveAll(e => e.Shape == s);

        internal Sequence Clone(IShapeHost h, Dictionary<Shape, Shape> map)
        {
            var q = new Sequence(h) { Trigger = Trigger != null && map.ContainsKey(Trigger) ? map[Trigger] : null };
            foreach (var e in L.Where(x => map.ContainsKey(x.Shape))) q.L.Add(e.Clone(q, map));
            return q;
        }
    }

    public class Effect
    {
        internal Sequence Q;
        internal Effect(Sequence q, Shape shape) { Q = q; Shape = shape; Timing = new Timing(); EffectInformation = new EffectInformation(); }

        public Shape Shape { get; set; }
        public MsoAnimEffect EffectType { get; set; }
        public MsoTriState Exit { get; set; } = MsoTriState.msoFalse;
        public int Index => Q.L.IndexOf(this) + 1;
        public int Paragraph { get; set; }
        public Timing Timing { get; private set; }
        public EffectInformation EffectInformation { get; private set; }
        public EffectParameters EffectParameters { get; private set; } = new EffectParameters();
        /// <summary>
        /// DisplayName is built from the enum member's name; for example, msoAnimEffectFade on a
        /// shape named Picture 2 gives "Fade: Picture 2". PowerPoint instead uses its own
        /// user-interface name for the effect.
        /// </summary>
        public string DisplayName => EffectType.ToString().Replace("msoAnimEffect", "") + ": " + Shape?.Name;
        public void Delete() => Q.L.Remove(this);
        public void MoveTo(int toPos) { Q.L.Remove(this); Q.L.Insert(toPos - 1, this); }

        internal Effect Clone(Sequence q, Dictionary<Shape, Shape> map)
        {
            var e = (Effect)MemberwiseClone();
            e.Q = q; e.Shape = map[Shape];
            e.Timing = Timing.Clone(map);
            e.EffectInformation = EffectInformation.Clone();
            e.EffectParameters = EffectParameters.Clone();
            return e;
        }
    }

    public class Timing
    {
        public MsoAnimTriggerType TriggerType { get; set; } = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
        public Shape TriggerShape { get; set; }
        public float TriggerDelayTime { get; set; }
        public float Duration { get; set; } = 0.5f;
        public int RepeatCount { get; set; } = 1;
        public MsoTriState AutoReverse { get; set; } = MsoTriState.msoFalse;
        public MsoTriState RewindAtEnd { get; set; } = MsoTriState.msoFalse;
        public MsoTriState SmoothStart { get; set; } = MsoTriState.msoFalse;
        public MsoTriState SmoothEnd { get; set; } = MsoTriState.msoFalse;
        public float Speed { get; set; } = 1;
        internal Timing Clone(Dictionary<Shape, Shape> map)
        {
            var t = (Timing)MemberwiseClone();
            t.TriggerShape = TriggerShape != null && map.ContainsKey(TriggerShape) ? map[TriggerShape] : null;
            return t;
        }
    }

    public class EffectInformation
    {
        public MsoAnimAfterEffect AfterEffect { get; set; } = MsoAnimAfterEffect.msoAnimAfterEffectNone;
        public MsoTriState AnimateBackground { get; set; } = MsoTriState.msoFalse;
        public MsoTriState AnimateTextInReverse { get; set; } = MsoTriState.msoFalse;
        public MsoAnimateByLevel BuildByLevelEffect { get; set; } = MsoAnimateByLevel.msoAnimateLevelNone;
        public MsoAnimTextUnitEffect TextUnitEffect { get; set; } = MsoAnimTextUnitEffect.msoAnimTextUnitEffectByParagraph;
        public ColorFormat Dim { get; private set; } = new ColorFormat();
        public PlaySettings PlaySettings { get; private set; } = new PlaySettings();
        public SoundEffect SoundEffect { get; private set; } = new SoundEffect();
        internal EffectInformation Clone()
        {
            var i = (EffectInformation)MemberwiseClone();
            i.Dim = Dim.Copy(); i.PlaySettings = PlaySettings.Clone(); i.SoundEffect = new SoundEffect { Name = SoundEffect.Name, Type = SoundEffect.Type };
            return i;
        }
    }

    public class EffectParameters
    {
        public ColorFormat Color2 { get; private set; } = new ColorFormat();
        public MsoAnimDirection Direction { get; set; } = MsoAnimDirection.msoAnimDirectionNone;
        public float Amount { get; set; }
        public float Size { get; set; } = 100;
        internal EffectParameters Clone() { var p = (EffectParameters)MemberwiseClone(); p.Color2 = Color2.Copy(); return p; }
    }

    public class PlaySettings
    {
        public MsoTriState PlayOnEntry { get; set; } = MsoTriState.msoFalse;
        public MsoTriState HideWhileNotPlaying { get; set; } = MsoTriState.msoFalse;
        public MsoTriState PauseAnimation { get; set; } = MsoTriState.msoFalse;
        public MsoTriState LoopUntilStopped { get; set; } = MsoTriState.msoFalse;
        public MsoTriState RewindMovie { get; set; } = MsoTriState.msoFalse;
        public int StopAfterSlides { get; set; } = 1;
        internal PlaySettings Clone() => (PlaySettings)MemberwiseClone();
    }

    public class SoundEffect
    {
        public string Name { get; set; } = "";
        public PpSoundEffectType Type { get; set; } = PpSoundEffectType.ppSoundNone;
    }

    // A media shape's playback, times in milliseconds; the stand-in reads no media, so its length is 0.
    public class MediaFormat
    {
        readonly Shape s;
        internal MediaFormat(Shape s) { this.s = s; }
        public int Length => 0;
        public int StartPoint { get => s.MediaStart; set => s.MediaStart = value; }
        public int EndPoint { get => s.MediaEnd ?? 0; set => s.MediaEnd = value; }
        public float Volume { get => s.MediaVolume; set => s.MediaVolume = value; }
        public bool Muted { get => s.MediaMuted; set => s.MediaMuted = value; }
        /// <summary>
        /// The sample size here comes from the shape's size in points, turned into 96-dpi pixels.
        /// For example, a shape 360 points high gives 360 * 96 / 72 = 480. PowerPoint instead gives
        /// the video's own frame size.
        /// </summary>
        public int SampleHeight => (int)Math.Round(s.Height * 96 / 72);
        public int SampleWidth => (int)Math.Round(s.Width * 96 / 72);
        /// <summary>
        /// The frame rate is always 0 here; PowerPoint reports the video's actual frame rate.
        /// </summary>
        public float VideoFrameRate => 0;
        public MsoTriState IsLinked => s.MediaLinked ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        // The poster stays the file's picture: the stand-in decodes no video.
        public void SetDisplayPicture(int Position) { }
        public MsoTriState IsEmbedded => IsLinked == MsoTriState.msoTrue ? MsoTriState.msoFalse : MsoTriState.msoTrue;
    }
}
