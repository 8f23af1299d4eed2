namespace ZendaVik.HTML5PointSDK
{
    /// <summary>
    /// Html5EventArgs
    /// 
    /// Class to hold Event argument data for Html5 conversion events.
    /// </summary>
    internal class Html5EventArgs
    {
        #region Html5EventType : Enum

        /// <summary>
        /// Event type enumerator.
        /// </summary>
        internal enum Html5EventType
        {
            None,
            SlideXmlConversionProgress,
            MediaConversionEnd,
            MediaConversionStart,
            ConversionCompletion
        }

        #endregion

        /// <summary>
        /// Conversion Status.
        /// </summary>
        public ConversionStatus ConversionStatus { get; set; }

        /// <summary>
        /// Type of the event.
        /// </summary>
        public Html5EventType EventType { get; set; }

        /// <summary>
        /// HTML 5 write progress
        /// </summary>
        public float WriteProgress { get; set; }

        /// <summary>
        /// Slide index of the slide.
        /// </summary>
        public int SlideIndex { get; set; }

        /// <summary>
        /// Shape index.
        /// </summary>
        public int ShapeIndex { get; set; }

        /// <summary>
        /// Total shape count
        /// </summary>
        public int TotalShapesCount { get; set; }

        /// <summary>
        /// Media name to be processed.
        /// </summary>
        public string MediaName { get; set; }

    }
}
