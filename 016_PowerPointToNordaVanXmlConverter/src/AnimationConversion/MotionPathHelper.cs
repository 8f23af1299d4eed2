/*
 * Turns an effect's motion path string into one text record per path segment, each with a duration
 * taken from the effect's speed. NormalizePathData may swap in a fixed replacement path chosen by
 * effect name, and TokenizePath rewrites the path as separated command and number tokens. Each
 * Build method then walks those tokens into a list of PathSegment objects, chaining each segment's
 * start to the previous segment's end and measuring its length. It appends a closing End segment
 * and shares the speed across segments in proportion to their lengths. The two Build methods
 * differ in offset, speed halving and number formatting.
 */
namespace AnimationConversion
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using ZendaVik.TelneRex;

    internal class MotionPathHelper
    {
        /// <summary>
        /// Pairs of effect names and replacement path strings, read from StringTable once when the
        /// type is first used. NormalizePathData compares the lower-cased effect name against the
        /// names and may substitute the matching replacement for the whole path.
        /// </summary>
        internal class PathConstants
        {
            internal static int DefaultLimit = 0x18;
            internal static string CurveCloseReplacement = StringTable.ReadEncodedString(0x18d8d);
            internal static string CurveReplacement = StringTable.ReadEncodedString(0x19518);
            internal static string LineName = StringTable.ReadEncodedString(0x19e71);
            internal static string CurveCloseName = StringTable.ReadEncodedString(0x19501);
            internal static string ArcName = StringTable.ReadEncodedString(0x19e88);
            internal static string LineReplacement = StringTable.ReadEncodedString(0x19c47);
            internal static string CurveName = StringTable.ReadEncodedString(0x19c2e);
        }
        /// <summary>
        /// Approximates the length of a cubic Bézier curve by summing straight-line distances
        /// between points sampled at steps of 0.1 in t, starting at t = 0. Both Build methods use
        /// the result as a curve segment's share of the total path length.
        /// </summary>
        private static float GetCurveLength(float startX, float startY, float control1X, float control1Y, float control2X, float control2Y, float endX, float endY)
        {
            float length = 0f;
            float previousX = startX;
            float previousY = startY;
            float t = 0f;
            while (t <= 1f)
            {
                // These are the power-basis coefficients of the cubic, so x(t) = ax·t³ + bx·t² +
                // cx·t + startX. For example, with start 0, controls 3 and 6 and end 9: cx = 9, bx
                // = 18 − 9 = 0, ax = 9 − 9 − 0 = 0, which gives x = 9t, a straight line. They are
                // recomputed on every pass even though they depend only on the inputs.
                float cx = 3f * (control1X - startX);
                float bx = (3f * (control2X - control1X)) - cx;
                float ax = ((endX - startX) - cx) - bx;
                float cy = 3f * (control1Y - startY);
                float by = (3f * (control2Y - control1Y)) - cy;
                float ay = ((endY - startY) - cy) - by;
                float x = (((ax * t) * t) * t) + ((bx * t) * t) + (cx * t) + startX;
                float y = (((ay * t) * t) * t) + ((by * t) * t) + (cy * t) + startY;
                float dx = Math.Abs((float)(previousX - x));
                float dy = Math.Abs((float)(previousY - y));
                // On the first pass t is 0, so the sampled point equals the start and this adds
                // zero.
                length += (float)Math.Sqrt((double)((dx * dx) + (dy * dy)));
                previousX = x;
                previousY = y;
                t += 0.1f;
            }
            return length;
        }

        /// <summary>
        /// Builds the segment records with every coordinate scaled and then offset by the shape
        /// position derived below. The Duration values always divide effect.Speed among the
        /// segments by length. The path must begin with a move command, because every other command
        /// reads the previous segment.
        /// </summary>
        public static string BuildMotionPathXml(Effect effect, float scaleX, float scaleY)
        {
            string result = null;
            // Subtracts the absolute gap between the shape and its image, so the offset is the
            // same whichever side the image lies on. For example, Shape.Left 100 with Image.Left
            // 80 or 120 both give left = 80.
            float left = effect.Shape.Left - Math.Abs((float)(effect.Shape.Left - effect.Shape.Image.Left));
            float top = effect.Shape.Top - Math.Abs((float)(effect.Shape.Top - effect.Shape.Image.Top));
            List<PathSegment> list = new List<PathSegment>();
            string pathData = NormalizePathData(effect.Name, effect.MotionPathData);
            char[] separator = new char[] { ' ' };
            string[] tokens = pathData.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            int count = 0;
            float totalDistance = 0f;
            // Operands are read with ++i inside the body, so one pass can consume several tokens.
            // A missing operand throws IndexOutOfRangeException, and a non-numeric one makes
            // float.Parse throw FormatException.
            for (int i = 0; i < tokens.Length; i++)
            {
                string token = tokens[i];
                // Parsing stops at the first token that is not one of the four command tokens, and
                // every token after it is ignored.
                if (((token != StringTable.ReadEncodedString(0x10ba)) && (token != StringTable.ReadEncodedString(0x10bd))) && ((token != StringTable.ReadEncodedString(0x10c0)) && (token != StringTable.ReadEncodedString(0x627))))
                {
                    break;
                }
                PathSegment item = new PathSegment();
                if (token == StringTable.ReadEncodedString(0x10ba))
                {
                    // A move sets both start and end to the same point, so the next segment chains
                    // from it and the move itself covers no distance.
                    item.EndX = item.StartX = (((left + (scaleX * float.Parse(tokens[++i], CultureInfo.InvariantCulture)))));
                    item.EndY = item.StartY = (((top + (scaleY * float.Parse(tokens[++i], CultureInfo.InvariantCulture)))));
                }
                if ((token == StringTable.ReadEncodedString(0x10bd)) || (token == StringTable.ReadEncodedString(0x10c0)))
                {
                    // Line and curve segments start where the previous segment ended. If there is
                    // no previous segment, list[count - 1] throws ArgumentOutOfRangeException.
                    item.StartX = list[count - 1].EndX;
                    item.StartY = list[count - 1].EndY;
                }
                if (token == StringTable.ReadEncodedString(0x10c0))
                {
                    // The two control points are read before the end point, matching the order of
                    // the curve command's operands.
                    item.Curve.Control1X = left + (scaleX * float.Parse(tokens[++i], CultureInfo.InvariantCulture));
                    item.Curve.Control1Y = top + (scaleY * float.Parse(tokens[++i], CultureInfo.InvariantCulture));
                    item.Curve.Control2X = left + (scaleX * float.Parse(tokens[++i], CultureInfo.InvariantCulture));
                    item.Curve.Control2Y = top + (scaleY * float.Parse(tokens[++i], CultureInfo.InvariantCulture));
                }
                if ((token == StringTable.ReadEncodedString(0x10bd)) || (token == StringTable.ReadEncodedString(0x10c0)))
                {
                    item.EndX = left + (scaleX * float.Parse(tokens[++i], CultureInfo.InvariantCulture));
                    item.EndY = top + (scaleY * float.Parse(tokens[++i], CultureInfo.InvariantCulture));
                }
                if (token == StringTable.ReadEncodedString(0x627))
                {
                    // The close command produces a segment from the previous segment's end back to
                    // that same segment's start. This is not necessarily the first point of the
                    // path.
                    item.StartX = list[count - 1].EndX;
                    item.StartY = list[count - 1].EndY;
                    item.EndX = list[count - 1].StartX;
                    item.EndY = list[count - 1].StartY;
                }
                if (token == StringTable.ReadEncodedString(0x10ba))
                {
                    item.Type = PathSegment.SegmentKind.MoveTo;
                }
                else if ((token != StringTable.ReadEncodedString(0x10bd)) && (token != StringTable.ReadEncodedString(0x627)))
                {
                    if (token == StringTable.ReadEncodedString(0x10c0))
                    {
                        item.Type = PathSegment.SegmentKind.CurveTo;
                        float previousTotal = totalDistance;
                        item.Distance = (float)GetCurveLength(item.StartX, item.StartY, item.Curve.Control1X, item.Curve.Control1Y, item.Curve.Control2X, item.Curve.Control2Y, item.EndX, item.EndY);
                        totalDistance = previousTotal + item.Distance;
                    }
                }
                else
                {
                    // Worked example: a segment from (0,0) to (3,4) gives dx 3 and dy 4, so its
                    // Distance is 5, which is added to totalDistance.
                    item.Type = PathSegment.SegmentKind.LineTo;
                    float dx = Math.Abs((float)(item.StartX - item.EndX));
                    float dy = Math.Abs((float)(item.StartY - item.EndY));
                    float previousTotal = totalDistance;
                    item.Distance = (float)Math.Sqrt((double)((dx * dx) + (dy * dy)));
                    totalDistance = previousTotal + item.Distance;
                }
                count++;
                list.Add(item);
            }
            // The End record marks the final point reached. Like MoveTo, it never has Distance
            // assigned here, so it adds nothing to totalDistance.
            PathSegment endItem = new PathSegment
            {
                StartX = list[count - 1].EndX,
                StartY = list[count - 1].EndY,
                Type = PathSegment.SegmentKind.End
            };
            list.Add(endItem);
            foreach (PathSegment segment in list)
            {
                // Each segment's share of the speed is proportional to its length. For example,
                // Speed 2 with segments of 30 and 10 (total 40) gives durations 1.5 and 0.5. A
                // path of moves only leaves totalDistance at 0.
                segment.Duration = (effect.Speed / totalDistance) * segment.Distance;
                switch (segment.Type)
                {
                    case PathSegment.SegmentKind.MoveTo:
                        // A move record carries only its start point and no duration.
                        result = result + StringTable.ReadEncodedString(0x10c3) + segment.StartX.ToString() + StringTable.ReadEncodedString(0x10b7) + segment.StartY;
                        break;

                    case PathSegment.SegmentKind.LineTo:
                        // A line record holds its start, end and duration, in that order, with a
                        // fixed separator string between values.
                        result = string.Concat(new object[] { 
                            result, StringTable.ReadEncodedString(0x10ca), segment.StartX, StringTable.ReadEncodedString(0x10b7), segment.StartY, StringTable.ReadEncodedString(0x10b7), segment.EndX, StringTable.ReadEncodedString(0x10b7), segment.EndY, StringTable.ReadEncodedString(0x10b7), segment.Duration
                         });
                        break;

                    case PathSegment.SegmentKind.CurveTo:
                        // A curve record holds its start, both control points, its end and its
                        // duration, in that order.
                        result = string.Concat(new object[] { 
                            result, StringTable.ReadEncodedString(0x10d1), segment.StartX, StringTable.ReadEncodedString(0x10b7), segment.StartY, StringTable.ReadEncodedString(0x10b7), segment.Curve.Control1X, StringTable.ReadEncodedString(0x10b7), segment.Curve.Control1Y, StringTable.ReadEncodedString(0x10b7), segment.Curve.Control2X, StringTable.ReadEncodedString(0x10b7), segment.Curve.Control2Y, StringTable.ReadEncodedString(0x10b7), segment.EndX, StringTable.ReadEncodedString(0x10b7), segment.EndY, 
                            StringTable.ReadEncodedString(0x10b7), segment.Duration
                         });
                        break;

                    case PathSegment.SegmentKind.End:
                        result = result + StringTable.ReadEncodedString(0x10d8) + segment.StartX + StringTable.ReadEncodedString(0x10b7) + segment.StartY;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the same records as BuildMotionPathXml, with three differences. It applies no
        /// shape offset, it halves the speed when effect.AutoReverse is set, and it formats every
        /// number with the invariant culture.
        /// </summary>
        public static string BuildMotionPathXmlAutoReverse(Effect effect, float scaleX, float scaleY)
        {
            string result = null;
            List<PathSegment> list = new List<PathSegment>();
            string pathData = NormalizePathData(effect.Name, effect.MotionPathData);
            char[] separator = new char[] { ' ' };
            string[] tokens = pathData.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            int count = 0;
            float totalDistance = 0f;
            for (int i = 0; i < tokens.Length; i++)
            {
                string token = tokens[i];
                if (((token != StringTable.ReadEncodedString(0x10ba)) && (token != StringTable.ReadEncodedString(0x10bd))) && ((token != StringTable.ReadEncodedString(0x10c0)) && (token != StringTable.ReadEncodedString(0x627))))
                {
                    break;
                }
                PathSegment item = new PathSegment();
                if (token == StringTable.ReadEncodedString(0x10ba))
                {
                    // Coordinates are only scaled here, with no left or top offset added.
                    item.EndX = item.StartX = scaleX * float.Parse(tokens[++i], CultureInfo.InvariantCulture);
                    item.EndY = item.StartY = scaleY * float.Parse(tokens[++i], CultureInfo.InvariantCulture);
                }
                if ((token == StringTable.ReadEncodedString(0x10bd)) || (token == StringTable.ReadEncodedString(0x10c0)))
                {
                    item.StartX = list[count - 1].EndX;
                    item.StartY = list[count - 1].EndY;
                }
                if (token == StringTable.ReadEncodedString(0x10c0))
                {
                    item.Curve.Control1X = scaleX * float.Parse(tokens[++i], CultureInfo.InvariantCulture);
                    item.Curve.Control1Y = scaleY * float.Parse(tokens[++i], CultureInfo.InvariantCulture);
                    item.Curve.Control2X = scaleX * float.Parse(tokens[++i], CultureInfo.InvariantCulture);
                    item.Curve.Control2Y = scaleY * float.Parse(tokens[++i], CultureInfo.InvariantCulture);
                }
                if ((token == StringTable.ReadEncodedString(0x10bd)) || (token == StringTable.ReadEncodedString(0x10c0)))
                {
                    item.EndX = scaleX * float.Parse(tokens[++i], CultureInfo.InvariantCulture);
                    item.EndY = scaleY * float.Parse(tokens[++i], CultureInfo.InvariantCulture);
                }
                if (token == StringTable.ReadEncodedString(0x627))
                {
                    item.StartX = list[count - 1].EndX;
                    item.StartY = list[count - 1].EndY;
                    item.EndX = list[count - 1].StartX;
                    item.EndY = list[count - 1].StartY;
                }
                if (token == StringTable.ReadEncodedString(0x10ba))
                {
                    item.Type = PathSegment.SegmentKind.MoveTo;
                }
                else if ((token != StringTable.ReadEncodedString(0x10bd)) && (token != StringTable.ReadEncodedString(0x627)))
                {
                    if (token == StringTable.ReadEncodedString(0x10c0))
                    {
                        item.Type = PathSegment.SegmentKind.CurveTo;
                        float previousTotal = totalDistance;
                        item.Distance = (float)GetCurveLength(item.StartX, item.StartY, item.Curve.Control1X, item.Curve.Control1Y, item.Curve.Control2X, item.Curve.Control2Y, item.EndX, item.EndY);
                        totalDistance = previousTotal + item.Distance;
                    }
                }
                else
                {
                    item.Type = PathSegment.SegmentKind.LineTo;
                    float dx = Math.Abs((float)(item.StartX - item.EndX));
                    float dy = Math.Abs((float)(item.StartY - item.EndY));
                    float previousTotal = totalDistance;
                    item.Distance = (float)Math.Sqrt((double)((dx * dx) + (dy * dy)));
                    totalDistance = previousTotal + item.Distance;
                }
                count++;
                list.Add(item);
            }
            PathSegment endItem = new PathSegment
            {
                StartX = list[count - 1].EndX,
                StartY = list[count - 1].EndY,
                Type = PathSegment.SegmentKind.End
            };
            list.Add(endItem);
            foreach (PathSegment segment in list)
            {
                // With AutoReverse set, the path's durations add up to half of Speed. For example,
                // Speed 4 and segments 30 and 10 give 1.5 and 0.5.
                float speed = effect.AutoReverse ? (effect.Speed / 2f) : effect.Speed;
                segment.Duration = (speed / totalDistance) * segment.Distance;
                switch (segment.Type)
                {
                    case PathSegment.SegmentKind.MoveTo:
                        // Invariant formatting keeps the decimal separator the same whatever the
                        // current thread culture is.
                        result = result + StringTable.ReadEncodedString(0x10c3) + segment.StartX.ToString(CultureInfo.InvariantCulture) + StringTable.ReadEncodedString(0x10b7) + segment.StartY.ToString(CultureInfo.InvariantCulture);
                        break;

                    case PathSegment.SegmentKind.LineTo:
                        result = string.Concat(new object[] { 
                            result, StringTable.ReadEncodedString(0x10ca), segment.StartX.ToString(CultureInfo.InvariantCulture), StringTable.ReadEncodedString(0x10b7), segment.StartY.ToString(CultureInfo.InvariantCulture), StringTable.ReadEncodedString(0x10b7), segment.EndX.ToString(CultureInfo.InvariantCulture), StringTable.ReadEncodedString(0x10b7), segment.EndY.ToString(CultureInfo.InvariantCulture), StringTable.ReadEncodedString(0x10b7), segment.Duration.ToString(CultureInfo.InvariantCulture)
                         });
                        break;

                    case PathSegment.SegmentKind.CurveTo:
                        result = string.Concat(new object[] { 
                            result, StringTable.ReadEncodedString(0x10d1), segment.StartX.ToString(CultureInfo.InvariantCulture), StringTable.ReadEncodedString(0x10b7), segment.StartY.ToString(CultureInfo.InvariantCulture), StringTable.ReadEncodedString(0x10b7), segment.Curve.Control1X.ToString(CultureInfo.InvariantCulture), StringTable.ReadEncodedString(0x10b7), segment.Curve.Control1Y.ToString(CultureInfo.InvariantCulture), StringTable.ReadEncodedString(0x10b7), segment.Curve.Control2X.ToString(CultureInfo.InvariantCulture), 
                            StringTable.ReadEncodedString(0x10b7), segment.Curve.Control2Y.ToString(CultureInfo.InvariantCulture), StringTable.ReadEncodedString(0x10b7), segment.EndX.ToString(CultureInfo.InvariantCulture), StringTable.ReadEncodedString(0x10b7), segment.EndY.ToString(CultureInfo.InvariantCulture), StringTable.ReadEncodedString(0x10b7), segment.Duration.ToString(CultureInfo.InvariantCulture)
                         });
                        break;

                    case PathSegment.SegmentKind.End:
                        result = result + StringTable.ReadEncodedString(0x10d8) + segment.StartX.ToString(CultureInfo.InvariantCulture) + StringTable.ReadEncodedString(0x10b7) + segment.StartY.ToString(CultureInfo.InvariantCulture);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Picks the path text to tokenize: a fixed replacement for some effect names, the original
        /// with 'Z' changed to '#' for the arc name, and otherwise the original unchanged. The
        /// branches are tested in order, so only the first match applies.
        /// </summary>
        private static string NormalizePathData(string effectName, string pathData)
        {
            // The name is lower-cased before comparison, but the 'c' or 'l' search is
            // case-sensitive on the original path data.
            if (((PathConstants.CurveCloseName == effectName.ToLower()) && (-1 != pathData.IndexOf('c'))))
            {
                pathData = PathConstants.CurveCloseReplacement;
            }
            else if ((PathConstants.CurveName == effectName.ToLower()) && (-1 != pathData.IndexOf('c')))
            {
                pathData = PathConstants.CurveReplacement;
            }
            else if ((PathConstants.LineName == effectName.ToLower()) && (-1 != pathData.IndexOf('l')))
            {
                pathData = PathConstants.LineReplacement;
            }
            else if (PathConstants.ArcName == effectName.ToLower())
            {
                // The '#' survives TokenizePath as its own command token, in place of a 'Z' close
                // command.
                pathData = pathData.Replace('Z', '#');
            }
            return TokenizePath(pathData);
        }

        /// <summary>
        /// Rewrites the path so that each command letter and each number becomes its own token,
        /// with a fixed separator string placed before every token. Characters that form no
        /// parseable number are dropped.
        /// </summary>
        private static string TokenizePath(string pathData)
        {
            string result = string.Empty;

            // Upper-casing lets lower-case commands match the case labels below.
            pathData = pathData.ToUpper();

            int length = pathData.Length;
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < length; ++i)
            {
                char c = pathData[i];
                switch (c)
                {
                    case 'C':
                    case 'E':
                    case 'L':
                    case 'M':
                    case 'Z':
                    case '#':
                        // Only these six letters are kept as commands. Any other letter goes
                        // through the number branch and is dropped unless it parses.
                        builder.Append(StringTable.ReadEncodedString(0x3c) + c);
                        break;

                    default:
                        if (!char.IsWhiteSpace(c))
                        {
                            string number = c.ToString();
                            // Extends the token greedily, one character at a time, for as long as
                            // the text stays an accepted number prefix.
                            if (IsNumberPrefix(number))
                            {
                                while (++i < length)
                                {
                                    if (!IsNumberPrefix(number + pathData[i]))
                                    {
                                        // Steps back one character so that the loop's ++i revisits
                                        // the character that ended the number.
                                        i--;
                                        break;
                                    }
                                    number = number + pathData[i];
                                }
                            }
                            // The finished text must parse as a float under the invariant culture
                            // to be emitted. Otherwise it is silently skipped.
                            if (float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed))
                            {
                                builder.Append(StringTable.ReadEncodedString(0x3c)).Append(number.Trim());
                            }
                        }

                        break;
                }
            }
            // Trimming removes whitespace at both ends of the joined tokens.
            result = builder.ToString().Trim();
            return result;
        }

        /// <summary>
        /// Decides whether text may still grow into a number. Two fixed strings are accepted
        /// outright. Text ending in either of two fixed suffixes is padded with a fixed string
        /// before the parse test, so it can pass even though it would not parse on its own.
        /// </summary>
        private static bool IsNumberPrefix(string text)
        {
            if ((text == StringTable.ReadEncodedString(0xfd0)) || (text == StringTable.ReadEncodedString(0x10ac)))
            {
                return true;
            }
            if (text.EndsWith(StringTable.ReadEncodedString(0x10af)) || text.EndsWith(StringTable.ReadEncodedString(0x10b2)))
            {
                text += StringTable.ReadEncodedString(0xa7b);
            }
            // Text ending in the string the Build methods place between values is always rejected,
            // so that string ends a number.
            if (text.EndsWith(StringTable.ReadEncodedString(0x10b7)))
            {
                return false;
            }
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed);
        }
    }
}
