using System;
using ZendaVik.PowerFlashPointSdk.Common;
using System.Drawing;
using System.Globalization;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.FlashLib.Writers;
using System.Text.RegularExpressions;
using ZendaVik.Utils.Flash;
using ZendaVik.FlashLib.Common;
using System.IO;
using System.Windows.Forms;
using ZendaVik.FlashLib.Readers;


namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
	public partial class PPTtoXMLConversion
		:
		PowerPointToXMLConverterGlobalObjects
	{
		#region private methods
		/// <summary>
		/// This method can be used to create dictionaries for shapes in which all the paragraphs
		/// are process word by word.
		/// </summary>
		/// <param name="theShapeInfo">Info about the shape</param>
		/// <param name="theFlashXMLWriter_in">sprite node to which dictionaries should be added</param>
		/// <param name="paragraphManip">object in which we can store the bounds info of each paragraph</param>
		private void AddSpriteForParagraphsInThisShapeByWordByWord(
			ShapeInfo theShapeInfo,
			ref FlashXMLDocWriter theFlashXMLWriter_in,
			ref ShapeParagraphsManip paragraphManip)
		{
			ATL_PPTAutomation.IShapeMgmt2 shapeMgmt7 =
								(ATL_PPTAutomation.IShapeMgmt2)new ATL_PPTAutomation.ShapeMgmtClass();

			shapeMgmt7.StartAutomation();
			shapeMgmt7.CurrentSlide = (short)m_iCurrentSlide;
			shapeMgmt7.CurrentShape = (short)theShapeInfo.shapeIndex;

			//Now find the paragraphs count
			int iParagraphsCount = shapeMgmt7.ParagraphsCount;

			int iDepth = 0;
			int iWordIndex = 0;

			int iWordsCount = 0;
			int iLinesCount = 0;

			int iCharsCount = shapeMgmt7.CharactersCount;

			for (int i = 1; i <= iParagraphsCount && !(this.stopConversion); i++)
			{
				int iTempParaWidth = (int)shapeMgmt7.get_ParagraphWidth(i);
				int iTempParaHeight = (int)shapeMgmt7.get_ParagraphHeight(i);

				//For top to bottom shape, need similar as in vertical bullet cases
				float fTempFirstLetterLeft = 0f;
				float fTempFirstLetterTop = 0f;
				float fRight = 0;
				float fRight90 = 0;
				float fRight180 = 0;

				float fBottom = 0;
				float fBottom90 = 0;
				float fBottom180 = 0;

				if (theShapeInfo.textOrientation == (int)PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_90 ||
					theShapeInfo.textOrientation == (int)PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_270 ||
					theShapeInfo.textOrientation == (int)PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_WORD_ART_270_DEGREE ||
					theShapeInfo.textOrientation == (int)PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_WORD_ART_90_DEGREE )
				{
					shapeMgmt7.GetFirstLetteBoundInParagraph( i, out fTempFirstLetterLeft, out fTempFirstLetterTop,
																				out fRight, out fBottom, 
																				out fRight90, out fBottom90,
																				out fRight180, out fBottom180);
					//have to add code to take care of the bullet in this case...
					shapeMgmt7.GetBulletInfo(i);

					//meaning bullet is present
					if (shapeMgmt7.BulletType != (int)PPT_BULLET_TYPE.PPT_BULLET_NONE)
					{
						int iBulletAngle = (int)shapeMgmt7.RotationAngle;

						if (shapeMgmt7.TextFrameOrientation == (int)PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_90 ||
							shapeMgmt7.TextFrameOrientation == (int)PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_WORD_ART_90_DEGREE)
						{
							iBulletAngle += 90;
						}
						else if (shapeMgmt7.TextFrameOrientation == (int)PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_270)
						{
							iBulletAngle += 270;
						}

						//the paragraph is not rotated....however the word is rotated to 90/270 degrees 
						//because of same reason this paragraph doesn't have any bullet in PP
						//now we have to create a bullet and have to shift the bounding points accordingly..
						//now obtain the rotation angle if any...
						shapeMgmt7.CurrentParagraph = (short)i;
						shapeMgmt7.CurrentLine = 1;
						shapeMgmt7.CurrentWord = 1;
						int iLengthFromBullet = System.Math.Abs( shapeMgmt7.BulletLeft - (int)shapeMgmt7.get_CharacterLeftOnParaLineWord( 1) );

						double dAngle = iBulletAngle*Math.PI/180;
						double dy = System.Math.Sin(dAngle)*iLengthFromBullet;
						double dx = System.Math.Cos(dAngle)*iLengthFromBullet;

						fTempFirstLetterLeft = fTempFirstLetterLeft - (float)dx;
						fTempFirstLetterTop -= (float)dy;
						fRight -= (float) dx;
						fBottom -= (float) dy;
						fRight90 -= (float) dx;
						fBottom90 -= (float) dy;
						fRight180 -= (float) dx;
						fBottom180 -= (float) dy;
					}

					paragraphManip.CreateParagraphNode( i, iTempParaWidth, iTempParaHeight,
						Convert.ToInt32(fTempFirstLetterLeft), Convert.ToInt32(fTempFirstLetterTop),
						Convert.ToInt32( fRight ), Convert.ToInt32(fBottom),
						Convert.ToInt32( fRight90 ), Convert.ToInt32(fBottom90),
						Convert.ToInt32( fRight180 ), Convert.ToInt32(fBottom180));
				}
				else
				{
					float fTempLeft = shapeMgmt7.get_ParagraphRotatedLeft(i);
					float fTempTop = shapeMgmt7.get_ParagraphRotatedTop(i);

					//IF BULLET IS PRESENT THEN, NEED TO RE-CALCULATE THE TEXT-BOX LEFT AND TOP BEFORE HANDING OVER....
					if (theShapeInfo.rotationAngle != 0)
					{
						shapeMgmt7.GetFirstLetterPositionInParagraph( i, out fTempFirstLetterLeft, out fTempFirstLetterTop );
						try
						{
							fTempLeft = (int)fTempFirstLetterLeft;
							fTempTop = (int)fTempFirstLetterTop;
						}
						catch
						{
							fTempLeft = 0;
							fTempTop = 0;
						}
						//have to add code to take care of the bullet in this case...
						shapeMgmt7.GetBulletInfo(i);

						//meaning bullet is present
						if (shapeMgmt7.BulletType != (int)PPT_BULLET_TYPE.PPT_BULLET_NONE)
						{
							int iBulletAngle = (int)shapeMgmt7.RotationAngle;

							shapeMgmt7.CurrentParagraph = (short)i;
							shapeMgmt7.CurrentLine = 1;
							shapeMgmt7.CurrentWord = 1;
							int iLengthFromBullet = System.Math.Abs( shapeMgmt7.BulletLeft - (int)shapeMgmt7.get_CharacterLeftOnParaLineWord( 1) );

							double dAngle = iBulletAngle*Math.PI/180;
							double dy = System.Math.Sin(dAngle)*iLengthFromBullet;
							double dx = System.Math.Cos(dAngle)*iLengthFromBullet;

							fTempLeft -= (float)dx;
							fTempTop -= (float)dy;
						}
					} 
					paragraphManip.CreateParagraphNode( i, iTempParaWidth, iTempParaHeight,
						Convert.ToInt32(fTempLeft), Convert.ToInt32(fTempTop));
				}
				
				//Next obtain all the spritefor each line in the paragraph
				shapeMgmt7.CurrentParagraph = (short)i;
				shapeMgmt7.GetBulletInfo(i);
				iLinesCount = shapeMgmt7.get_LinesCountInTheParagraph(i);
				int iMaxDecentDistance = 0;
				int iMaxAscent = 0;
				int iMaxFontSize = 0;
				int iMaxTempDecentDistance = 0;
				int iMaxTempAscent = 0;
				int iGroupsCount = 0;
				for (int j = 1; j <= iLinesCount && !(this.stopConversion); j++)
				{
					iGroupsCount = shapeMgmt7.get_CountOfGroupsHavingSameFormatsInTheLine(i, j);
					for (int l = 1; l <= iGroupsCount && !(this.stopConversion); l++)
					{
						iMaxTempDecentDistance = 0;
						iMaxTempAscent = 0;

						string sFontName = shapeMgmt7.get_GroupFontNameHavingSameFormatInTheLine(l);
						int iSize = (int)shapeMgmt7.get_GroupFontSizeHavingSameFormatInTheLine(l);

						iMaxTempDecentDistance = (int)base.GetDecentPixels(sFontName, iSize);
						if (iMaxTempDecentDistance > iMaxDecentDistance)
						{
							iMaxDecentDistance = iMaxTempDecentDistance;
						}

						iMaxTempAscent = (int)base.GetAscentPixels(sFontName, iSize);
						if (iMaxTempAscent > iMaxAscent)
						{
							iMaxAscent = iMaxTempAscent;
						}

						if (iSize > iMaxFontSize)
						{
							iMaxFontSize = iSize;
						}
					}
				}

				//Now check if bullet exists..if yes create a place object node using that..
				//Bullet should be placed before align paragraph so that depth of paragraph gets increased
				//Don't place the bullet if its hyperlink exists..becoz char would already be offseted at that time
				//if fonts of bullet and text are diff then only size is not enough..need to move by more pixels
				if (shapeMgmt7.BulletType != (int)PPT_BULLET_TYPE.PPT_BULLET_NONE)
				{
					//For Vertical bullet text, change the iMaxAscent.
					int iNewMaxAscent = -1000;

					try
					{
						if (shapeMgmt7.RotationAngle == 0)
						{
							int iOffset = 0;
							if (2 <= iGroupsCount)
							{
								iOffset = (int)shapeMgmt7.get_GroupHeightHavingSameFormat(2);
								iOffset -= iMaxDecentDistance;
							}

							string sTempFontName = shapeMgmt7.get_GroupFontNameHavingSameFormatInTheLine(1);
							int iTempSize = (int)shapeMgmt7.get_GroupFontSizeHavingSameFormatInTheLine(1);
							int iAscentTemp = (int)base.GetAscentPixels(sTempFontName, iTempSize);
							iNewMaxAscent = (int)shapeMgmt7.get_GroupCoOrdinateTopHavingSameFormatInTheLine(1);
							iNewMaxAscent = iNewMaxAscent + iOffset - iAscentTemp;
						}
					}
					catch
					{
						//To ensure that meaningful value is provided...
						iNewMaxAscent = -1000;
					}
					
					structBlockNodeInfo oTempBlockInfo = new structBlockNodeInfo();
					AddSpriteForBulllet( theShapeInfo, ref theFlashXMLWriter_in, ref paragraphManip, i, ref oTempBlockInfo);

					//If new ascent is valid then set it..
					if (-1000 != iNewMaxAscent)
					{
						oTempBlockInfo.top = iNewMaxAscent.ToString(CultureInfo.InvariantCulture);
					}
					oTempBlockInfo.SetBlockInfo( oTempBlockInfo.left.ToString(CultureInfo.InvariantCulture),
						oTempBlockInfo.top.ToString(CultureInfo.InvariantCulture),
						"0", oTempBlockInfo.m_sSpriteID, "Text", "");

					paragraphManip.CreateBlockNode(oTempBlockInfo);
					//create a block node with info about this para and bullet
					//use iWordsCount as Word Index to distinguish between words
				}

				//Now process all the words in this paragraph
				for (int j = 1; j <= iLinesCount && !(this.stopConversion); j++)
				{
					iWordsCount = shapeMgmt7.get_WordsCountInTheLine(j);
					shapeMgmt7.CurrentLine = (short)j;
					for (int k = 1; k <= iWordsCount && !(this.stopConversion); k++)
					{
						iWordIndex++;
						iCharsCount = shapeMgmt7.get_CharactersCountOnParaLineWord(i, j, k);
						shapeMgmt7.CurrentWord = (short)k;
						for (int l = 1; l <= iCharsCount && !this.stopConversion; l++)
						{
							shapeMgmt7.CurrentCharacter = (short)l;
							CallElementProcessingEvent("Processing text information for line " + 
								j + " of shape " + theShapeInfo.shapeID);

							FlashXMLDocWriter XMLReaderToCreateFontsMovie = new FlashXMLDocWriter();

							MovieAttributes oMovieAtts = new MovieAttributes();
							oMovieAtts.SetAttributes(0, 0, 100, 100, Single.Parse(m_sMovieFrameRate, CultureInfo.InvariantCulture),
								Byte.Parse(m_sMovieVersion),
								Boolean.Parse(m_sMovieCompressed),
								Int32.Parse(m_sJpegCompression));

							XMLReaderToCreateFontsMovie.CreateMovieHeaderNode(oMovieAtts);

							//find out the actual charater and not the /v (paragraph seperator)
							string sTempChar = shapeMgmt7.get_CharacterTextOnParaLineWord(i, j, k, l);
							string sHyperlink = shapeMgmt7.get_CharHyperLinkOnParaLineWord(l);
							//message to hold the sub-address....
							int iSlide = -1;
							//also have to find if this is a link and the slideno to be displayed
							//during mouse-release etc etc...
							iSlide = GetSldIndexFromHyperlinkSubAddress(sHyperlink, m_iCurrentSlide, m_iSlidesCount);

							shapeMgmt7.RetrieveFontInfoForTheCharacterOnParaLineWord(l);
							//Do not retrieve font information from the information on requested line to improve performance
							//Also, since the paragraph has already been broken in to the words using the same font
							//information there won't be any need.
							int iUnderLine = shapeMgmt7.CharacterFontUnderlineStatus;

							int iFontSize = (int)shapeMgmt7.CharacterFontSize;
							int iCharHeight = (int)shapeMgmt7.get_CharacterHeightOnParaLineWord(l);
							int iLeftOfTheChar = (int)shapeMgmt7.get_CharacterLeftOnParaLineWord(l);
							int iCharWidth = (int)shapeMgmt7.get_CharacterWidthOnParaLineWord(l);

							//to check for subscripts and superscripts...
							if (shapeMgmt7.CharacterFontSubScriptStatus == (int) PPT_FONT_SCRIPT_TYPE.PPT_FONT_SCRIPT_SUB)
							{
								iFontSize = iFontSize * 2 / 3;						//per Powerpoint behavior
							}
							if (shapeMgmt7.CharacterFontSuperScriptStatus == (int) PPT_FONT_SCRIPT_TYPE.PPT_FONT_SCRIPT_SUPER)
							{
								iFontSize = iFontSize * 2 / 3;						//per Powerpoint behavior
							}

							if (1 == l)
							{
								shapeMgmt7.get_ParagraphBulletType(i);	//to introduce the global bullet size
							}

							//Finally, check for the last carriage return in each text..
							int iCharLen = sTempChar.Length;
							if (0 < iCharLen)
							{
								string sTempLastChar = "";
								sTempLastChar = sTempChar.Substring(iCharLen-1, 1);
								if (sTempLastChar.IndexOf('\x0B') >= 0 || sTempLastChar.IndexOf( '\t' ) >= 0)
								{
									if (1 == iCharLen)
									{
										sTempChar = "";
									}
									else
									{
										sTempChar = sTempChar.Substring( 0, iCharLen-1);
									}
								}

								iCharLen = sTempChar.Length;
								if( 0 < iCharLen)
								{
									sTempLastChar = "";
									sTempLastChar = sTempChar.Substring(0, 1);
									if (sTempLastChar.IndexOf('\x0B') >= 0 || sTempLastChar.IndexOf( '\t' ) >= 0)
									{
										if (1 == iCharLen)
										{
											sTempChar = "";
										}
										else
										{
											sTempChar = sTempChar.Substring( 1, iCharLen-1);
										}
									}
								}
							}

							//Then, trim all other spaces chars present for beautification..
							sTempChar = TrimExcludingSpace(sTempChar);

							if (null != sTempChar && "" != sTempChar)
							{
								string sFontID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID +
									"para" + i + "line" + j + "font" + l;

								int iIsEmbedded = 0;
								if( Regex.IsMatch(sTempChar, @".*[^\u0000-\u00FF].*"))
								{
									string sTempString = sTempChar;

									//need to replace some chars
									sTempString = sTempString.Replace('“', ' ');
									sTempString = sTempString.Replace('”', ' ');
									sTempString = sTempString.Replace('’', ' ');
									sTempString = sTempString.Replace('‘', ' ');
									sTempString = sTempString.Replace('—', ' ');
									sTempString = sTempString.Replace("…", " ");
									sTempString = sTempString.Replace("–", " ");

									if( Regex.IsMatch(sTempString, @".*[^\u0000-\u00FF].*"))
									{
										iIsEmbedded = 1;
									}
								}

								AddFontIntoMovieForLetterByLetterAndWordByWord(
									sFontID, shapeMgmt7.CharacterFontName, 
									shapeMgmt7.CharacterFontBoldStatus,
									shapeMgmt7.CharacterFontItalicStatus, 
									iUnderLine, iFontSize, ref XMLReaderToCreateFontsMovie, iIsEmbedded);

								string sFontSpriteID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID +
									"para" + i + "line" + j + "word" + k + "char" + l;

								//A1. Add the spriteinfo based upon the text
								Text2NodeInfo oTextInfo = new Text2NodeInfo();

								bool bIsHyperlink = false;
								if( sHyperlink != "" && sHyperlink != null)
								{
									bIsHyperlink = true;
								}
								oTextInfo.alpha = 255;
								oTextInfo.contentText = sTempChar;
								oTextInfo.fontID = sFontID;
								oTextInfo.id = sFontSpriteID;
								oTextInfo.textAlignment = enumTextAlignment.Center;		//is of least consequence here
								Color oTempColor = Color.FromArgb( shapeMgmt7.CharacterFontColor);
								if (bIsHyperlink)
								{
									oTempColor = Color.FromArgb(153, 153, 0);
								}
								oTextInfo.textColor = Color.FromArgb(255, oTempColor.B, oTempColor.G, oTempColor.R);
								//for Individual Character Rotation....
								oTextInfo.left = 0;
								oTextInfo.top = 0;
								if (0!=shapeMgmt7.RotationAngle || 
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_90 ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_270 ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_WORD_ART_270_DEGREE ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_90 ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_WORD_ART_90_DEGREE )
								{
									if (shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_90 ||
										shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_WORD_ART_90_DEGREE)
									{
										//To take care crossover between words/lines where bounding height might be less than the font height..
										int iTempFontSize = (int)shapeMgmt7.CharacterFontSize;
										string sFontName = shapeMgmt7.CharacterFontName;
										int iTempMaxAscent = (int) base.GetAscentPixels(sFontName, iTempFontSize);
										int iCharTop = iMaxAscent - iTempMaxAscent;

										oTextInfo.top = iCharTop;
									}
									else if (shapeMgmt7.TextFrameOrientation == (int)PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_270)
									{
										//To take care crossover between words/lines where bounding height might be less than the font height..
										int iTempFontSize = (int)shapeMgmt7.CharacterFontSize;
										string sFontName = shapeMgmt7.CharacterFontName;
										int iTempMaxAscent = (int) base.GetAscentPixels(sFontName, iTempFontSize);
										int iCharTop = iMaxAscent - iTempMaxAscent;

										oTextInfo.top = iCharTop;		// Keeping this as top only
									}
									else
									{
										double dRatio = 0.2685;
										double dPixAdjust = dRatio*iMaxFontSize;				// 26.85% shaved off by Flash..
										double dTestTop = iMaxDecentDistance - dPixAdjust;
										double dTempTop = 0;

										double dTempAngle = shapeMgmt7.RotationAngle*Math.PI/180;
										double dCos = System.Math.Cos(dTempAngle);
										double dSin = System.Math.Sin(dTempAngle);

										dTempTop = dTestTop*(dCos);
										if (dTestTop > 0)		// Means inclined towards normal..
											dTempTop = dTempTop / 2;
										else					// Means inclined towards reverse..
											dTempTop = dTempTop*3 / 2;

										oTextInfo.top = -(int )dTempTop;
									}
								}
								XMLReaderToCreateFontsMovie.AddText2Node( oTextInfo);

								//A2. For underlined text..
								if (0 != iUnderLine || bIsHyperlink)
								{
									FillStyleNodeInfo oFillInfo = new FillStyleNodeInfo();
									ShapeNodeInfo oShapeInfo = new ShapeNodeInfo();

									//----Underline rectangle.....
									oShapeInfo.id = "idUnderline";
									//Width of Rectangle should be, width of the single character....
									oShapeInfo.rectangle = new Rectangle(0, 0, iCharWidth+1, 1);
									
									Color oTempFillColor = Color.FromArgb( (int)oTempColor.B, (int)oTempColor.G, 
																		(int)oTempColor.R);

									//Convert from RGB to BGR
									oFillInfo.SetColorFillInfo( oTempFillColor, false);

									oShapeInfo.fillInfo = oFillInfo;
									XMLReaderToCreateFontsMovie.AddRectangleShapeNode( oShapeInfo);
										
									//----Blank Rectangle.....

									//While retrieving rotation adjustment values, I need to move the 
									//Underline/ASCender to a place where all the values are absolute
									//within this rectangle so that for ROTATED TEXT, even the Ascender is rotated.
									//(as its otherwise out of this rectangle...)
									string sBlankRectID = "shpBlankID";
									//Need to add the Blank shape which will contain an EXTERNAL swf reference
									//embedded inside...(empty for this case)
									if( bIsHyperlink)
									{
										FillStyleNodeInfo cFillInfo1 = new FillStyleNodeInfo();
										ShapeNodeInfo oShapeInfo1 = new ShapeNodeInfo();

										Color oTempFillColor1 = Color.FromArgb(0, 255, 255, 255);
										oShapeInfo1.id = sBlankRectID;
										oShapeInfo1.rectangle = new Rectangle(0, 0, iCharWidth, iCharHeight);

										//Convert from RGB to BGR
										cFillInfo1.SetColorFillInfo( oTempFillColor1, true);
										oShapeInfo1.fillInfo = cFillInfo1;
										XMLReaderToCreateFontsMovie.AddRectangleShapeNode( oShapeInfo1);
									}

									//----Main Sprite....
									string sSpriteID = "sprtTxtWithUnderlineID";
									XMLReaderToCreateFontsMovie.AddSpriteNode(sSpriteID);

									//The blank transparent shape, should occupy a depth which should be below the letter....
									if( bIsHyperlink)
									{
										XMLReaderToCreateFontsMovie.AddPlaceObjectNode(sBlankRectID,
											"0", "Shape", false);
									}
									XMLReaderToCreateFontsMovie.AddPlaceObjectNode(oTextInfo.id, 
										"1", "Text", false);
									XMLReaderToCreateFontsMovie.AddPlaceObjectNode(oShapeInfo.id, 
										"2", "Shape", false);
									
									//Now, move this text field to keep it in the visible area...
									//Shift the shapes downwards by its own height + a low value....
									XMLReaderToCreateFontsMovie.AddTranslateNode( 0, iCharHeight, false);

									XMLReaderToCreateFontsMovie.AddPlaceObjectNode(sSpriteID,
										"1", "Sprite", true);

									//Need to add dynamic and static scripts
									if (0 < theShapeInfo.PQP_ShapeType)
									{
										if (null != theShapeInfo.PQP_DynamicScript)
										{
											theFlashXMLWriter_in.AddSpriteScriptNode( theShapeInfo.PQP_DynamicScript, false);
										}

										if (null != theShapeInfo.PQP_StaticScript)
										{
											theFlashXMLWriter_in.AddSpriteScriptNode( theShapeInfo.PQP_StaticScript, false);
										}
									}

									//4. Add the hyperlinks as well here again once again in sprite
									if( bIsHyperlink)
									{
										//Now if this is a link then need to attach the script 
										//if abs address is present...
										if (-1 == iSlide)
										{
											//Means http address is present
											//So create a release with get URL script...
											string sEscapedHyperlink = sHyperlink.Replace("\\", "\\\\").Replace("\"", "\\\"");
											XMLReaderToCreateFontsMovie.AddSpriteScriptNode(
												"onClipEvent(release){ getURL(\"" + sEscapedHyperlink +
												"\",\"_blank\"); }", true);
										}
										else
										{
											//Now we have a local file...so attach the slide navigation script as well..
											XMLReaderToCreateFontsMovie.AddSpriteScriptNode(
												"onClipEvent(release){_global.PFPPres.gotoAndStop("
												+ (iSlide+1) + "); }", false);
										}
									}
								}
								else
								{
									//Means the last object would be the text...
									XMLReaderToCreateFontsMovie.AddPlaceObjectNode(oTextInfo.id, 
										"1", "Text", true);
								}

								//last but not the least...the overall rotation...
								if (0 != shapeMgmt7.RotationAngle ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_90 ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_WORD_ART_90_DEGREE ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_270 ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_WORD_ART_270_DEGREE )
								{
									int iJumboAngle = -(int)theShapeInfo.rotationAngle;

									if (shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_90 ||
										shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_WORD_ART_90_DEGREE)
									{
										iJumboAngle -= 90;
									}
									else if (shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_270)
									{
										iJumboAngle -= 270;
									}

									XMLReaderToCreateFontsMovie.AddRotateNode( iJumboAngle, false);
								}

								//Create a swf of for currrent text
								string sTempPFPTempFolder = m_sPFPTempFolder + "PPTtoXML";
								if( !Directory.Exists( sTempPFPTempFolder))
								{
									Directory.CreateDirectory( sTempPFPTempFolder);
								}

								string sFilePath = m_sPFPTempFolder + "PPTtoXML\\" + sFontSpriteID + ".xml";
								string sFilePath2 = m_sPFPTempFolder + "PPTtoXML\\" + sFontSpriteID + ".swf";

								//Changes for Subscript
								if (shapeMgmt7.CharacterFontSubScriptStatus == (int)PPT_FONT_SCRIPT_TYPE.PPT_FONT_SCRIPT_SUB)
								{
									int iTempFontSize = (int)MAX_SHP_COUNT_FOR_GRP_OP, iMiddleArea = 5;
									iTempFontSize = (int)shapeMgmt7.CharacterFontSize;
									iMiddleArea = iTempFontSize/2;
									XMLReaderToCreateFontsMovie.AddTranslateNode( 0, iMiddleArea, true);
								}

								XMLReaderToCreateFontsMovie.SaveDocument(sFilePath);

								//Conversion-1
								//Open the File...and convert it into a swf for the benefit of the above code
								XMLToFlashConverter PPTXMLToSWF = new XMLToFlashConverter();
								PPTXMLToSWF.SetFileNames( sFilePath, sFilePath2);
								PPTXMLToSWF.StartConversion();

								//Something is funny here..Adding an external sprite is not working even though placeobject is in the file..so adding manually..
								theFlashXMLWriter_in.AddExtSpriteNode(sFontSpriteID, sFilePath2);
								//To start forming the blocks...
								structBlockNodeInfo oBlockInfo = new structBlockNodeInfo();

								int iCharLeft = (int)shapeMgmt7.get_CharacterLeftOnParaLineWord(l);

								oBlockInfo.m_iParagraphIndex = i;
								oBlockInfo.m_iLineIndex = j;
								oBlockInfo.m_iWordIndex = iWordIndex;
								oBlockInfo.m_iCharHeight = (int)shapeMgmt7.get_CharacterHeightOnParaLineWord(l);
								oBlockInfo.m_iCharWidth = (int)shapeMgmt7.get_CharacterWidthOnParaLineWord(l);
								//This way length of word is easily known...
								oBlockInfo.m_iWordWidth = (int)shapeMgmt7.get_CharacterLeftOnParaLineWord(iCharsCount) - (int)shapeMgmt7.get_CharacterLeftOnParaLineWord(1);
								oBlockInfo.m_iLastWord = 0;
								if (k == iWordsCount)
								{
									oBlockInfo.m_iWordWidth = oBlockInfo.m_iWordWidth + (int)shapeMgmt7.get_CharacterWidthOnParaLineWord(iCharsCount);
									if (j == iLinesCount)
									{
										oBlockInfo.m_iLastWord = 1;
									}
								}
								oBlockInfo.m_sSpriteID = sFontSpriteID;

								int iCharTopOnLine = (int)shapeMgmt7.get_CharacterTopOnParaLineWord(l);
								int iHeight = (int)shapeMgmt7.get_CharacterHeightOnParaLineWord(l);
								int iCharFontSize = (int)shapeMgmt7.CharacterFontSize;
								string sCharFontName = shapeMgmt7.CharacterFontName;

								iHeight -= iMaxDecentDistance;
								int iDevAscent = (int) base.GetAscentPixels(sCharFontName, iCharFontSize);

								iDepth = iCharTopOnLine + iHeight - iDevAscent;	//full shape height can be taken as searchheight..
								if (0 != shapeMgmt7.RotationAngle ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_90 ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_270 ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_WORD_ART_270_DEGREE ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_90 ||
									shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_WORD_ART_90_DEGREE )
								{
									float B8X = 0, B8Y = 0, B5X = 0;
									float B5Y = 0, B2X = 0, B2Y = 0;
									float B2X360 = 0, B2Y360 = 0;
									//In case of rotated text, "get_CharacterLeftOnParaLineWord" 
									//gives only the left of unrotated char, So, get the rotated left and top.
									shapeMgmt7.GetCharacterRotatedBounds( l, out B8X, out B8Y, out B5X, 
																		out B5Y, out B2X, out B2Y, 
																		out B2X360, out B2Y360);

									//for left
									if( shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_90 ||
										shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_WORD_ART_90_DEGREE)
									{
										//for top-bottom..
										iCharLeft = (int)B5X;
										iDepth = (int)B5Y;
									}
									else if (shapeMgmt7.TextFrameOrientation == (int) PPT_TEXT_ORIENTATION.PPT_TEXT_ORIENTATION_270)
									{
										//for bottom-up
										iCharLeft = (int)B2X360;			// 5X for some cases(as all are 5x360 no diff)
										iDepth = (int)B2Y360;				// 5Y360 for some cases b/c not much vertical movement
									}
									else
									{
										iCharLeft = (int)shapeMgmt7.get_CharacterRotatedLeft(l);
										iDepth = (int)shapeMgmt7.get_CharacterRotatedTop(l);

										//Now we need to climb down till the frame height is achieved...

										//To take care crossover between words/lines where bounding height might be less than the font height..
										int iTempFontSize1 = (int)shapeMgmt7.CharacterFontSize;
										string sFontName1 = shapeMgmt7.CharacterFontName;
										int iTempMaxAscent1 = (int) base.GetAscentPixels(sFontName1, iTempFontSize1);
										int iCharTop1 = iMaxAscent - iTempMaxAscent1;

										double dAngle = shapeMgmt7.RotationAngle*Math.PI/180;
										double dCos = System.Math.Cos(dAngle);
										double dnewTop = iCharTop1*(dCos);

										iDepth += (int)dnewTop;

										double dSin = System.Math.Sin(dAngle);
										double dnewLeft = iCharTop1*(dSin);

										iCharLeft -= (int)dnewLeft;
									}
								}

								oBlockInfo.SetBlockInfo(
									iCharLeft.ToString(CultureInfo.InvariantCulture),
									iDepth.ToString(CultureInfo.InvariantCulture),
									l.ToString(CultureInfo.InvariantCulture),
									sFontSpriteID,
									"Text", "");
									
								paragraphManip.CreateBlockNode(oBlockInfo);
							}
						}
					}
				}
				
			}//end of paragraph loop
			
			paragraphManip.InitDocReading();

			//Now create final sprite with placeobjects of all the above
			for (int i = 1; i <= iParagraphsCount && !this.stopConversion; i++)
			{
				structBlockNodeInfo oBlockInfo1 = new structBlockNodeInfo();
				string sFinalSpriteID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID +
										"para" + i + "sprt";

				paragraphManip.CurrentParagraphIndex = i;
				if (paragraphManip.GetBlockNodesCountInCurrentPara() >= 1)
				{
					int iTotBlocks = paragraphManip.GetBlockNodesCountInCurrentPara(); 
					int iPX = 0;
					int iPY = 0;
					paragraphManip.GetParagraphPosition( ref iPX, ref iPY);
					
					theFlashXMLWriter_in.AddSpriteNode(sFinalSpriteID, "export_" + sFinalSpriteID);
					
					for (int j = 1; j <= iTotBlocks && !this.stopConversion; j++)
					{
						oBlockInfo1 = paragraphManip.GetBlockNodeInfo(j);
						
						theFlashXMLWriter_in.AddPlaceObjectNode(
							oBlockInfo1.id,
							j.ToString(CultureInfo.InvariantCulture),
							"Sprite", false);

						int iMoveX = Int32.Parse(oBlockInfo1.left) - iPX;
						int iMoveY = Int32.Parse(oBlockInfo1.top) - iPY;
						theFlashXMLWriter_in.AddTranslateNode( iMoveX, iMoveY, false);
					}
				}
			}
		}
		#endregion
	}

}
