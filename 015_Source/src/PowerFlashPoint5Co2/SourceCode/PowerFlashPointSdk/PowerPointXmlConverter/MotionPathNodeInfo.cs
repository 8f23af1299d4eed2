namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter.MotionPathCreator
{
    /// <summary>
    /// Holds data and control point for curved motion for the node transition
    ///</summary>
    public struct CurveInfo
    {
        public float Co_ordinate1_X; // starting control point X-coordinate 
        public float Co_ordinate1_Y; // starting control point Y-coordinate 
        public float Co_ordinate2_X; // ending control point X-coordinate
        public float Co_ordinate2_Y; // ending control point Y-coordinate
    }

    /// <summary>
    /// Data structure for the each Node of the motion path
    /// C - the control point for curved motion for the node transition 
    /// </summary>
    public struct MotionPathNodeInfo
    {
        public string NodeType; 
        public float Start_X;  
        public float Start_Y; 
        public float End_X; 
        public float End_Y; 
        public CurveInfo C;  
        public float LDistance;
        public string LgDOn;
        public int LineLeftToRight;
    }
}
