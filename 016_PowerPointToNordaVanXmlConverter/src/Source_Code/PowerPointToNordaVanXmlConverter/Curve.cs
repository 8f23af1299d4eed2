/*
 * Holds two float coordinate pairs, X1/Y1 and X2/Y2, which a MotionPathNode carries as its curve
 * data.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    class Curve
    {
        public float X1;
        public float Y1;
        public float X2;
        public float Y2;
    }
}
