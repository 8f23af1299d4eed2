/*
 * Plain mutable data holders with no behavior. SlideAnimationState carries a slide, shape,
 * ordering and timing fields, and ShapeAnimationContext adds the automation shape manager plus
 * slide and shape numbers; other code sets and reads every field directly.
 */
namespace AnimationConversion
{
    internal class SlideAnimationState
    {
        internal ZendaVik.PowerPointToNordaVanXmlConverter.PresentationSlide SourceSlide;
        internal ZendaVik.PowerPointToNordaVanXmlConverter.CustomAnimationXMLReader.Slide AnimationSlide;
        internal short StepType;
        internal string ShapeName;
        internal short Level;
        internal int Order;
        internal int Delay;
        internal ZendaVik.PowerPointToNordaVanXmlConverter.PresentationSlideShape SourceShape;
        internal bool IsEnabled;
        internal int Position;
    }

    internal class ShapeAnimationContext : SlideAnimationState
    {
        internal ATL_PPTAutomation.IShapeMgmt4 shapeManager;
        internal int slideNumber;
        internal ZendaVik.PowerPointToNordaVanXmlConverter.PresentationSlide targetSlide;
        internal int shapeNumber;
    }
}
