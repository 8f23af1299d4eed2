/*
 * Holds the state of a conversion at one moment: its status, the kind of event, read and write
 * progress, the current slide and shape positions with their totals, and a media name or error
 * text. Each property wraps a plain field with no validation, so callers fill in whichever values
 * suit the event.
 */
using ZendaVik.Html5PointSdk;

namespace Activation
{
    /// <summary>
    /// A new instance has EventType Idle, every number 0, and MediaName and ExceptionMessage null,
    /// because the fields keep their default values.
    /// </summary>
    class ConversionProgressInfo
    {
        private ConversionStatus _conversionStatus;
        private ConversionEventType _eventType;
        private float _readProgress;
        private float _writeProgress;
        private int _slideIndex;
        private int _shapeIndex;
        private int _totalShapesCount;
        private int _slidesCount;
        private string _mediaName;
        private string _exceptionMessage;
        public ConversionProgressInfo()
        { }
        public ConversionStatus ConversionStatus
        {
            get
            {
                return _conversionStatus;
            }
            set
            {
                _conversionStatus = value;
            }
        }
        public ConversionEventType EventType
        {
            get
            {
                return _eventType;
            }
            set
            {
                _eventType = value;
            }
        }
        /// <summary>
        /// The value is stored as given; no range is enforced and nothing links it to SlideIndex or
        /// ShapeIndex.
        /// </summary>
        public float ReadProgress
        {
            get
            {
                return _readProgress;
            }
            set
            {
                _readProgress = value;
            }
        }
        public float WriteProgress
        {
            get
            {
                return _writeProgress;
            }
            set
            {
                _writeProgress = value;
            }
        }
        /// <summary>
        /// The index fields are independent of SlidesCount and TotalShapesCount, and nothing checks
        /// that an index is below its count.
        /// </summary>
        public int SlideIndex
        {
            get
            {
                return _slideIndex;
            }
            set
            {
                _slideIndex = value;
            }
        }
        public int ShapeIndex
        {
            get
            {
                return _shapeIndex;
            }
            set
            {
                _shapeIndex = value;
            }
        }
        public int TotalShapesCount
        {
            get
            {
                return _totalShapesCount;
            }
            set
            {
                _totalShapesCount = value;
            }
        }
        public int SlidesCount
        {
            get
            {
                return _slidesCount;
            }
            set
            {
                _slidesCount = value;
            }
        }
        public string MediaName
        {
            get
            {
                return _mediaName;
            }
            set
            {
                _mediaName = value;
            }
        }
        /// <summary>
        /// Only the message text is kept, not the exception, so no stack trace or inner exception
        /// is carried.
        /// </summary>
        public string ExceptionMessage
        {
            get
            {
                return _exceptionMessage;
            }
            set
            {
                _exceptionMessage = value;
            }
        }

        /// <summary>
        /// Each member has an explicit number, so reordering the members does not change their
        /// values. Idle is 0, which is what an unset EventType holds.
        /// </summary>
        internal enum ConversionEventType
        {
            Idle = 0,
            Started = 1,
            Reading = 2,
            Writing = 3,
            Converting = 4,
            Completed = 5,
            Failed = 6,
            Cancelled = 7,
        }
    }

}
