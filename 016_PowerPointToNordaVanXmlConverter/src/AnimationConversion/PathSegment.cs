/*
 * Holds one motion path segment as plain settable data: its kind, start and end points, two curve
 * control points, a duration and a distance. A new segment is a MoveTo with empty control points,
 * so Curve is never null unless it is set to null.
 */
namespace AnimationConversion
{
    /// <summary>
    /// One segment of a motion path (the MotionPathNode of MotionPathHelper).
    /// </summary>
    internal class PathSegment
    {
        internal enum SegmentKind
        {
            MoveTo = 0,
            LineTo,
            CurveTo,
            End
        }

        internal class CurvePoints
        {
            public float Control1X;
            public float Control1Y;
            public float Control2X;
            public float Control2Y;
        }

        public PathSegment()
        {
            Type = SegmentKind.MoveTo;
            Curve = new CurvePoints();
        }

        public SegmentKind Type { get; set; }

        public CurvePoints Curve { get; set; }

        public float StartX { get; set; }

        public float StartY { get; set; }

        public float EndX { get; set; }

        public float EndY { get; set; }

        public float Duration { get; set; }

        public float Distance { get; set; }
    }
}
