/*
 * Holds ten public integer layout values that all start at zero for callers to fill and read; the
 * class has no behaviour of its own.
 */
namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
	public class TextInfo
	{
		public int iDistBetShapeAndFirstCharLeft = 0;
		public int iDistBetShapeAndCurrentCharLeft = 0;
		public int iDistBetFirstAndLastCharLeft = 0;
		public int iDistBetCurrentAndLastCharLeft = 0;
		public int iCurrentCharTopMargin = 0;
		public int iShapeLeft = 0;
		public int iShapeTop = 0;
		public int iShapeWidth = 0;
		public int iShapeHeight = 0;
		public int iValueToCenterAnimation = 0;
		
		public TextInfo()
		{
		}
	}
}
