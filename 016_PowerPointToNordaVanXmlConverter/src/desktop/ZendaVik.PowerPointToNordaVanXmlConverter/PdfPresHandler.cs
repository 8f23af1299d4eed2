/*
 * Holds per-presentation state for a PDF: its path, an optional reader and a rerender flag.
 */
namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    using ZendaVik.TelneRex;


    public class PdfPresHandler
    {
        internal string pathToPdf;

        internal MuxmlReader muxmlReader;

        /// <summary>
        /// Defaults to true, so rerendering without animations is on unless changed.
        /// </summary>
        internal bool rerenderWithoutPowerpointAnimations = true;

        public PdfPresHandler()
        {
        }

        /// <summary>
        /// Reports a temp folder only by checking that muxmlReader has been set.
        /// </summary>
        internal bool hasTempFolder()
        {
            return this.muxmlReader != null;
        }
    }
}
