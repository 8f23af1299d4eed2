using System;
using System.Collections.Generic;
using System.Linq;
using ZendaVik.TelneRex;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
	/// <summary>
	/// This clas is used to build the slide node of the output power xml
	/// </summary>
	class AutomationRegistry
	{
		#region Variables

		public static ATL_PPTAutomation.SlideMgmt SlideMgmt { get; set; }
		public static List<short> SlidesList { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// This function gets the index of the slide to be linked (incase of slide jumps) from the sub address of a hyperlink
		/// </summary>
		/// <param name="hyperlinkSubAddress">The sub address from the hyperlink clicked on</param>
		/// <param name="iSldIndex">Index of the slide with the hyperlink</param>
		/// <returns>Index of the slide to be linked, -1 if unable to get it</returns>
		public static int GetSldIndexFromHyperlinkSubAddress(string hyperlinkSubAddress, int iSldIndex)
		{
			int iSldLinkTo = -1;
			if (!string.IsNullOrEmpty(hyperlinkSubAddress))
			{
				string[] arrSlideId = hyperlinkSubAddress.Split(',');
				if (arrSlideId.Length > 1)
				{
					if (arrSlideId[0] == "-1")
					{
						switch (arrSlideId[arrSlideId.Length - 1])
						{
							case "NEXT":
								iSldLinkTo = iSldIndex + 1;
								break;
							case "PREV":
								iSldLinkTo = iSldIndex - 1;
								break;
							case "FIRST":
								iSldLinkTo = 1;
								break;
							case "LAST":
								iSldLinkTo = SlidesList.Count;
								break;
						}
					}
					else
					{
						try
						{
							iSldLinkTo = SlideMgmt.get_SlideIndexFromSlideID(int.Parse(arrSlideId[0]));
						}
						catch (Exception)
						{
							return iSldLinkTo;
						}
					}
				}
			}

			return iSldLinkTo;
		}

		/// <summary>
		/// The slide XML's hyperlink ("#" and the index among the converted slides) of a slide jump's sub address
		/// </summary>
		public static string GetSolvanexHyperLink(PresentationXmlReader xmlReader, string hyperlinkSubAddress, int iSldIndex, bool includeHiddenSlides)
		{
			int iSldLinkTo = GetSldIndexFromHyperlinkSubAddress(hyperlinkSubAddress, iSldIndex);
			if (iSldLinkTo < 1)
			{
				return string.Empty;
			}
			int index = iSldLinkTo;
			for (int i = 0; !includeHiddenSlides && i < iSldLinkTo - 1; i++)
			{
				if (xmlReader.Presentation.Slide[i].hidden)
				{
					index--;
				}
			}
			return "#" + index;
		}

		public ZendaVik.TelneRex.Slide Convert(int slideIndex)
		{
			ZendaVik.TelneRex.Slide slide = new ZendaVik.TelneRex.Slide();
			return slide;
		}
		#endregion
	}
}
