/*
 * For one line of one paragraph, takes the largest descent, line spacing, ascent and font size
 * over the line's runs of identical formatting, using FontMetrics2 for the pixel values. A static
 * volatile flag is shared by all instances. RequestCancel stops loops already running and makes
 * later constructions stop at once until ResetCancel is called.
 */
using System;

using ATL_PPTAutomation;

namespace AnimationConversion
{
    class LineGroupMetrics
    {
        private static volatile bool cancelRequested;

        public LineGroupMetrics(IShapeMgmt3 shapeManagement, int paragraphIndex, int lineIndex)
        {
            GroupAscentPixel = GroupDecentPixel = GroupMaxFontSize = 0;

            // Groups are numbered from 1. The per-group getters receive only the group number, so
            // they are called after this count for the same paragraph and line.
            int groupCount = shapeManagement.get_CountOfGroupsHavingSameFormatsInTheLine(paragraphIndex, lineIndex);
            // With zero groups, or after cancellation, every maximum stays 0. A cancel during the
            // loop leaves maxima over only the groups already read.
            for (int group = 1; group <= groupCount && !cancelRequested; group++)
			{
                String fontName = shapeManagement.get_GroupFontNameHavingSameFormatInTheLine(group);
                // The casts truncate, so a size of 10.5 counts as 10 and a descent of 2.9 counts
                // as 2.
                int fontSize = (int)shapeManagement.get_GroupFontSizeHavingSameFormatInTheLine(group);
                
                int descent = (int)FontMetrics2.GetDescentPixels(fontName, fontSize);
                if (descent > GroupDecentPixel)
                    GroupDecentPixel = descent;

                int lineSpacing = (int)FontMetrics2.GetLineSpacingPixels(fontName, fontSize);
                if (lineSpacing > GroupLineSpacingPixel)
                    GroupLineSpacingPixel = lineSpacing;

                int ascent = (int)FontMetrics2.GetAscentPixels(fontName, fontSize);
                if (ascent > GroupAscentPixel)
                    GroupAscentPixel = ascent;

                if (fontSize > GroupMaxFontSize)
                    GroupMaxFontSize = fontSize;
            }
        }

        public static void RequestCancel()
        {
            cancelRequested = true;
        }

        public static void ResetCancel()
        {
            cancelRequested = false;
        }

        private int groupDecentPixel;
        public int GroupDecentPixel
        {
            get { return groupDecentPixel; }
            private set { groupDecentPixel = value; }
        }

        private int groupAscentPixel;
        public int GroupAscentPixel
        {
            get { return groupAscentPixel; }
            private set { groupAscentPixel = value; }
        }

        private int groupLineSpacingPixel;
        public int GroupLineSpacingPixel
        {
            get { return groupLineSpacingPixel; }
            private set { groupLineSpacingPixel = value; }
        }

        private int groupMaxFontSize;
        public int GroupMaxFontSize
        {
            get { return groupMaxFontSize; }
            private set { groupMaxFontSize = value; }
        }
    }
}
