/*
 * Declares the callback signatures for conversion progress: a run starts with the slide count,
 * fonts and substitution name pairs and ends with a status. Each slide reports its start with an
 * item count, per-shape progress with index and total, and its end with the written file name.
 * Media steps report start by name and a bare end.
 */
using ZendaVik.Log;
using System;
using System.Collections.Generic;
using ZendaVik.TelneRex;
using ZendaVik.Utils;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public partial class XmlConverter
    {
        #region Delegate functions

        public delegate void OnConversionStartEventDelegate(int totalNoOfSlides, Fonts fonts, List<KeyValuePair<string, string>> fontSubstitutions);
        public delegate void OnConversionEndEventDelegate(PptToPowerXmlConversionStatus status);
        public delegate void OnSlideConversionStartEventDelegate(int slideIndex, int totalNoOfItems);
        public delegate void OnSlideConversionProgressEventDelegate(int slideIndex, Shape shape, int shapeIndex, int shapesCount);
        public delegate void OnSlideConversionEndEventDelegate(int slideIndex, string slideXMlFullName);
        public delegate void OnMediaConversionStartEventStatusDelegate(string mediaName);
        public delegate void OnMediaConversionEndEventStatusDelegate();

        #endregion
    }
}
