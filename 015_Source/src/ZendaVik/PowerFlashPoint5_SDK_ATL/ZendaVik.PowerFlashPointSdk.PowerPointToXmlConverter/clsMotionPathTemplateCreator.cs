/*
 * Turns a motion path string into a frame-by-frame movie description built through
 * FlashXMLDocWriter, where each frame carries a script that sets the position of a placed sprite
 * named temp. SetTargetFolder and SetMotionPathInfo must run first. They store the template
 * folder, the shape box, the slide size, the animation speed and the frame rate, and may swap the
 * path for a fixed one chosen by effect name. CreateMotionPathTemplateXML then parses the path
 * into nodes in slide pixels, spaces samples evenly along their combined length, and has DrawLine
 * and DrawBezier emit the frames before saving the file. The start and end positions reached along
 * the way are kept as shape top-left corners, which the four getters return afterwards.
 */
using System;
using System.IO;
using System.Globalization;

namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter.MotionPathCreator
{
    /// <summary>
    /// The writer, path, geometry and drawing offsets are all instance fields, so one object
    /// describes one shape's motion per run.
    /// </summary>
    class MotionPathTemplateXmlCreator
    {
        /// <summary>
        /// A single writer for the object's lifetime: every header, sprite, frame and script node
        /// added by the methods below is appended to it, and SaveDocument writes what has
        /// accumulated.
        /// </summary>
        private ZendaVik.FlashLib.FlashConverter.FlashXMLDocWriter XmlDocWriter = new ZendaVik.FlashLib.FlashConverter.FlashXMLDocWriter();

        /// <summary>
        /// Base folder of the template movie. CreateXMLDocument overwrites it with the full
        /// template file path, so SetTargetFolder has to be called again before another run.
        /// </summary>
        public string m_strpfpTargetFolder = "";
        private string str_OutputFileName;
        
        /// <summary>
        /// Path text as received, or as replaced in SetMotionPathInfo. Its tokens are separated by
        /// spaces.
        /// </summary>
        private string str_MotionPath;
        private float flt_AnimSpeed;
        private float flt_ShpTop;
        private float flt_ShpLeft;
        private float flt_ShpHeight;
        private float flt_ShpWidth;
        private float flt_MasterSlideHeight;
        private float flt_MasterSlideWidth;
        /// <summary>
        /// Pixel centre of the shape (left plus half width, top plus half height). Every path
        /// coordinate is an offset from this point, scaled by the slide size.
        /// </summary>
        private float flt_Initial_X;
        private float flt_Initial_Y;
        private float flt_MovieFrameRate;
        /// <summary>
        /// Integer pixel position of the M node, set by DrawLine in "M" mode. Every emitted temp._x
        /// and temp._y is relative to it, so the starting position is 0,0.
        /// </summary>
        private int int_Start_X;
        private int int_Start_Y;
        /// <summary>
        /// Shape top-left corners derived from the path's start and end points. DrawLine's "M" and
        /// "E" modes fill them and the getters return them; if a run fails they keep their earlier
        /// values.
        /// </summary>
        private int int_ShpTopBeforeAnimation;
        private int int_ShpLeftBeforeAnimation;
        private int int_ShpTopAfterAnimation;
        private int int_ShpLeftAfterAnimation;

        private string str_EffectName;
        /// <summary>
        /// One slot per command token, sized in CreateMotionPathTemplateXML before any coordinates
        /// are parsed.
        /// </summary>
        private MotionPathNodeInfo[] MotionPathNodes;

        /// <summary>
        /// Must be called before CreateMotionPathTemplateXML, which joins this folder with the
        /// Templates subfolder and the template file name.
        /// </summary>
        public void SetTargetFolder(string pfpTargetFolder)
        {
            m_strpfpTargetFolder = pfpTargetFolder;
        }

        /// <summary>
        /// Stores the geometry and timing that CreateMotionPathTemplateXML uses. AnimSpeed times
        /// MovieFrameRate later serves as the frame count of the animation.
        /// </summary>
        public void SetMotionPathInfo(float ShpTop, float ShpLeft, float ShpHeight, float ShpWidth, float MasterSlideHeight,
            float MasterSlideWidth, float AnimSpeed, string EffectName, string MotionPath, float MovieFrameRate)
        {
            flt_ShpTop = ShpTop;
            flt_ShpLeft = ShpLeft;
            flt_ShpHeight = ShpHeight;
            flt_ShpWidth = ShpWidth;
            flt_MasterSlideHeight = MasterSlideHeight;
            flt_MasterSlideWidth = MasterSlideWidth;
            // Example: ShpLeft 100 and ShpWidth 50 give an initial X of 125.
            flt_Initial_X = flt_ShpLeft + (flt_ShpWidth / 2);
            flt_Initial_Y = flt_ShpTop + (flt_ShpHeight / 2);
            flt_AnimSpeed = AnimSpeed;
            str_MotionPath = "";
            str_EffectName = "";
            str_MotionPath = MotionPath;
            str_EffectName = EffectName;
            //Set Motion Path per Effect name
            if ("bounce left" == EffectName.ToLower())
            {
                // Effect names are compared in lower case, so matching ignores case. For the
                // bounce effects, a path containing a lowercase c is replaced by a fixed path of
                // uppercase M and C commands, because the parser only builds nodes from uppercase
                // commands.
                if (-1 != str_MotionPath.IndexOf('c'))
                {
                    str_MotionPath = "M 3.33333E-6 -3.31175E-6 C -0.004 -0.01063 -0.01806 -0.02127 -0.02292 -0.02127 C -0.054 -0.02127 -0.08594 0.14524 -0.08594 0.31175 " +
                        "C -0.08594 0.2278 -0.10348 0.142 -0.11858 0.142 C -0.13455 0.142 -0.14809 0.22919 -0.14809 0.31175 C -0.14809 0.27035 -0.15608 0.2278 -0.16407 0.2278 " +
                        "C -0.17205 0.2278 -0.18004 0.2692 -0.18004 0.31175 C -0.18004 0.29048 -0.18403 0.27035 -0.18802 0.27035 C -0.19202 0.27035 -0.19601 0.29163 -0.19601 0.31175 " +
                        "C -0.19601 0.30111 -0.19809 0.29048 -0.2 0.29048 C -0.20104 0.29048 -0.204 0.30111 -0.204 0.31175 C -0.204 0.30643 -0.20504 0.30111 -0.20608 0.30111 " +
                        "C -0.20608 0.29973 -0.20816 0.30643 -0.20816 0.31175 C -0.20816 0.30898 -0.20816 0.30643 -0.2092 0.30643 C -0.2092 0.30782 -0.21025 0.30921 -0.21025 0.31175 " +
                        "C -0.21025 0.31036 -0.21025 0.30898 -0.21025 0.30782 C -0.21129 0.30782 -0.21129 0.30921 -0.21129 0.3106 C -0.21233 0.3106 -0.21233 0.30921 -0.21233 0.30782 " +
                        "C -0.21337 0.30782 -0.21337 0.30921 -0.21337 0.3106 ";
                }
            }
            else if ("bounce right" == EffectName.ToLower())
            {
                // Same substitution as for bounce left, with its own fixed path of uppercase M and
                // C commands.
                if (-1 != str_MotionPath.IndexOf('c'))
                {
                    str_MotionPath = "M 0 2.53469E-6 C 0.00399 -0.01064 0.01806 -0.02128 0.02292 -0.02128 C 0.05399 -0.02128 0.08594 0.145 0.08594 0.31151 " +
                        "C 0.08594 0.22756 0.10104 0.13991 0.11615 0.13991 C 0.13212 0.13991 0.14809 0.22918 0.14809 0.31151 C 0.14809 0.27035 0.15608 0.22756 0.16406 0.22756 C 0.17205 0.22756 0.18003 0.26873 0.18003 0.31151 " +
                        "C 0.18003 0.29024 0.18403 0.27035 0.18802 0.27035 C 0.19201 0.27035 0.19601 0.29163 0.19601 0.31151 C 0.19601 0.30088 0.19809 0.29024 0.2 0.29024 C 0.20104 0.29024 0.20399 0.30088 0.20399 0.31151 C 0.20399 0.3062 0.20503 0.30088 0.20608 0.30088 " +
                        "C 0.20608 0.30226 0.20816 0.3062 0.20816 0.31151 C 0.20816 0.30897 0.20816 0.3062 0.2092 0.3062 C 0.2092 0.30758 0.21024 0.30874 0.21024 0.31151 C " +
                        "0.21024 0.31013 0.21024 0.30897 0.21024 0.30758 C 0.21128 0.30758 0.21128 0.30897 0.21128 0.31013 C 0.21233 0.31013 0.21233 0.30874 0.21233 0.30758 C " +
                        "0.21337 0.30758 0.21337 0.30897 0.21337 0.31013";
                }
            }
            else if ("stairs down" == EffectName.ToLower())
            {
                // A path containing a lowercase l is replaced by a fixed path of uppercase M and L
                // commands.
                if (-1 != str_MotionPath.IndexOf('l'))
                {
                    str_MotionPath = "M 3.33333E-6 -3.31175E-6 L 0.0368 -0.00347 L 0.03593 0.04788 L 0.07187 0.04788 L 0.07187 0.09575 L 0.10781 0.09575 L 0.10781 0.14362 L 0.14375 0.14362 " +
                      "L 0.14375 0.19149 L 0.17968 0.19149 L 0.17968 0.23937 L 0.21562 0.23937 L 0.21562 0.28724 L 0.25156 0.28724 L 0.25156 0.33511";
                }
            }
            else if ("curved square" == EffectName.ToLower())
            {
                //Curved Square Z character is causing problem, so changed it to #
                str_MotionPath = str_MotionPath.Replace('Z', '#');

            }
            flt_MovieFrameRate = MovieFrameRate;

        }

        /// <summary>
        /// Parses the path, emits the frames and saves them to OutputFileName. Any exception is
        /// caught and ignored, so an unparsable number, an empty path or a path that does not begin
        /// with M ends the run with no file saved and no error raised.
        /// </summary>
        public void CreateMotionPathTemplateXML(string OutputFileName)
        {
            try
            {
                str_OutputFileName = OutputFileName;
                /* Count the no of characters in the start of string, For Example
                 * "M 0 0 L 4 0 E" will give 2 no of charactes i.e. M and L. */
                char[] delimiterChars = { ' ' };
                // Repeated spaces produce empty entries. The loop below moves the non-empty tokens
                // to the front of the same array and counts command tokens of either case, plus E,
                // Z and #, to size the node array.
                string[] words = str_MotionPath.Split(delimiterChars);
                int intCount = 0, intCount1 = 0, k = 0;
                for (intCount = 0; intCount1 < words.Length; intCount1++)
                {
                    if ("" != words[intCount1])
                    {
                        words[k++] = words[intCount1];
                        if ("M" == words[intCount1] || "m" == words[intCount1] || "L" == words[intCount1] || "l" == words[intCount1] ||
                            "C" == words[intCount1] || "c" == words[intCount1] || "E" == words[intCount1] || "e" == words[intCount1] ||
                            "Z" == words[intCount1] || "z" == words[intCount1] || "#" == words[intCount1])
                            intCount++;
                    }
                }
                // The length includes lowercase and E tokens, but only uppercase M, L, C and #
                // tokens fill slots; intCounter below records how many were filled.
                MotionPathNodes = new MotionPathNodeInfo[intCount];
                int intCounter = 0;
                float flt_TotalPath = 0;
                string NodeType = "";
                // Each pass reads one command token, then moves past its numbers with ++intcount.
                // M and L consume two numbers, C consumes six, and # consumes none.
                for (int intcount = 0; intcount < words.Length; intcount++)
                {
                    NodeType = words[intcount];
                    // Only uppercase M, L, C and # (the curved-square close) create nodes. Any
                    // other token found where a command is expected, such as a trailing E, ends
                    // parsing through the else branch.
                    if ("M" == words[intcount] || "L" == words[intcount] || "C" == words[intcount] || "#" == words[intcount])
                    {
                        MotionPathNodes[intCounter].NodeType = words[intcount];
                        /*
                            M M_X M_Y ; AnimSpeed 0.02 Set the X and Y, No calculation is required.
                            L M_X M_Y L_X L_Y ; AnimSpeed 0.02 Set the X and Y like for M, For L calculate new Co-ordinate and Find distance from Src to Dest
                            C M_X M_Y C_X1 C_Y1 C_X2 C_Y2 C_X C_Y ; AnimSpeed 0.02 Set the X and Y like for M, For C calculate new Co-ordinate and Find distance from Src to Dest
                        */
                        if ("M" == NodeType)
                        {
                            // Path values are fractions of the slide size: X = initial X + slide
                            // width × value. Example: initial X 125, slide width 720 and value 0.1
                            // give 197.
                            MotionPathNodes[intCounter].Start_X = flt_Initial_X + (flt_MasterSlideWidth *
                                float.Parse(words[++intcount], System.Globalization.CultureInfo.InvariantCulture));
                            MotionPathNodes[intCounter].Start_Y = flt_Initial_Y + (flt_MasterSlideHeight *
                                (float.Parse(words[++intcount], System.Globalization.CultureInfo.InvariantCulture)));
                            // An M node has no length, because its start and end coincide.
                            MotionPathNodes[intCounter].End_X = MotionPathNodes[intCounter].Start_X;
                            MotionPathNodes[intCounter].End_Y = MotionPathNodes[intCounter].Start_Y;
                        }

                        if ("L" == NodeType || "C" == NodeType)
                        {
                            // L and C nodes continue from the previous node's end, so the path
                            // must begin with M. A leading L or C reads index −1 and the run stops
                            // in the catch.
                            MotionPathNodes[intCounter].Start_X = MotionPathNodes[intCounter - 1].End_X;
                            MotionPathNodes[intCounter].Start_Y = MotionPathNodes[intCounter - 1].End_Y;
                        }

                        if ("C" == NodeType)
                        {
                            // The two control points of a cubic curve, scaled the same way as the
                            // end point.
                            MotionPathNodes[intCounter].C.Co_ordinate1_X = flt_Initial_X + (flt_MasterSlideWidth *
                                    float.Parse(words[++intcount], System.Globalization.CultureInfo.InvariantCulture));
                            MotionPathNodes[intCounter].C.Co_ordinate1_Y = flt_Initial_Y + (flt_MasterSlideHeight *
                                    float.Parse(words[++intcount], System.Globalization.CultureInfo.InvariantCulture));

                            MotionPathNodes[intCounter].C.Co_ordinate2_X = flt_Initial_X + (flt_MasterSlideWidth *
                                (float.Parse(words[++intcount], System.Globalization.CultureInfo.InvariantCulture)));
                            MotionPathNodes[intCounter].C.Co_ordinate2_Y = flt_Initial_Y + (flt_MasterSlideHeight *
                                (float.Parse(words[++intcount], System.Globalization.CultureInfo.InvariantCulture)));

                        }

                        if ("L" == NodeType || "C" == NodeType)
                        {
                            MotionPathNodes[intCounter].End_X = flt_Initial_X + (flt_MasterSlideWidth *
                                (float.Parse(words[++intcount], System.Globalization.CultureInfo.InvariantCulture)));
                            MotionPathNodes[intCounter].End_Y = flt_Initial_Y + (flt_MasterSlideHeight *
                                (float.Parse(words[++intcount], System.Globalization.CultureInfo.InvariantCulture)));
                        }
                        // Curved Square Changes
                        if ("#" == NodeType)
                        {
                            // The # node closes the path: it becomes a straight L back to the
                            // start of node 0 and reads no numbers.
                            MotionPathNodes[intCounter].NodeType = "L";
                            MotionPathNodes[intCounter].Start_X = MotionPathNodes[intCounter - 1].End_X;
                            MotionPathNodes[intCounter].Start_Y = MotionPathNodes[intCounter - 1].End_Y;
                            MotionPathNodes[intCounter].End_X = MotionPathNodes[0].Start_X;
                            MotionPathNodes[intCounter].End_Y = MotionPathNodes[0].Start_Y;
                        }


                        // Length is measured only along the dominant axis, as the larger of |dx|
                        // and |dy|; for C nodes this ignores the curve's bulge. LgDOn records the
                        // axis and LineLeftToRight the direction of travel along it. Ties,
                        // including the zero-length M node, choose Y. Example: dx 30 and dy −40
                        // give LDistance 40, axis Y, direction −1.
                        if (Math.Abs(MotionPathNodes[intCounter].End_X - MotionPathNodes[intCounter].Start_X) > Math.Abs(MotionPathNodes[intCounter].End_Y - MotionPathNodes[intCounter].Start_Y))
                        {
                            MotionPathNodes[intCounter].LDistance = Math.Abs(MotionPathNodes[intCounter].End_X - MotionPathNodes[intCounter].Start_X);
                            MotionPathNodes[intCounter].LgDOn = "X";
                            if (MotionPathNodes[intCounter].End_X > MotionPathNodes[intCounter].Start_X)
                            {
                                MotionPathNodes[intCounter].LineLeftToRight = 1;
                            }
                            else
                            {
                                MotionPathNodes[intCounter].LineLeftToRight = -1;
                            }
                        }
                        else
                        {
                            MotionPathNodes[intCounter].LDistance = Math.Abs(MotionPathNodes[intCounter].End_Y - MotionPathNodes[intCounter].Start_Y);
                            MotionPathNodes[intCounter].LgDOn = "Y";
                            if (MotionPathNodes[intCounter].End_Y > MotionPathNodes[intCounter].Start_Y)
                            {
                                MotionPathNodes[intCounter].LineLeftToRight = 1;
                            }
                            else
                            {
                                MotionPathNodes[intCounter].LineLeftToRight = -1;
                            }
                        }
                        // Curved Square Changes
                        flt_TotalPath += MotionPathNodes[intCounter].LDistance;
                        intCounter++;
                    }// end of if for M,L,C and #
                    else
                    {
                        // Moves the index past the end so the for loop stops.
                        intcount = words.Length; // to exit fom the for loop
                    }
                }
                // The header, the template sprite and the effect sprite must be written before the
                // frames that DrawLine and DrawBezier add below.
                CreateXMLDocument();

                // flt_AmountRemaining carries the distance covered since the last emitted sample
                // across node boundaries, so spacing stays even where segments meet.
                float flt_AmountRemaining = 0;
                float noPointsOnthisLine = 0, DistanceBetWeenPoints = 0, DistanceToFirstPoint = 0;
                // Despite its name, this value is a distance: the total path length divided by the
                // frame count AnimSpeed × MovieFrameRate, which is how far the shape moves per
                // frame. Example: a length of 300 at speed 2 and 25 fps gives 50 frames and a step
                // of 6.
                float flt_NoPointsOnThePath = (flt_TotalPath / (flt_AnimSpeed * flt_MovieFrameRate));
                // Counts the processed M, L and C nodes so the last one can be found after the
                // loop.
                int j = 0;
                for (int i = 0; i < intCounter; i++)
                {

                    switch (MotionPathNodes[i].NodeType)
                    {
                        // The M node emits no frame. DrawLine in "M" mode sets int_Start_X/Y and
                        // the before-animation corner, and adds a translate node at 0,0.
                        case "M":
                            // Just Place the Objet TO Where it should be ready for Animating
                            DrawLine(MotionPathNodes[i].Start_X, MotionPathNodes[i].End_X, MotionPathNodes[i].Start_Y,
                                MotionPathNodes[i].End_Y, 1, 0, 0, "M");
                            j++;
                            break;
                        case "L":
                            // A line gets samples only once the carried remainder plus its length
                            // reaches one step. Otherwise its whole length is added to the
                            // remainder.
                            if (MotionPathNodes[i].LDistance >= flt_NoPointsOnThePath || (flt_AmountRemaining + MotionPathNodes[i].LDistance) >= flt_NoPointsOnThePath)
                            {
                                // Curved Square Changes
                                noPointsOnthisLine = (flt_AmountRemaining + MotionPathNodes[i].LDistance) / flt_NoPointsOnThePath;
                                // This works out to step − remainder, so the first sample lies
                                // where the carried distance completes a step. Example: step 6,
                                // remainder 2 and length 20 give noPoints 22/6 ≈ 3.67. The samples
                                // fall at 4, 10 and 16, and the new remainder is 6 × 0.67 = 4, the
                                // length left after 16.
                                DistanceToFirstPoint = MotionPathNodes[i].LDistance - ((MotionPathNodes[i].LDistance + flt_AmountRemaining) - flt_NoPointsOnThePath);
                                // Multiplying by LineLeftToRight makes the offsets run toward the
                                // end point along the dominant axis.
                                DistanceBetWeenPoints = flt_NoPointsOnThePath * MotionPathNodes[i].LineLeftToRight;
                                DistanceToFirstPoint = DistanceToFirstPoint * MotionPathNodes[i].LineLeftToRight;
                                flt_AmountRemaining = flt_NoPointsOnThePath * (noPointsOnthisLine - (int)noPointsOnthisLine);
                                // Curved Square Changes
                                DrawLine(MotionPathNodes[i].Start_X, MotionPathNodes[i].End_X, MotionPathNodes[i].Start_Y, MotionPathNodes[i].End_Y,
                                    noPointsOnthisLine, DistanceToFirstPoint, DistanceBetWeenPoints, MotionPathNodes[i].LgDOn);
                            }
                            else
                            {
                                flt_AmountRemaining = flt_AmountRemaining + MotionPathNodes[i].LDistance;
                            }
                            j++;
                            break;
                        case "C":
                            // Uses the same threshold and remainder handling as a line.
                            if (MotionPathNodes[i].LDistance >= flt_NoPointsOnThePath || (flt_AmountRemaining + MotionPathNodes[i].LDistance) >= flt_NoPointsOnThePath)
                            {
                                noPointsOnthisLine = (flt_AmountRemaining + MotionPathNodes[i].LDistance) / flt_NoPointsOnThePath;
                                // Computes the same step − remainder offset as for a line. The
                                // next steps turn it into a Bezier parameter T.
                                DistanceToFirstPoint = MotionPathNodes[i].LDistance - ((MotionPathNodes[i].LDistance + flt_AmountRemaining) - flt_NoPointsOnThePath);

                                // Dividing and then inverting gives T0 = offset / LDistance. With
                                // step 6, remainder 2 and LDistance 20, T0 is 4/20 = 0.2.
                                DistanceToFirstPoint = MotionPathNodes[i].LDistance / DistanceToFirstPoint;
                                DistanceToFirstPoint = 1 / DistanceToFirstPoint;
                                // The T increment becomes step / (LDistance − T0). With the
                                // numbers above that is 6 / 19.8 ≈ 0.303.
                                DistanceBetWeenPoints = (MotionPathNodes[i].LDistance - DistanceToFirstPoint) / flt_NoPointsOnThePath;
                                DistanceBetWeenPoints = 1 / DistanceBetWeenPoints;
                                flt_AmountRemaining = flt_NoPointsOnThePath * (noPointsOnthisLine - (int)noPointsOnthisLine);
                                DrawBezier(MotionPathNodes[i].Start_X, MotionPathNodes[i].C.Co_ordinate1_X, MotionPathNodes[i].C.Co_ordinate2_X, MotionPathNodes[i].End_X,
                                    MotionPathNodes[i].Start_Y, MotionPathNodes[i].C.Co_ordinate1_Y, MotionPathNodes[i].C.Co_ordinate2_Y, MotionPathNodes[i].End_Y,
                                    noPointsOnthisLine, DistanceToFirstPoint, DistanceBetWeenPoints);
                            }
                            else
                            {
                                flt_AmountRemaining = flt_AmountRemaining + MotionPathNodes[i].LDistance;
                            }
                            j++;
                            break;
                        default:
                            break;
                    }
                }
                // Steps back to the index of the last node. The final frame places temp at that
                // node's end point and records the after-animation corner.
                j = j - 1;
                DrawLine(MotionPathNodes[j].Start_X, MotionPathNodes[j].End_X, MotionPathNodes[j].Start_Y, MotionPathNodes[j].End_Y, 1, 0, 0, "E");
                // Closes the frame sequence with a stop script and one more shown frame, then
                // places sprtEffect under the name effect before saving.
                XmlDocWriter.AddScriptNode("stop();", false);
                XmlDocWriter.AddShowFrameNode(1, false);
                XmlDocWriter.AddPlaceObjectNode("sprtEffect", "effect", "0", "Sprite", true);
                XmlDocWriter.SaveDocument(str_OutputFileName);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts the document with a 720 × 540 movie header at the stored frame rate. It then
        /// registers the template movie as external sprite sprtTemp, adds sprite node sprtEffect,
        /// and places sprtTemp under the name temp, the instance that every frame script moves.
        /// </summary>
        private void CreateXMLDocument()
        {
            FlashLib.FlashConverter.MovieAttributes MovieAttribs = new ZendaVik.FlashLib.FlashConverter.MovieAttributes();
            MovieAttribs.SetAttributes(0, 0, 720, 540, flt_MovieFrameRate, 7, true, 100);
            XmlDocWriter.CreateMovieHeaderNode(MovieAttribs);
            //Add the template to folder
            m_strpfpTargetFolder = Path.Combine(m_strpfpTargetFolder, "Templates", "MotionEffectSupporter.swf");
            // Receives the combined template path that has just replaced the base folder in
            // m_strpfpTargetFolder.
            XmlDocWriter.AddExtSpriteNode("sprtTemp", m_strpfpTargetFolder);
            XmlDocWriter.AddSpriteNode("sprtEffect");
            XmlDocWriter.AddPlaceObjectNode("sprtTemp", "temp", "0", "Sprite", false);
        }

        /// <summary>
        /// Samples a cubic Bezier from (X0,Y0) to (X3,Y3), with control points 1 and 2. T starts at
        /// DistanceToFirstPoint and rises by DistanceBetWeenPoints, and each sample becomes one
        /// frame placing temp relative to int_Start_X/Y.
        /// </summary>
        private void DrawBezier(float X0, float X1, float X2, float X3, float Y0, float Y1, float Y2, float Y3, float noPointsOnthisLine, float DistanceToFirstPoint, float DistanceBetWeenPoints)
        {
            //T = DistanceToFirstPoint, increased by DistanceBetWeenPoints for each point
            //Calculated Bezier Co ordinates are used while moving the movie clip TEMP
            int j;
            float X, Y, cx, cy, bx, by, ax, ay;
            float T = DistanceToFirstPoint;
            // The loop continues while either test holds, so it emits as many samples as the more
            // generous of the two limits allows.
            for (j = 0; ((T <= 1) || (j < (int)noPointsOnthisLine)); T = T + DistanceBetWeenPoints, j++)
            {

                // The polynomial form of a cubic Bezier: with c = 3(P1−P0), b = 3(P2−P1) − c and a
                // = P3−P0−c−b, the expression a·T³ + b·T² + c·T + P0 gives P0 at T = 0 and P3 at T
                // = 1. None of these coefficients depends on T.
                cx = 3.0f * (X1 - X0);
                bx = (3.0f * (X2 - X1)) - cx;
                ax = X3 - X0 - cx - bx;

                cy = 3.0f * (Y1 - Y0);
                by = (3.0f * (Y2 - Y1)) - cy;
                ay = Y3 - Y0 - cy - by;

                X = ((ax) * (T * T * T)) + ((bx) * (T * T)) + (cx * T) + X0;
                Y = ((ay) * (T * T * T)) + ((by) * (T * T)) + (cy * T) + Y0;
                // Truncated toward zero before the offset is applied, so positions are whole
                // pixels.
                X = (int)X;
                Y = (int)Y;

                X = (X - int_Start_X);
                Y = (Y - int_Start_Y);
                // Each sample is one frame: a ShowFrame node followed by the script that places
                // temp.
                XmlDocWriter.AddShowFrameNode(1, false);
                string strScript2Run;
                strScript2Run = "temp._x=" + X.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";temp._y=" + Y.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    + ";";
                XmlDocWriter.AddScriptNode(strScript2Run, false);
            } // End o For
        }

        /// <summary>
        /// Chooses its behaviour by LgDOn. "X" and "Y" step along that axis from the first offset
        /// by DistanceBetWeenPoints and derive the other coordinate from the slope. "M" records the
        /// start point, and "E" emits the final frame at the end point.
        /// </summary>
        private void DrawLine(float X1, float X2, float Y1, float Y2, float noPointsOnthisLine, float DistanceToFirstPoint, float DistanceBetWeenPoints, string LgDOn)
        {
            // The slope stays 0 for a vertical segment, and the Y branch then keeps X at X1.
            float flt_Yx = 0;
            float flt_X, flt_Y;
            flt_X = X1;
            flt_Y = Y1;
            // First Calculate the Slope ;then use the following
            //***********************
            //    Calculated Line Co ordinates are used while moving the movie clip TEMP

            //    So expression will be:
            //    y=span(m*(x-X1)+Y1)

            //        where : m is the slope
            //    :x1 and Y1 are the locations from where line has start
            //***********************
            if (0 != Math.Abs(X2 - X1))
                flt_Yx = (Y2 - Y1) / (X2 - X1);
            int x, y;
            switch (LgDOn)
            {
                case "X" :
                    flt_X += DistanceToFirstPoint;
                    // The (int) cast drops the fractional sample; its distance is already carried
                    // in the caller's remainder.
                    for (int i = 0; i < (int)noPointsOnthisLine; i++)
                    {
                        // Example: from (100,50) to (160,80) the slope is 0.5, so X 112 gives Y
                        // 56.
                        flt_Y = (flt_Yx * (flt_X - X1)) + Y1;
                        x = ((int)flt_X);
                        y = ((int)flt_Y);
                        x -= int_Start_X;
                        y -= int_Start_Y;
                        XmlDocWriter.AddShowFrameNode(1, false);
                        string strScript2Run;
                        strScript2Run = "temp._x=" + x.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";temp._y=" + y.ToString(System.Globalization.CultureInfo.InvariantCulture)
                            + ";";
                        XmlDocWriter.AddScriptNode(strScript2Run, false);
                        flt_X += DistanceBetWeenPoints;
                    }
                    break;
                case "Y":
                    flt_Y += DistanceToFirstPoint;
                    for (int i = 0; i < (int)noPointsOnthisLine; i++)
                    {
                        // Inverts the slope to get X. With slope 0 (a vertical segment) X stays at
                        // X1.
                        if (0 != flt_Yx) flt_X = ((flt_Y - Y1) / flt_Yx) + X1;
                        else flt_X = X1;
                        x = ((int)flt_X);
                        y = ((int)flt_Y);
                        x -= int_Start_X;
                        y -= int_Start_Y;
                        XmlDocWriter.AddShowFrameNode(1, false);
                        string strScript2Run;
                        strScript2Run = "temp._x=" + x.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";temp._y=" + y.ToString(System.Globalization.CultureInfo.InvariantCulture)
                            + ";";
                        XmlDocWriter.AddScriptNode(strScript2Run, false);
                        flt_Y += DistanceBetWeenPoints;
                    }

                    break;
                // Stores the start point as integers so every later script position is relative to
                // it, which means the translate node receives 0,0. The corner is the centre minus
                // half the size; for example, centre 197 with width 50 gives left 172.
                case "M":
                    x = (int)X1;
                    y = (int)Y1;
                    int_Start_X = x;
                    int_Start_Y = y;
                    int_ShpTopBeforeAnimation = y - (int)(flt_ShpHeight / 2);
                    int_ShpLeftBeforeAnimation = x - (int)(flt_ShpWidth / 2);
                    x -= int_Start_X;
                    y -= int_Start_Y;
                    XmlDocWriter.AddTranslateNode(x, y, false);
                    break;
                // Uses the segment's end point (X2,Y2) and is called once, after the node loop.
                // The after-animation corner is that point minus half the shape size.
                case "E":
                    x = (int)X2;
                    y = (int)Y2;
                    int_ShpTopAfterAnimation = y - (int)(flt_ShpHeight / 2);
                    int_ShpLeftAfterAnimation = x - (int)(flt_ShpWidth / 2);
                    x -= int_Start_X;
                    y -= int_Start_Y;
                    XmlDocWriter.AddShowFrameNode(1, false);
                    string strScript;
                    strScript = "temp._x=" + x.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";temp._y=" + y.ToString(System.Globalization.CultureInfo.InvariantCulture)
                        + ";";
                    XmlDocWriter.AddScriptNode(strScript, false);
                    break;
            } // end Switch

        }


        /// <summary>
        /// These four getters return values set by the last successful CreateMotionPathTemplateXML
        /// run, or 0 if no run has set them.
        /// </summary>
        public int GetShapeTopBeforeAnimation()
        {
            return int_ShpTopBeforeAnimation;
        }
        public int GetShapeLeftBeforeAnimation()
        {
            return int_ShpLeftBeforeAnimation;
        }
        public int GetShapeTopAfterAnimation()
        {
            return int_ShpTopAfterAnimation;
        }
        public int GetShapeLeftAfterAnimation()
        {
            return int_ShpLeftAfterAnimation;
        }

    }
}
