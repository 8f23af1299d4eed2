/*
 * Declares the value types that hold node data: four private sound-source strings for a button, a
 * set of public fields for a positioned, coloured text item with font details, and a text
 * alignment enum. As structs, they are copied whenever they are assigned.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;

namespace ZendaVik.FlashLib.FlashConverter
{
    #region Struct Title:

    public struct ButtonSoundNodeInfo
    {
        private string pressSoundSrc;

        private string releaseSoundSrc;

        private string rollOutSrc;

        private string rollOverSrc;

    }

    public struct Text2NodeInfo
    {
        public string id;
        public string contentText;
        public Color textColor;
        public byte alpha;
        public int left;
        public int top;
        public enumTextAlignment textAlignment;
        public string fontID;
        public FontInfo fontInfo;
    }
    #endregion

    #region Enum Title:

    public enum enumTextAlignment
    {
        /// <summary>
        /// Explicit values fix each alignment to its number, 0 to 3, so adding a new member does
        /// not renumber the others.
        /// </summary>
        staCenter = 0,
        staJustify = 1,
        staLeft = 2,
        staRight = 3
    }
    #endregion
}
