namespace AnimationConversion
{
    /// <summary>
    /// Predicate: the text runs of the PDF having one colour.
    /// </summary>
    internal class LineSpanFilter
    {
        public int keyColor;

        public bool AreColoursEqual(TextRun run)
        {
            return run.LineSpan != null && run.LineSpan.Color == keyColor;
        }
    }

    /// <summary>
    /// Predicate: the symbol maps written in one colour.
    /// </summary>
    internal class FontColorFilter
    {
        public int TargetColor;

        public bool MatchesFontColor(SymbolMap map)
        {
            return map.TempFontColor == TargetColor;
        }
    }

    /// <summary>
    /// Predicate: the slide data of the same slide as Substitution.
    /// </summary>
    internal class FontMatchContext
    {
        public SlideData Substitution;

        public bool Matches(SlideData data)
        {
            return data.SlideIndex == Substitution.SlideIndex;
        }
    }

    /// <summary>
    /// Predicate: the PDF links on one shape of one slide.
    /// </summary>
    internal class ShapeMapFilter
    {
        public ZendaVik.TelneRex.Slide Slide;
        public ZendaVik.TelneRex.Shape Shape;

        public bool MatchesSlideShape(SlideLink link)
        {
            return link.SlideIndex == Slide.Index && link.ShapeId == Shape.Id;
        }
    }
}
