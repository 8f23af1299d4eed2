/*
 * Carries conversion progress data: an event type tag from the nested enum, plus progress, slide,
 * shape, media and status fields. All are plain settable properties, and the enum values are
 * numbered explicitly.
 */
namespace ZendaVik.Html5PointSdk
{
    class Html5EventArgs
    {
        internal enum Html5EventType
        {
            None = 0,
            SlideXmlConversionProgress = 1,
            MediaConversionEnd = 2,
            MediaConversionStart = 3,
            ConversionCompletion = 4
        }

        public ConversionStatus ConversionStatus { get; set; }
        public Html5EventType EventType { get; set; }
        public float WriteProgress { get; set; }
        public int SlideIndex { get; set; }
        public int ShapeIndex { get; set; }
        public int TotalShapesCount { get; set; }
        public string MediaName { get; set; }
    }
}
