/*
 * Holds one snapshot of a conversion: its status and current stage, read and write progress, slide
 * and shape positions and counts, a media name and an exception message, all as settable
 * properties.
 */
using ZendaVik.Html5PointSdk;

namespace Activation
{
    internal class ConversionProgress
    {
        public ConversionStatus ConversionStatus { get; set; }

        public ProgressKind Type { get; set; }

        public float ReadProgress { get; set; }

        public float WriteProgress { get; set; }

        public int SlideIndex { get; set; }

        public int ShapeIndex { get; set; }

        public int TotalShapesCount { get; set; }

        public int SlidesCount { get; set; }

        public string MediaName { get; set; }

        public string ExceptionMessage { get; set; }

        /// <summary>
        /// Stage values for Type, declared from Idle through Completed, with Failed as a separate
        /// end value.
        /// </summary>
        internal enum ProgressKind
        {
            Idle,
            Opening,
            Reading,
            Converting,
            Writing,
            Saving,
            Finishing,
            Completed,
            Failed,
        }
    }
}
