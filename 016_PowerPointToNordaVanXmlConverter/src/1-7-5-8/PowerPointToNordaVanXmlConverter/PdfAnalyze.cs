/*
 * Reads a page, block, line and span document through MuxmlReader into one SlideInfo per page,
 * each with a TextRun for every span that has character data. The constructor creates the reader,
 * so HasReader is true until reader is set to null. LoadFromXml pairs the nth page with the nth
 * slideIdList entry, and any exception during loading leaves slides empty.
 */
using System.Collections.Generic;
using AnimationConversion;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
public class PdfPresentation
    {
		internal string sourceName;
		internal MuxmlReader reader;
		internal string sourceXml;
		internal bool isReady=true;
		internal List<SlideInfo> slides = new List<SlideInfo>();
		internal List<FontInfo2> fonts = new List<FontInfo2>();
		internal List<SlideLink> slideLinks = new List<SlideLink>();

        public PdfPresentation()
        {
			reader = new MuxmlReader();
		}

		internal bool HasReader()
        {
			return reader != null;
        }

		internal void LoadFromXml(string analysisPdfResultPath, List<SlideData> slideIdList)
        {
			try
			{
				reader.OpenFromString(analysisPdfResultPath);

				int index2 = 0;
				foreach (documentPage page in reader.document.page)
				{


					// SlideInfo takes Order as its id and SlideIndex as its index; index2 advances
					// once per page, so the third page reads slideIdList[2]. A list shorter than
					// the page count throws here, and the catch handles it.
					SlideInfo pdfPage = new SlideInfo(slideIdList[index2].Order, slideIdList[index2++].SlideIndex);
					this.slides.Add(pdfPage);
					if (page != null)
					{
						if (page.block != null)
						{
							foreach (documentPageBlock block in page.block)
							{
								if (block != null)
								{
									if (block.line != null)
									{
										foreach (documentPageBlockLine line in block.line)
										{
											if (line != null)
											{
												if (line.span != null)
												{
													foreach (documentPageBlockLineSpan span in line.span)
													{
														if (span != null)
														{
															// Spans without character data get no TextRun; a
															// kept run stores the span's size as a float, its
															// font name and the span itself.
															if (span.@char != null)
															{
																TextRun font = new TextRun();
																pdfPage.TextRuns.Add(font);																
																font.FontSize = (float)span.size;
																font.FontName = span.font;
																font.LineSpan = span;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
            catch
            {
				// Replacing the list drops pages added before the failure, so callers see zero
				// slides rather than a partial result.
				slides = new List<SlideInfo>();
			}
		}
	}
}
