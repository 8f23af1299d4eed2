/*
 * Mutable record for one node of a motion path: its kind, its start and end coordinates, its
 * duration and distance, and a Curve holder for curve data.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    class MotionPathNode
    {
        internal enum NodeType
        {
            Start = 0,
            Line,
            Curve,
            End
        }

        /// <summary>
        /// A new node starts as Start with an empty Curve, so Curve is non-null until a caller
        /// replaces it.
        /// </summary>
        public MotionPathNode() {
            Type = NodeType.Start;
            Curve = new Curve();
        }

        public NodeType Type { get; set; }

        public Curve Curve { get; set; }

        public float StartX { get; set; }

        public float StartY { get; set; }

        public float EndX { get; set; }

        public float EndY { get; set; }

        public float Duration { get; set; }

        public float Distance { get; set; }
    }
}
