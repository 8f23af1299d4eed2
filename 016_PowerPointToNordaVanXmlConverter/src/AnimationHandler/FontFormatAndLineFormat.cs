/*
 * Measures one line of a paragraph by going through each run of same-formatted text in it and
 * keeping the largest descent, ascent, line spacing and font size, in pixels, that any run
 * produces. A static volatile flag lets another thread stop the scan. InitConversion must clear
 * that flag before a new conversion. While the flag is set, every new LineFormat ends its loop
 * before the first run and keeps all four values at zero.
 */
using System.Drawing.Imaging;
using System.Security.Cryptography;
using ATL_PPTAutomation;
using ZendaVik.Log;
using ZendaVik.TelneRex;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
	public enum SolvanexEffectAppliedTo
	{
        Shape=0,
        Text = 1
	}
	public enum SolvanexPlaceText
	{
		Default = 0,
		ByLetter = 1,
		ByWord = 2	
	}
	class LineFormat
	{
		/// <summary>
		/// Static, so one CancelConversion call stops the loops of all LineFormat instances. It is
		/// volatile so that a write from another thread is seen by the running loop.
		/// </summary>
		private static volatile bool _cancelConversion = false;

		public static void CancelConversion()
		{
			_cancelConversion = true;
		}

		public static void InitConversion()
		{
			_cancelConversion = false;
		}

		public int GroupDecentPixel { get; private set; }
		public int GroupAscentPixel { get; private set; }
		public int GroupLineSpacingPixel { get; private set; }
		public int GroupMaxFontSize { get; private set; }

		public LineFormat(IShapeMgmt3 shapeMgmt3, int paraIndex, int lineIndex)
		{
			GroupMaxFontSize = GroupAscentPixel = GroupDecentPixel = 0;

			int cnoGroupsInPara = shapeMgmt3.get_CountOfGroupsHavingSameFormatsInTheLine(paraIndex, lineIndex);
			// Runs are numbered from 1. The per-run getters take only the run index i, not
			// paraIndex or lineIndex. The flag is checked before each run, so a cancel keeps
			// whatever maxima were found so far.
			for(int i = 1; i <= cnoGroupsInPara && !_cancelConversion; i++)
			{
				string fontName = shapeMgmt3.get_GroupFontNameHavingSameFormatInTheLine(i);
				int fontSize = (int)shapeMgmt3.get_GroupFontSizeHavingSameFormatInTheLine(i);

				int newDecentPixel = (int)FontFormat.GetDecentPixels(fontName, fontSize);
				if(newDecentPixel > GroupDecentPixel)
					GroupDecentPixel = newDecentPixel;

				int newLineSpacingPixel = (int)FontFormat.GetLineSpacingPixel(fontName, fontSize);
				if(newLineSpacingPixel > GroupLineSpacingPixel)
					GroupLineSpacingPixel = newLineSpacingPixel;

				int newAscentPixel = (int)FontFormat.GetAscentPixels(fontName, fontSize);
				if(newAscentPixel > GroupAscentPixel)
					GroupAscentPixel = newAscentPixel;

				if(fontSize > GroupMaxFontSize)
				{
					GroupMaxFontSize = fontSize;
				}
			}
		}
	}
}
