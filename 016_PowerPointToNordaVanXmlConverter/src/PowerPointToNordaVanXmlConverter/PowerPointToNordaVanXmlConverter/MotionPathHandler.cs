/*
 * Turns a PowerPoint motion path string into a pipe-separated list of nodes with scaled
 * coordinates and a duration for each segment. GetAdjustedMotionPathDataIfTtNeeds first replaces
 * the data of some presets with fixed path data, or turns 'Z' into '#'. The two public methods
 * then split the text on spaces and build a MotionPathNode for each M, L, C or # command. Each
 * method adds an End node and divides the effect's Speed across segments in proportion to their
 * length, using straight-line distance or GetBezierCurvesLength for curves.
 * GetReCalculatedMotionPathData adds a shape-derived origin to every coordinate.
 * GetSolvanexMotionPathData adds no origin and halves the time when AutoReverse is set.
 */
using System;
using System.Collections.Generic;
using ZendaVik.TelneRex;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    class MotionPathHandler
    {
        /// <summary>
        /// Holds fixed path data and lower-case preset names, which are compared against the effect
        /// name after ToLower.
        /// </summary>
        internal class MotionPathConstance
        {
            internal static int PointsPerSecond = 24;

            /// <summary>
            /// One M pair followed only by C segments, each with three coordinate pairs. The values
            /// are fractions of the slide size, and the public methods multiply them by slide width
            /// and height. The trailing space adds no token, because splitting drops empty entries.
            /// </summary>
            internal static string BounceLeftMotionPathData = "M 3.33333E-6 -3.31175E-6 " +
                                                              "C -0.004 -0.01063 -0.01806 -0.02127 -0.02292 -0.02127 C -0.054 -0.02127 -0.08594 0.14524 -0.08594 0.31175 C -0.08594 0.2278 -0.10348 0.142 -0.11858 0.142 C -0.13455 0.142 -0.14809 0.22919 -0.14809 0.31175 C -0.14809 0.27035 -0.15608 0.2278 -0.16407 0.2278 C -0.17205 0.2278 -0.18004 0.2692 -0.18004 0.31175 C -0.18004 0.29048 -0.18403 0.27035 -0.18802 0.27035 C -0.19202 0.27035 -0.19601 0.29163 -0.19601 0.31175 C -0.19601 0.30111 -0.19809 0.29048 -0.2 0.29048 C -0.20104 0.29048 -0.204 0.30111 -0.204 0.31175 C -0.204 0.30643 -0.20504 0.30111 -0.20608 0.30111 C -0.20608 0.29973 -0.20816 0.30643 -0.20816 0.31175 C -0.20816 0.30898 -0.20816 0.30643 -0.2092 0.30643 C -0.2092 0.30782 -0.21025 0.30921 -0.21025 0.31175 C -0.21025 0.31036 -0.21025 0.30898 -0.21025 0.30782 C -0.21129 0.30782 -0.21129 0.30921 -0.21129 0.3106 C -0.21233 0.3106 -0.21233 0.30921 -0.21233 0.30782 C -0.21337 0.30782 -0.21337 0.30921 -0.21337 0.3106 ";
            internal static string BounceLeftName = "bounce left";

            /// <summary>
            /// Same layout as the bounce-left data, but its x values are positive where the
            /// bounce-left values are negative.
            /// </summary>
            internal static string BounceRightMotionPathData = "M 0 2.53469E-6 " +
                                                               "C 0.00399 -0.01064 0.01806 -0.02128 0.02292 -0.02128 C 0.05399 -0.02128 0.08594 0.145 0.08594 0.31151 C 0.08594 0.22756 0.10104 0.13991 0.11615 0.13991 C 0.13212 0.13991 0.14809 0.22918 0.14809 0.31151 C 0.14809 0.27035 0.15608 0.22756 0.16406 0.22756 C 0.17205 0.22756 0.18003 0.26873 0.18003 0.31151 C 0.18003 0.29024 0.18403 0.27035 0.18802 0.27035 C 0.19201 0.27035 0.19601 0.29163 0.19601 0.31151 C 0.19601 0.30088 0.19809 0.29024 0.2 0.29024 C 0.20104 0.29024 0.20399 0.30088 0.20399 0.31151 C 0.20399 0.3062 0.20503 0.30088 0.20608 0.30088 C 0.20608 0.30226 0.20816 0.3062 0.20816 0.31151 C 0.20816 0.30897 0.20816 0.3062 0.2092 0.3062 C 0.2092 0.30758 0.21024 0.30874 0.21024 0.31151 C 0.21024 0.31013 0.21024 0.30897 0.21024 0.30758 C 0.21128 0.30758 0.21128 0.30897 0.21128 0.31013 C 0.21233 0.31013 0.21233 0.30874 0.21233 0.30758 C 0.21337 0.30758 0.21337 0.30897 0.21337 0.31013";
            internal static string BounceRghtName = "bounce right";

            /// <summary>
            /// One M pair followed only by L segments, each with one coordinate pair.
            /// </summary>
            internal static string StairsDownNameMotionPathData = "M 3.33333E-6 -3.31175E-6 L 0.0368 -0.00347 L 0.03593 "+
                                                                  "0.04788 L 0.07187 0.04788 L 0.07187 0.09575 L 0.10781 0.09575 L 0.10781 "+
                                                                  "0.14362 L 0.14375 0.14362 L 0.14375 0.19149 L 0.17968 0.19149 L 0.17968 "+
                                                                  "0.23937 L 0.21562 0.23937 L 0.21562 0.28724 L 0.25156 0.28724 L 0.25156 0.33511";
            internal static string StairsDownName = "stairs down";

            /// <summary>
            /// This preset gets no replacement data. Only its 'Z' commands are rewritten.
            /// </summary>
            internal static string CurvedSquare = "curved square";
        }

        /// <summary>
        /// Picks the path text the public methods will parse. The effect name is lower-cased before
        /// the comparison. IndexOf(char) is case-sensitive, so the bounce data is substituted only
        /// when the incoming data contains a lower-case 'c', and the stairs data only when it
        /// contains a lower-case 'l'. Every other effect's data is returned unchanged, apart from
        /// the curved-square rewrite.
        /// </summary>
        static private string GetAdjustedMotionPathDataIfTtNeeds(string effectName, string motionPathData)
        {
            string motionPathTempData = motionPathData;

            // bounce left and bounce right type animations also need to be modified for motion path to 
            // represent after affect.
            if ((MotionPathConstance.BounceLeftName == effectName.ToLower())
                && (-1 != motionPathTempData.IndexOf('c')) ) // Handle only curve
            {
                motionPathTempData = MotionPathConstance.BounceLeftMotionPathData;

            }
            else if ((MotionPathConstance.BounceRghtName == effectName.ToLower())
                     && (-1 != motionPathTempData.IndexOf('c')) )
            {
                motionPathTempData = MotionPathConstance.BounceRightMotionPathData;

            }
            else if (MotionPathConstance.StairsDownName == effectName.ToLower() && -1 != motionPathTempData.IndexOf('l'))
            {
                motionPathTempData = MotionPathConstance.StairsDownNameMotionPathData;
            }
            else
            {
                if (MotionPathConstance.CurvedSquare == effectName.ToLower())
                {
                    // Every 'Z' becomes '#', the token that the parsers accept as the closing
                    // segment.
                    motionPathTempData = motionPathTempData.Replace('Z', '#');
                }
            }
            
            return motionPathTempData;
        }

        /// <summary>
        /// Returns a string such as "|M x,y|L sx,sy,ex,ey,d|E x,y". Every coordinate is a path
        /// fraction times the slide size, plus an origin derived from the shape. The data must
        /// begin with M, and at least one command must be parsed, or the index lookups of the
        /// previous node throw.
        /// </summary>
        public static string GetReCalculatedMotionPathData(Effect effect, float slideWidth,
                                                                     float slideHeight)
        {
            // Power point motion path data is like M 0.00323 -0.90185 C -0.26496 
            // -0.62222 -0.51094 -0.00185 -0.51094 1.39537 -0.51094 1.79398 -0.46746 
            // 1.87277 -0.42473 1.84583 -0.39444 1.80704 -0.37569 1.75926 -0.31783 
            // 1.75926 -0.23745 1.75926 -0.09792 1.70417 0.32014 1.70417 0.32014 

            /* Power point motion path point 
             * 
             *  M 0 2.53469E-6                                      ===> 1. Start
             *  C 0.00399 -0.01064 0.01806 -0.02128 0.02917 -0.02128  -----|
             *  C 0.08177 -0.02128 0.08594 0.22245 0.08594 0.32014  ---- | == > 2. First
             * 
             */ 

            string motionPath = null;

            // Used as the x origin that is added to every scaled coordinate. Example: Left 100 and
            // Image.Left 120 give 100 - 20 = 80. Left 100 and Image.Left 80 also give 80, because
            // the absolute difference is subtracted either way.
            var slideWidthInPixel = effect.Shape.Left - Math.Abs(effect.Shape.Left - effect.Shape.Image.Left);
            var slideHeightInPixel = effect.Shape.Top - Math.Abs(effect.Shape.Top - effect.Shape.Image.Top);

            var effectCompleteMotionPath = new List<MotionPathNode>();

            // The preset adjustment must run before splitting, because the replacement data is
            // what gets tokenized.
            var motionPathTempData = GetAdjustedMotionPathDataIfTtNeeds(effect.Name, effect.MotionPathData);

            // Removing empty entries keeps double spaces and trailing spaces from producing tokens
            // that would end the parse.
            var stringArray = motionPathTempData.Split(
                new[] {' '},
                StringSplitOptions.RemoveEmptyEntries);

            int nodeIndex = 0;
            float totalDistance = 0;

            // Each command consumes its own coordinate tokens through ++i, and the loop's i++ then
            // moves to the next command. Parsing ends at the first token that is not M, L, C or #.
            // A command followed by more numbers than it needs therefore ends the path there, and
            // any later segments are dropped.
            for (int i = 0; i < stringArray.Length; i++)
            {
                var nodeType = stringArray[i];
                if (nodeType != "M" &&
                    nodeType != "L" &&
                    nodeType != "C" && 
                    // Bug fix PowerPoint2007To2010, slide7, curved square,reverse is 'Z' in 2007 and '#' in 2010.
                    nodeType != "#" 
                    )
                {
                    break;
                }
                else
                {
                    MotionPathNode motionPathNode = new MotionPathNode();
                    if (nodeType == "M")
                    {
                        // A start node has the same start and end point, so the next L or C can
                        // take its start from EndX and EndY.
                        motionPathNode.EndX = motionPathNode.StartX = 
                                                    slideWidthInPixel + (slideWidth * float.Parse(stringArray[++i]));
                        
                        motionPathNode.EndY = motionPathNode.StartY = 
                                                    slideHeightInPixel + (slideHeight * float.Parse(stringArray[++i]));
                    }


                    if (nodeType == "L" || 
                        nodeType == "C")
                    {
                        // end point of last node should be the start point of this node.
                        motionPathNode.StartX = effectCompleteMotionPath[nodeIndex - 1].EndX;
                        motionPathNode.StartY = effectCompleteMotionPath[nodeIndex - 1].EndY;
                    }

                    if (nodeType == "C")
                    {
                        // Tokens are read in the order "C x1 y1 x2 y2 x y": first the two control
                        // points here, then the end point below.
                        motionPathNode.Curve.X1 = slideWidthInPixel + (slideWidth * float.Parse(stringArray[++i]));
                        motionPathNode.Curve.Y1 = slideHeightInPixel + (slideHeight * float.Parse(stringArray[++i]));
                        motionPathNode.Curve.X2 = slideWidthInPixel + (slideWidth * float.Parse(stringArray[++i]));
                        motionPathNode.Curve.Y2 = slideHeightInPixel + (slideHeight * float.Parse(stringArray[++i]));
                    }

                    if (nodeType == "L" ||
                        nodeType == "C" 
                        )
                    {
                        motionPathNode.EndX = slideWidthInPixel + (slideWidth * float.Parse(stringArray[++i]));
                        motionPathNode.EndY = slideHeightInPixel + (slideHeight * float.Parse(stringArray[++i]));
                    }

                    // Bug fix PowerPoint2007To2010, slide7, curved square,reverse is 'Z' in 2007 and '#' in 2010.
                    if (nodeType == "#")
                    {
                        // end point of last node should be the start point of this node.
                        motionPathNode.StartX = effectCompleteMotionPath[nodeIndex - 1].EndX;
                        // The closing segment retraces only the previous node, from its end back
                        // to its start, not back to the first M. Example: after an L from (10,0)
                        // to (10,10), '#' runs from (10,10) to (10,0).
                        motionPathNode.StartY = effectCompleteMotionPath[nodeIndex - 1].EndY;

                        motionPathNode.EndX = effectCompleteMotionPath[nodeIndex - 1].StartX;
                        motionPathNode.EndY = effectCompleteMotionPath[nodeIndex - 1].StartY;
                    }

                    switch(nodeType)
                    {
                        case "M":
                            motionPathNode.Type = MotionPathNode.NodeType.Start;
                            break;

                        case "L":
                            {
                                motionPathNode.Type = MotionPathNode.NodeType.Line;
                                var xDistance = Math.Abs(motionPathNode.StartX - motionPathNode.EndX);
                                var yDistance = Math.Abs(motionPathNode.StartY - motionPathNode.EndY);

                                // Euclidean length, which is added to the running total used to
                                // share out the time. Example: offsets of 3 and 4 give 5.
                                totalDistance += motionPathNode.Distance =
                                    (float)Math.Sqrt(((double)((xDistance * xDistance) + (yDistance * yDistance))));
                            }
                            break;
                        // Bug fix PowerPoint2007To2010, slide7, curved square,reverse isl '#'.
                        case "#":
                            {
                                motionPathNode.Type = MotionPathNode.NodeType.Line;
                                var xDistance = Math.Abs(motionPathNode.StartX - motionPathNode.EndX);
                                var yDistance = Math.Abs(motionPathNode.StartY - motionPathNode.EndY);

                                totalDistance += motionPathNode.Distance =
                                    (float)Math.Sqrt(((double)((xDistance * xDistance) + (yDistance * yDistance))));
                            }
                            break;

                        case "C":
                            {
                                motionPathNode.Type = MotionPathNode.NodeType.Curve;
                                // Curve length is estimated by sampling the cubic, not computed
                                // exactly.
                                totalDistance += motionPathNode.Distance =
                                    GetBezierCurvesLength(
                                            motionPathNode.StartX,
                                            motionPathNode.StartY,
                                            motionPathNode.Curve.X1,
                                            motionPathNode.Curve.Y1,
                                            motionPathNode.Curve.X2,
                                            motionPathNode.Curve.Y2,
                                            motionPathNode.EndX,
                                            motionPathNode.EndY);
                            }
                            break;

                        default:
                            break;

                    }

                    // Stays equal to the list's count, so nodeIndex - 1 always refers to the node
                    // added last.
                    ++nodeIndex;
                    effectCompleteMotionPath.Add(motionPathNode);
                }
            }

            // The End node sits at the last end point. If no command was parsed, nodeIndex - 1 is
            // -1 and this throws.
            var lastMotionPathNode = new MotionPathNode
            {
                StartX = effectCompleteMotionPath[nodeIndex - 1].EndX,
                StartY = effectCompleteMotionPath[nodeIndex - 1].EndY,
                Type = MotionPathNode.NodeType.End
            };

            effectCompleteMotionPath.Add(lastMotionPathNode);

            foreach (MotionPathNode node in effectCompleteMotionPath)
            {
                // Each node gets the share of Speed that matches its share of the total length.
                // Example: Speed 2, total length 100 and a segment of 25 give 0.5. Start and End
                // durations are computed but not written out.
                node.Duration = (effect.Speed / totalDistance) * node.Distance;
                switch (node.Type)
                {
                    case MotionPathNode.NodeType.Start:
                        // Every node appends a '|' and then its fields, so the string begins with
                        // '|'. Numbers use default float formatting and are separated by commas.
                        motionPath += "|M " + node.StartX + "," + node.StartY;
                        break;
                    case MotionPathNode.NodeType.Line:
                        motionPath += "|L " + node.StartX + "," + node.StartY + "," +
                                      node.EndX + "," + node.EndY + "," + node.Duration;
                        break;
                    case MotionPathNode.NodeType.Curve:
                        motionPath +=
                            "|C " + node.StartX + "," + node.StartY + "," + (node.Curve.X1) + "," + (node.Curve.Y1) + "," +
                            (node.Curve.X2) + "," + (node.Curve.Y2) + "," + node.EndX + "," + node.EndY + "," + node.Duration;
                        break;

                    case MotionPathNode.NodeType.End:
                        motionPath += "|E " + node.StartX + "," + node.StartY;
                        break;
                }
            }

            // Stays non-null whenever the method returns, because the End node always appends
            // text.
            return motionPath;
        }

        /// <summary>
        /// Same parsing and output as GetReCalculatedMotionPathData, but coordinates are only path
        /// fractions times slide width or height. Example: 0.25 on a 720-wide slide gives 180. The
        /// caller in CustomAnimationHandler stores the result back into effect.MotionPathData.
        /// </summary>
        public static string GetSolvanexMotionPathData(Effect effect, float slideWidth,
                                                                     float slideHeight)
        {
            string motionPath = null;

            var effectCompleteMotionPath = new List<MotionPathNode>();

            var motionPathTempData = GetAdjustedMotionPathDataIfTtNeeds(effect.Name, effect.MotionPathData);

            var stringArray = motionPathTempData.Split(
                new[] { ' ' },
                StringSplitOptions.RemoveEmptyEntries);

            int nodeIndex = 0;
            float totalDistance = 0;

            for (int i = 0; i < stringArray.Length; i++)
            {
                var nodeType = stringArray[i];
                if (nodeType != "M" &&
                    nodeType != "L" &&
                    nodeType != "C" &&
                    // Bug fix PowerPoint2007To2010, slide7, curved square,reverse is 'Z' in 2007 and '#' in 2010.
                    nodeType != "#")
                {
                    break;
                }
                else
                {
                    MotionPathNode motionPathNode = new MotionPathNode();
                    if (nodeType == "M")
                    {
                        // No origin is added here, so coordinates stay relative to the point the
                        // path data is measured from.
                        motionPathNode.EndX = motionPathNode.StartX =
                                                   (slideWidth * float.Parse(stringArray[++i]));

                        motionPathNode.EndY = motionPathNode.StartY =
                                                    (slideHeight * float.Parse(stringArray[++i]));
                    }


                    if (nodeType == "L" ||
                        nodeType == "C")
                    {
                        // end point of last node should be the start point of this node.
                        motionPathNode.StartX = effectCompleteMotionPath[nodeIndex - 1].EndX;
                        motionPathNode.StartY = effectCompleteMotionPath[nodeIndex - 1].EndY;
                    }

                    if (nodeType == "C")
                    {
                        motionPathNode.Curve.X1 = (slideWidth * float.Parse(stringArray[++i]));
                        motionPathNode.Curve.Y1 = (slideHeight * float.Parse(stringArray[++i]));
                        motionPathNode.Curve.X2 = (slideWidth * float.Parse(stringArray[++i]));
                        motionPathNode.Curve.Y2 = (slideHeight * float.Parse(stringArray[++i]));
                    }

                    if (nodeType == "L" ||
                        nodeType == "C")
                    {
                        motionPathNode.EndX = (slideWidth * float.Parse(stringArray[++i]));
                        motionPathNode.EndY = (slideHeight * float.Parse(stringArray[++i]));
                    }
                    // Bug fix PowerPoint2007To2010, slide7, curved square,reverse is 'Z' in 2007 and '#' in 2010.
                    if (nodeType == "#")
                    {
                        // end point of last node should be the start point of this node.
                        motionPathNode.StartX = effectCompleteMotionPath[nodeIndex - 1].EndX;
                        motionPathNode.StartY = effectCompleteMotionPath[nodeIndex - 1].EndY;

                        motionPathNode.EndX = effectCompleteMotionPath[nodeIndex - 1].StartX;
                        motionPathNode.EndY = effectCompleteMotionPath[nodeIndex - 1].StartY;
                    }

                    switch (nodeType)
                    {
                        case "M":
                            motionPathNode.Type = MotionPathNode.NodeType.Start;
                            break;

                        case "L":
                            {
                                motionPathNode.Type = MotionPathNode.NodeType.Line;
                                var xDistance = Math.Abs(motionPathNode.StartX - motionPathNode.EndX);
                                var yDistance = Math.Abs(motionPathNode.StartY - motionPathNode.EndY);

                                totalDistance += motionPathNode.Distance =
                                    (float)Math.Sqrt(((double)((xDistance * xDistance) + (yDistance * yDistance))));
                            }
                            break;

                        // Bug fix PowerPoint2007To2010, slide7, curved square,reverse. is '#'.      
                        case "#":
                            {
                                motionPathNode.Type = MotionPathNode.NodeType.Line;
                                var xDistance = Math.Abs(motionPathNode.StartX - motionPathNode.EndX);
                                var yDistance = Math.Abs(motionPathNode.StartY - motionPathNode.EndY);

                                totalDistance += motionPathNode.Distance =
                                    (float)Math.Sqrt(((double)((xDistance * xDistance) + (yDistance * yDistance))));
                            }
                            break;

                        case "C":
                            {
                                motionPathNode.Type = MotionPathNode.NodeType.Curve;
                                totalDistance += motionPathNode.Distance =
                                    GetBezierCurvesLength(
                                            motionPathNode.StartX,
                                            motionPathNode.StartY,
                                            motionPathNode.Curve.X1,
                                            motionPathNode.Curve.Y1,
                                            motionPathNode.Curve.X2,
                                            motionPathNode.Curve.Y2,
                                            motionPathNode.EndX,
                                            motionPathNode.EndY);
                            }
                            break;

                        default:
                            break;

                    }

                    ++nodeIndex;
                    effectCompleteMotionPath.Add(motionPathNode);
                }
            }

            var lastMotionPathNode = new MotionPathNode
            {
                StartX = effectCompleteMotionPath[nodeIndex - 1].EndX,
                StartY = effectCompleteMotionPath[nodeIndex - 1].EndY,
                Type = MotionPathNode.NodeType.End
            };

            effectCompleteMotionPath.Add(lastMotionPathNode);

            foreach (MotionPathNode node in effectCompleteMotionPath)
            {
                // SetAdditionalCustomAnimationInfoToeffect doubles Speed when AutoReverse is set,
                // so halving it here gives the forward path its one-way time. Example: Speed 1
                // becomes 2 there and 1 again here.
                float effectDuration = effect.AutoReverse ? (effect.Speed/2) : effect.Speed;
                node.Duration = (effectDuration / totalDistance) * node.Distance;
                switch (node.Type)
                {
                    case MotionPathNode.NodeType.Start:
                        motionPath += "|M " + node.StartX + "," + node.StartY;
                        break;
                    case MotionPathNode.NodeType.Line:
                        motionPath += "|L " + node.StartX + "," + node.StartY + "," +
                                      node.EndX + "," + node.EndY + "," + node.Duration;
                        break;
                    case MotionPathNode.NodeType.Curve:
                        motionPath +=
                            "|C " + node.StartX + "," + node.StartY + "," + (node.Curve.X1) + "," + (node.Curve.Y1) + "," +
                            (node.Curve.X2) + "," + (node.Curve.Y2) + "," + node.EndX + "," + node.EndY + "," + node.Duration;
                        break;

                    case MotionPathNode.NodeType.End:
                        motionPath += "|E " + node.StartX + "," + node.StartY;
                        break;
                }
            }

            return motionPath;
        }


        /// <summary>
        /// Writes the cubic Bezier as x(t) = xcd·t³ + xcc·t² + xcb·t + x0, with y(t) likewise, and
        /// sums the chord lengths between points sampled at steps of 0.1. The first sample at t = 0
        /// equals (x0, y0) and adds nothing. Example: (0,0), (1,0), (2,0), (3,0) give xcb = 3 and
        /// xcc = xcd = 0, so x = 3t and each chord adds 0.3.
        /// </summary>
        static private float GetBezierCurvesLength(float x0, float y0, float x1, float y1, float x2, float y2,
                                                   float x3, float y3)
        {
            var totalNodeDistance = 0.0f;
            var ax = 0.0f;
            var ay = 0.0f;
            const float dt = 0.1f;

            var xcb = 3.0f * (x1 - x0);
            var xcc = 3.0f * (x2 - x1) - xcb;
            var xcd = x3 - x0 - xcb - xcc;
            var ycb = 3.0f * (y1 - y0);
            var ycc = 3.0f * (y2 - y1) - ycb;
            var ycd = y3 - y0 - ycb - ycc;

            ax = x0;
            ay = y0;

            // t is a float advanced by repeated addition, so the last sample depends on where the
            // accumulated value lands against 1.0.
            for (float t = 0.0f; t <= 1.0f; t += dt)
            {
                var tx = xcd * t * t * t + xcc * t * t + xcb * t + x0; // Calc Bezier's Point
                var ty = ycd * t * t * t + ycc * t * t + ycb * t + y0;

                var x = Math.Abs(ax - tx);
                var y = Math.Abs(ay - ty);
                totalNodeDistance += (float)Math.Sqrt(((double)((x * x) + (y * y))));
                ax = tx;
                ay = ty;
            }


            return totalNodeDistance;
        }
    }
}
