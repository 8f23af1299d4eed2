/*
 * Plain data holders with no logic of their own: a SlideData owns a list of ShapeTextData groups,
 * and each group owns lists of FontColorState and SymbolMap entries. The property-backed members
 * store and return whatever is assigned, with no checks or conversions.
 */
using System;
using System.Collections.Generic;

namespace AnimationConversion
{
    class FontColorState
    {
        int tempFontColor;
        int fontColor;

        public int Level;
        public string Language;
        public string Tag;

        public FontColorState()
        {
        }

        public int TempFontColor
        {
            get
            {
                return tempFontColor;
            }
            set
            {
                tempFontColor = value;
            }
        }

        public int FontColor
        {
            set
            {
                fontColor = value;
            }

            get
            {
                return fontColor;
            }
        }
    }

    class SymbolMap
    {
        int tempFontColor;
        /// <summary>
        /// Not initialized, so SymbolChars is null until it is assigned; each pair maps a char to a
        /// string.
        /// </summary>
        List<KeyValuePair<char, string>> symbolChars;

        public int Weight;
        public int Position;
        public string Language;
        public string Tag;

        public SymbolMap()
        {
        }

        public int TempFontColor
        {
            get
            {
                return tempFontColor;
            }
            set
            {
                tempFontColor = value;
            }
        }

        public List<KeyValuePair<char, string>> SymbolChars
        {
            set
            {
                symbolChars = value;
            }

            get
            {
                return symbolChars;
            }
        }
    }

    class ShapeTextData
    {
        public int GroupIndex;
        /// <summary>
        /// Both lists start empty rather than null, so callers can Add without creating them first.
        /// </summary>
        public List<FontColorState> FontColorStates = new List<FontColorState>();
        public List<SymbolMap> SymbolMaps = new List<SymbolMap>();

        public ShapeTextData()
        {
        }
    }

    class SlideData
    {
        int slideIndex;

        public int Order;
        public int Version;
        /// <summary>
        /// Starts empty, and nothing here orders the groups or ties their position to GroupIndex.
        /// </summary>
        public List<ShapeTextData> ShapeGroups = new List<ShapeTextData>();

        public SlideData()
        {
        }

        public int SlideIndex
        {
            set
            {
                slideIndex = value;
            }
            get
            {
                return slideIndex;
            }
        }

    }
}
