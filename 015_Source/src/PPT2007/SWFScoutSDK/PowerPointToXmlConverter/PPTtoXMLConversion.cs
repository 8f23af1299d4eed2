//============= ADDING TEXT NODES ================


using System;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ZendaVik.FlashLib.FlashConverter ;

using ZendaVik.Utils.XML;
using ATL_PPTAutomation;
using forms = System.Windows.Forms;
using System.Runtime.CompilerServices ;
using ZendaVik.Utils.ErrorTracker ;

using System.Globalization ;
using enmorienation = ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter.TextFrameOritation;




namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        /// <summary>
        /// Builds the Flash XML for one text shape so each character becomes its own sprite. The
        /// first pass walks paragraphs, lines, words and characters through the automation object.
        /// For each character it writes a small movie, converts it to SWF and records a block node
        /// with its position in paragraphManip. After InitDocReading, the second pass wraps each
        /// paragraph's blocks in one exported sprite and places every block relative to the
        /// paragraph's position. Every loop also ends as soon as stopConversion becomes true.
        /// </summary>
        private void AddSpriteForParagraphsInThisShapeByWordByWord( ShapeInfo theShapeInfo,ref FlashXMLDocWriter theFlashXMLWriter_in, ref ShapeParagraphsManip paragraphManip )
			{
				// A fresh automation object is made for each call; StartAutomation and the slide
				// and shape selection must come before any count or position is read from it.
				ATL_PPTAutomation.IShapeMgmt2 AtlShape = new	ATL_PPTAutomation.ShapeMgmtClass() as ATL_PPTAutomation.IShapeMgmt2;
		
			int lBlockTop = 0;
		
			int iWordCounter = 0;
			AtlShape.StartAutomation ();
			AtlShape.CurrentSlide = (short)m_iCurrentSlide;
			AtlShape.CurrentShape = (short)theShapeInfo.shapeIndex ;

			// Paragraph, line, word and character indexes used with AtlShape all start at 1.
			int paraCount = AtlShape.ParagraphsCount;
			int charCount = AtlShape.CharactersCount;
			//add paragraph sprites here
			for( int ip = 1; ( ip <= paraCount &&false == stopConversion ); ip++ )
			{
				// Paragraph width and height are passed on unchanged to every CreateParagraphNode
				// call below, whichever branch runs.
				int paraW = (int) AtlShape.get_ParagraphWidth( ip );
				int paraH = (int) AtlShape.get_ParagraphHeight( ip );

				float pointX1 = 0;
				float pointY1 = 0;
				float pointX2 = 0;
				float pointY2 = 0;
				float pointX3 = 0;
				float pointY3 = 0;
				float pointX4 = 0;
				float pointY4 = 0;
				
				
				// The branch is chosen by the orientation stored in theShapeInfo. The nested code
				// below instead reads AtlShape.TextFrameOrientation.
				if(theShapeInfo.textOrientation == (int)enmorienation.other270 ||
				    theShapeInfo.textOrientation == (int)enmorienation.verticalText ||
				    theShapeInfo.textOrientation == (int)enmorienation.other180 ||
				    theShapeInfo.textOrientation == (int)enmorienation.other90)
				{

					//For paragraphs that have text rotated at other than 270' , 0 , 90, 180 degrees, use the following
						AtlShape.GetFirstLetteBoundInParagraph ( ip , out pointX1 ,out pointY1 , out pointX2 ,out pointY2, out pointX3 ,out pointY3, out pointX4 ,out pointY4);
						// GetBulletInfo must run before BulletType is read, so the type belongs to
						// paragraph ip.
						AtlShape.GetBulletInfo( ip );
						if( 0  != AtlShape.BulletType )
						{
							// The bullet offset is measured along the text direction, so the frame
							// orientation is added to the shape angle: +90 for other270 or
							// vertical text, +270 for other180.
							int rotationAngle = (int) AtlShape.RotationAngle;

                        if (AtlShape.TextFrameOrientation == (int)enmorienation.other270 ||
                            AtlShape.TextFrameOrientation == (int)enmorienation.verticalText)
                        {
                            rotationAngle += 90;
                        }
                        else if (AtlShape.TextFrameOrientation == (int)enmorienation.other180)
                        {
                            rotationAngle += 270;
                        }
							// CurrentParagraph, CurrentLine and CurrentWord must be set first,
							// because get_CharacterLeftOnParaLineWord(1) reads the first character
							// of the currently selected word.
							AtlShape.CurrentParagraph = (short)ip;
							AtlShape.CurrentLine = (short)1;
							AtlShape.CurrentWord = (short)1;
							// dist is the gap between the bullet and the first character. For
							// example, a bullet left of 40 and a first character left of 60 give
							// dist 20.
							int dist = System.Math.Abs( (int)AtlShape.BulletLeft - (int)AtlShape.get_CharacterLeftOnParaLineWord ( 1 ) );
						 
							// With a final angle of 90 and dist 20, bulletX is cos 90°·20 ≈ 0 and
							// bulletY is 20. All four corners then move 20 up and stay where they
							// are horizontally, so the paragraph box starts at the bullet.
							double radians = rotationAngle * ( System.Math.PI / 180.0 );
							double bulletY = System.Math.Sin ( radians ) * dist;
							double bulletX = System.Math.Cos ( radians ) * dist;

							pointX1 -= (float) bulletX;
							pointY1 -= (float) bulletY;
							pointX2 -= (float) bulletX;
							pointY2 -= (float) bulletY;
							pointX3 -= (float) bulletX;
							pointY3 -= (float) bulletY;
							pointX4 -= (float) bulletX;
							pointY4 -= (float) bulletY;
						}
						// The four-corner overload keeps the rotated quadrilateral of the
						// paragraph, not just a left/top point.
						paragraphManip.CreateParagraphNode( ip , paraW , paraH , 
							System.Convert.ToInt32( pointX1 ) , System.Convert.ToInt32(pointY1 ) ,
							System.Convert.ToInt32( pointX2 ) , System.Convert.ToInt32(pointY2 ) ,
							System.Convert.ToInt32( pointX3 ) , System.Convert.ToInt32(pointY3 ) ,
							System.Convert.ToInt32( pointX4 ) , System.Convert.ToInt32(pointY4 ) );
					}
				else
				{
				// Used as-is only when the shape is not rotated. Otherwise it is replaced by the
				// first letter's position, rounded to whole units.
				float paraLeft = AtlShape.get_ParagraphRotatedLeft( ip );
				float paraTop =AtlShape.get_ParagraphRotatedTop( ip );
				if( 0 != theShapeInfo.rotationAngle )
				{
					AtlShape.GetFirstLetterPositionInParagraph ( ip , out pointX1 ,out pointY1 );
					paraLeft = System.Convert.ToInt32( pointX1 );
					paraTop = System.Convert.ToInt32(pointY1 );
					AtlShape.GetBulletInfo( ip );
					if( 0  != AtlShape.BulletType )
					{
						// Unlike the orientation branch above, only the shape's own rotation angle
						// is used here. The offset then moves the paragraph origin back along that
						// angle by the bullet gap.
						int rotationAngle = (int) AtlShape.RotationAngle;
						AtlShape.CurrentParagraph = (short)ip;
						AtlShape.CurrentLine = (short)1;
						AtlShape.CurrentWord = (short)1;
                        int dist = System.Math.Abs((int)AtlShape.BulletLeft - (int)AtlShape.get_CharacterLeftOnParaLineWord(1));

                        double radians = rotationAngle * ( System.Math.PI / 180.0 );
						double bulletY = System.Math.Sin ( radians ) * dist;
						double bulletX = System.Math.Cos ( radians ) * dist;

						paraLeft -= (float) bulletX;
						paraTop -= (float) bulletY;
					}
				}
				paragraphManip.CreateParagraphNode( ip , paraW , paraH , 
					System.Convert.ToInt32( paraLeft ) , System.Convert.ToInt32(paraTop ) );
				}
				// The paragraph and bullet info are selected again so that BulletType, checked
				// after the line scan, reflects paragraph ip.
				AtlShape.CurrentParagraph = (short)ip;
				AtlShape.GetBulletInfo( ip );

				int iLinesCountForPara = AtlShape.get_LinesCountInTheParagraph  ( ip );
						// These maxima are declared inside the paragraph loop, so they restart at
						// 0 for each paragraph. After the scan they hold the largest descent,
						// ascent and font size over every format group in every line of it.
						int iAscent = 0;
						int iDecent = 0;
						int iFontSize = 0;
						int iHgtIdx = 0;
						for( int iLine = 1 ; ( iLine <= iLinesCountForPara && false == stopConversion ) ; iLine++ )
						{
							// After the loop, iHgtIdx keeps the group count of the paragraph's
							// last line; the bullet placement below tests it.
							iHgtIdx = AtlShape.get_CountOfGroupsHavingSameFormatsInTheLine ( ip , iLine );
							for( int igrp = 1 ; ( igrp <= iHgtIdx && false == stopConversion ) ; igrp++ )
							{
								int currDecent = 0;
								int currAscent= 0;
								string fontName = AtlShape.get_GroupFontNameHavingSameFormatInTheLine ( igrp );
								int iCurrentFontSize = (int)AtlShape.get_GroupFontSizeHavingSameFormatInTheLine ( igrp );
 
								currDecent = (int)GetDecentPixels ( fontName , iCurrentFontSize );
								if( currDecent > iDecent )
								{
									iDecent = currDecent;
								}

								currAscent = (int)GetAscentPixels ( fontName , iCurrentFontSize );
								if( currAscent > iAscent )
								{
									iAscent = currAscent;
								}

								if( iCurrentFontSize > iFontSize )
								{
									iFontSize = iCurrentFontSize;
								}

							}
						}
						// The bullet gets its own sprite and block node, created before any
						// character block of the same paragraph, so it is the first block placed
						// in the paragraph sprite.
						if( 0 != AtlShape.BulletType )
						{
							// -1000 is a sentinel meaning "keep the top that AddSpriteForBulllet
							// computed". It survives when the shape is rotated or when any
							// automation call in the try block throws.
							int idx = -1000 ;
							try
							{
								if( 0 == AtlShape.RotationAngle )
								{
									// Example: group 2 height 30 and iDecent 6 give iGrpToConsider
									// 24. With a first group top of 100 and ascent 20, idx is 100
									// + 24 − 20 = 104. With fewer than two groups, iGrpToConsider
									// stays 0 and idx is 80.
									int iGrpToConsider = 0;
									if( 2 <= iHgtIdx )
									{
										int iHt = (int)AtlShape.get_GroupHeightHavingSameFormat( 2 );
										iGrpToConsider = iHt - iDecent ;
									}
									string fontName = AtlShape.get_GroupFontNameHavingSameFormatInTheLine ( 1 );
									int sizee = (int)AtlShape.get_GroupFontSizeHavingSameFormatInTheLine ( 1 );
									int ascent = (int)GetAscentPixels ( fontName , sizee );
									idx =  (int)AtlShape.get_GroupCoOrdinateTopHavingSameFormatInTheLine ( 1 );
									idx = idx + iGrpToConsider - ascent ;
								}
		
							}
							catch
							{
								idx = -1000 ;
							}

							structBlockNodeInfo blockInfo=new structBlockNodeInfo();
							AddSpriteForBulllet( theShapeInfo , ref theFlashXMLWriter_in , ref paragraphManip , ip ,
								ref blockInfo);

							if( -1000  != idx )
							{
								blockInfo.top = idx.ToString( CultureInfo.InvariantCulture ) ;
							}

							// The bullet block's character index is "0", so it sorts apart from
							// real characters, which start at 1.
							blockInfo.SetBlockInfo( blockInfo.left.ToString( CultureInfo.InvariantCulture ) ,
							blockInfo.top.ToString( CultureInfo.InvariantCulture ) ,
							"0" , blockInfo.m_sSpriteID ,"Text","");
							paragraphManip.CreateBlockNode( blockInfo );
				
						}

						// The second pass over the same lines emits the characters. It reuses
						// iAscent, iDecent and iFontSize from the scan above.
						for( int iLine = 1 ; ( iLine <= iLinesCountForPara && false == stopConversion ) ; iLine++ )
						{
							//get character information for each character
							int iWordsCountInTheLine = AtlShape.get_WordsCountInTheLine( iLine );
							AtlShape.CurrentLine = (short)iLine;

							for( int iWord = 1 ; ( iWord <= iWordsCountInTheLine && false == stopConversion ); iWord++ )
							{
									// iWordCounter counts words across the whole shape, not per
									// line or paragraph. It is incremented once per character-loop
									// entry, even if all the word's characters are later skipped.
									iWordCounter++;
								int iCharactersCountInTheWordInTheLine =	AtlShape.get_CharactersCountOnParaLineWord( ip , iLine , iWord );
								AtlShape.CurrentWord = (short)iWord;

								//get all the characters in the word
								for( int iChar =1 ;( iChar <= iCharactersCountInTheWordInTheLine && false == stopConversion )
									; iChar++ )
								{
									AtlShape.CurrentCharacter = (short)iChar;

									CallElementProcessingEvent( "Processing text information for line " + iLine + " of shape " + theShapeInfo.shapeID ) ;

									// Every character gets its own throw-away XML movie. It
									// becomes a separate SWF that the shape's main document
									// references.
									FlashXMLDocWriter writeFontXmlNode = new FlashXMLDocWriter();

									MovieAttributes movieAttribForFont = new MovieAttributes();
									// The movie settings are parsed from strings on each
									// character; a malformed frame rate, version, compression flag
									// or JPEG value throws here.
									movieAttribForFont.SetAttributes( 0 , 0 , 100 , 100 , float.Parse( m_sMovieFrameRate , CultureInfo.InvariantCulture ) ,
										byte.Parse( m_sMovieVersion ) , bool.Parse( m_sMovieCompressed )
										, Int32.Parse( m_sJpegCompression )   );

									writeFontXmlNode.CreateMovieHeaderNode( movieAttribForFont );

									string sCharacterText= AtlShape.get_CharacterTextOnParaLineWord 
										( ip , iLine , iWord , iChar  ); 

									// The hyperlink is read for the current character. A null or
									// empty result means no link, and
									// GetSldIndexFromHyperlinkSubAddress returning -1 is treated
									// below as "not a slide link".
									string hyperLinkText = AtlShape.get_CharHyperLinkOnParaLineWord ( iChar ) ;

									int sldIndex = -1;

									sldIndex = GetSldIndexFromHyperlinkSubAddress( hyperLinkText , m_iCurrentSlide , m_iSlidesCount );

									AtlShape.RetrieveFontInfoForTheCharacterOnParaLineWord( iChar );

									int fontUnderlined =
										AtlShape.CharacterFontUnderlineStatus;

									// fontSize is the size used to embed the font. It shrinks to
									// two thirds with integer arithmetic for subscript and again
									// for superscript: 18 becomes 12, and 8 if both flags are −1.
									int fontSize = (int)AtlShape.CharacterFontSize;
									int heightOFSpriteForUnderLine = 
										(int)AtlShape.get_CharacterHeightOnParaLineWord ( iChar );

									int leftBlock = (int)AtlShape.get_CharacterLeftOnParaLineWord ( iChar );
									int widthOfSpriteForUnderLine = 
										(int)AtlShape.get_CharacterWidthOnParaLineWord ( iChar );
									if(-1 ==  AtlShape.CharacterFontSubScriptStatus )
									{
										fontSize = fontSize * 2/3;
									}
									if(-1 ==  AtlShape.CharacterFontSuperScriptStatus )
									{
										fontSize = fontSize * 2/3;
									}

									
									if( 1 == iChar  )
									{
										int bullett = AtlShape.get_ParagraphBulletType( ip );

									}

									// Removes one trailing, then one leading, vertical tab (char
									// 11) or tab. For example "\tA\t" becomes "A", and a lone "\t"
									// becomes "", which the check below skips.
									int iLengthOfText = sCharacterText.Length ;
									if( 0 < iLengthOfText )
									{
										string str = "";

										str = sCharacterText.Substring( iLengthOfText - 1 , 1 );

										if( ( -1 != str.IndexOf( (char)11) ) || ( -1 != str.IndexOf( '\t') ) ) 
										{
											if( 1 == iLengthOfText )
											{
												sCharacterText = "";
											}
											else
											{
												sCharacterText = sCharacterText.Substring( 0 , iLengthOfText -1 );	
											}
										}
										
										iLengthOfText = sCharacterText.Length ;

										if( 0 < iLengthOfText )
										{
											str = sCharacterText.Substring( 0 , 1 );

											if( ( -1 != str.IndexOf( (char)11) ) || ( -1 != str.IndexOf( '\t') ) ) 
											{
												if( 1 == iLengthOfText )
												{
													sCharacterText = "";
												}
												else
												{
													sCharacterText = sCharacterText.Substring( 1 , iLengthOfText -1 );	
												}
											}
										}
									}

									sCharacterText = TrimExcludingSpace( sCharacterText );
									// Skipped characters still used a progress event and a movie
									// header, but no font, SWF or block node is produced for them.
									if( null == sCharacterText || "" == sCharacterText )
									{
										continue;
									}

									// The font ID leaves out the word index, so characters at the
									// same position in different words of one line share it. The
									// sprite ID below includes the word and is unique per
									// character.
									string textIDWithoutC = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + ip + "line" + iLine + "font" + iChar  ;
									
									int isUnicode = 0 ;
									// The regex matches any character above U+00FF. Typographic
									// quotes, dashes and the ellipsis are blanked in a copy only,
									// so text whose only non-Latin-1 characters are these still
									// gets isUnicode 0. The text itself is not changed.
									if( true == System.Text.RegularExpressions.Regex.IsMatch( sCharacterText , ".*[^\\u0000-\\u00FF].*" ) )
									{
										string src = sCharacterText;
				
										src = src.Replace( '“' , ' ' );
										src = src.Replace( '”' , ' ' );
										src = src.Replace( '’' , ' ' );
										src = src.Replace( '‘' , ' ' );

										src = src.Replace( '—' , ' ' );

										src = src.Replace( "…" , " " );
										src = src.Replace( "–" , " " );

									

										if( true == System.Text.RegularExpressions.Regex.IsMatch( src , ".*[^\\u0000-\\u00FF].*" ) )
										{
											isUnicode = 1 ;
										}

									}
									AddFontIntoMovieForLetterByLetterAndWordByWord( textIDWithoutC  ,
										AtlShape.CharacterFontName ,AtlShape.CharacterFontBoldStatus, AtlShape.CharacterFontItalicStatus ,
										AtlShape.CharacterFontUnderlineStatus, fontSize, ref writeFontXmlNode ,isUnicode);

									string textID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + ip + "line" + iLine
											+ "word" + iWord + "char" + iChar ;

									Text2NodeInfo text2NodeInfo = new Text2NodeInfo();
									bool bHyperLink = false;
									bHyperLink = (( "" != hyperLinkText ) && ( null != hyperLinkText ) );
									text2NodeInfo.alpha = 255;

									text2NodeInfo.contentText = sCharacterText;
									text2NodeInfo.fontID = textIDWithoutC ;
									text2NodeInfo.id = textID  ;
									text2NodeInfo.textAlignment = enumTextAlignment.staLeft;

									// The colour integer is split by Color.FromArgb(int). B, G and
									// R are then passed in reverse order, so the low byte becomes
									// red and the third byte blue. The hyperlink colour
									// (153,153,0) therefore comes out as red 0, green 153, blue
									// 153.
									System.Drawing.Color cCrlr = System.Drawing.Color.FromArgb( AtlShape.CharacterFontColor );
									
									if( bHyperLink )
									{
										cCrlr = System.Drawing.Color.FromArgb( 153 , 153 , 0 );
									}

									text2NodeInfo.textColor = System.Drawing.Color.FromArgb( 255 , cCrlr.B , cCrlr.G , cCrlr.R ); ;
									text2NodeInfo.left = 0 ;
									text2NodeInfo.top = 0 ;

									// Extra vertical offsets inside the character movie apply only
									// to rotated shapes or non-horizontal text frames; horizontal,
									// unrotated text stays at 0,0.
									if( 0 != AtlShape.RotationAngle 
                                        || 
                                        (int)enmorienation.other270 == AtlShape.TextFrameOrientation 
                                        || 
                                        (int)enmorienation.verticalText == AtlShape.TextFrameOrientation 
                                        || 
                                        (int)enmorienation.other180  == AtlShape.TextFrameOrientation 
                                        || 
                                        (int)enmorienation.verticalText == AtlShape.TextFrameOrientation 
                                        || 
                                        (int)enmorienation.other90 == AtlShape.TextFrameOrientation
                                        )
									{

										if( ((int)enmorienation.other270 == AtlShape.TextFrameOrientation 
                                            ||
                                             (int)enmorienation.verticalText == AtlShape.TextFrameOrientation )
										   )
										{
											// This lines up characters of smaller fonts with the
											// paragraph's largest ascent. For example, iAscent 20
											// and this font's ascent 15 give top 5.
											int tempSize = (int)AtlShape.CharacterFontSize;
											string tempName = AtlShape.CharacterFontName;

											int tempAscent = (int)GetAscentPixels( tempName , tempSize );
											int tempVal = iAscent - tempAscent;

											text2NodeInfo.top = tempVal;
										}
										else if( (int)enmorienation.other180 == AtlShape.TextFrameOrientation )
										{
											int tempSize = (int)AtlShape.CharacterFontSize;
											string tempName = AtlShape.CharacterFontName;

											int tempAscent = (int)GetAscentPixels( tempName , tempSize );
											int tempVal = iAscent - tempAscent;

											text2NodeInfo.top = tempVal;
										}
										else
										{
											// Example: iFontSize 20 and iDecent 4 give
											// possTopPlace 4 − 5.37 = −1.37. At a 60° rotation
											// this is multiplied by cos = 0.5, giving −0.685.
											// Because the value is not positive it is multiplied
											// by 1.5, giving −1.0275, so top becomes (int)1.0275 =
											// 1.
											double Coefficient = 0.2685;

											double val = Coefficient * iFontSize;

											double possTopPlace = iDecent - val;
											double possBottomPlace = 0;

											double radians = AtlShape.RotationAngle * ( System.Math.PI / 180.0 );
											double cosVal = System.Math.Cos ( radians );
											double sinVal = System.Math.Sin ( radians );


											possBottomPlace =  possTopPlace * cosVal;
											if( 0 < possTopPlace )
											{
												possBottomPlace /= 2;
											}
											else
											{
												possBottomPlace = possBottomPlace * 3 /2;
											}
											
									text2NodeInfo.top = (int)-possBottomPlace ;

										}

									}

									writeFontXmlNode.AddText2Node ( text2NodeInfo );

									// Underlined or linked characters are wrapped in an inner
									// sprite. It holds the text at depth 1 and a 1-unit-high line
									// one unit wider than the character at depth 2, moved down by
									// the character height. Linked characters also get a
									// transparent character-sized rectangle at depth 0.
									if(  0 != fontUnderlined || true == bHyperLink)
                                    {
										FillStyleNodeInfo fillInfoLine = new FillStyleNodeInfo();
										ShapeNodeInfo colorLineNode = new ShapeNodeInfo();
										colorLineNode.id = "idUnderline";
										colorLineNode.rectangle = new System.Drawing.Rectangle( 0 , 0 ,widthOfSpriteForUnderLine+ 1 , 1 );
										System.Drawing.Color clr = System.Drawing.Color.FromArgb( cCrlr.B , cCrlr.G , cCrlr.R );
										fillInfoLine.SetColorFillInfo(  clr ,false);
										colorLineNode.fillInfo = fillInfoLine;

										writeFontXmlNode.AddRectangleShapeNode( colorLineNode );

										string shpIDForBlankInfo = "shpBlankID";

										if( true == bHyperLink )
										{
											//Add a blank shape, so that the height info is taken care off

											FillStyleNodeInfo fillInfoBlank = new FillStyleNodeInfo();
											ShapeNodeInfo colorBlank = new ShapeNodeInfo();
											System.Drawing.Color clrTransparant = System.Drawing.Color.FromArgb( 0, 255, 255, 255) ;
											colorBlank.id = shpIDForBlankInfo;
											colorBlank.rectangle = new System.Drawing.Rectangle( 0 , 0 , widthOfSpriteForUnderLine   , heightOFSpriteForUnderLine );
											fillInfoBlank.SetColorFillInfo( clrTransparant, true );
											colorBlank.fillInfo = fillInfoBlank;
											writeFontXmlNode.AddRectangleShapeNode( colorBlank );
										}

										string underLineSpriteID = "sprtTxtWithUnderlineID";

										writeFontXmlNode.AddSpriteNode( underLineSpriteID );

										//Place the text 
										if( true == bHyperLink )
										{
											writeFontXmlNode.AddPlaceObjectNode( shpIDForBlankInfo , "0" , "Shape" , false );
										}
										writeFontXmlNode.AddPlaceObjectNode( text2NodeInfo.id , "1" , "Text" , false );
										writeFontXmlNode.AddPlaceObjectNode( colorLineNode.id , "2" , "Shape" , false );

										//Move the underline object down
										writeFontXmlNode.AddTranslateNode ( 0 , heightOFSpriteForUnderLine , false );

										writeFontXmlNode.AddPlaceObjectNode( underLineSpriteID , "1" , "Sprite" , true );

                                        // These shape scripts are added to the shape's outer
                                        // writer, theFlashXMLWriter_in, not to this character's
                                        // movie. They are added once for every underlined or
                                        // linked character.
                                        if (0 < theShapeInfo.PQP_ShapeType)
                                        {
                                            if (null != theShapeInfo.PQP_DynamicScript)
                                            {
                                                theFlashXMLWriter_in.AddSpriteScriptNode(theShapeInfo.PQP_DynamicScript, false); 
                                            }
                                            if (null != theShapeInfo.PQP_StaticScript)
                                            {
                                                theFlashXMLWriter_in.AddSpriteScriptNode(theShapeInfo.PQP_StaticScript, false);
                                            }
                                        }
										if( true == bHyperLink )
										{
											// Links that do not resolve to a slide open the
											// escaped URL in a new window. Slide links jump to
											// slide index + 1, since the player's frames start at
											// 1.
											if( -1 == sldIndex )
											{
												writeFontXmlNode.AddSpriteScriptNode ( "onClipEvent(release){ getURL(\"" + EscapeActionScriptStringLiteral( hyperLinkText ) + "\",\"_blank\"); }" , true );
											}
											else
											{
												writeFontXmlNode.AddSpriteScriptNode ( "onClipEvent(release){_global.PFPPres.gotoAndStop(" + (sldIndex +1 ) + "); }" , false );
											}
										}
									}
									else
									{
										// Plain characters are placed directly, with no wrapping
										// sprite.
										writeFontXmlNode.AddPlaceObjectNode( text2NodeInfo.id , "1" , "Text" , true );
									}

									if( 0 != AtlShape.RotationAngle 
                                        || 
                                        (int)enmorienation.other270 == AtlShape.TextFrameOrientation 
                                        || 
                                        (int)enmorienation.verticalText == AtlShape.TextFrameOrientation 
                                        || 
                                        (int)enmorienation.other180  == AtlShape.TextFrameOrientation 
                                        || 
                                        (int)enmorienation.verticalText == AtlShape.TextFrameOrientation 
                                        ||
                                        (int)enmorienation.other90 == AtlShape.TextFrameOrientation)
									{
										// The rotation undoes the shape angle and the frame
										// orientation. For example, a 30° shape with vertical text
										// gives −30 − 90 = −120.
										int angle = - (int)theShapeInfo.rotationAngle;

										if( (int)enmorienation.other270 == AtlShape.TextFrameOrientation 
                                            ||
                                            (int)enmorienation.verticalText == AtlShape.TextFrameOrientation )
										{
											angle -= 90;	
										}
										else if( (int)enmorienation.other180 == AtlShape.TextFrameOrientation )
										{
											angle -= 270;	
										}
										writeFontXmlNode.AddRotateNode ( angle , false );
									}

									// The folder is created on demand so SaveDocument can write.
									// Files are named after textID, so converting the same slide
									// and shape again writes to the same paths.
									string tempFolderForText = m_sPFPTempFolder + "PPTtoXML";
									if( false == Directory.Exists( tempFolderForText ) )
									{
										Directory.CreateDirectory( tempFolderForText );
									}
									string tempTextFile = Path.Combine(m_sPFPTempFolder, "PPTtoXML", textID + ".xml");
									string tempTextSwfFile = Path.Combine(m_sPFPTempFolder, "PPTtoXML", textID + ".swf");

									// Subscript characters are moved down inside their movie by
									// half the raw font size, for example 9 for an 18-point
									// character. This runs after any rotation node.
									if( -1 
                                        == 
                                        AtlShape.CharacterFontSubScriptStatus 
									  )
									{
										//move teh sprite

										int maxSHPCount = 10; 
										int val = 5;

										maxSHPCount = (int)AtlShape.CharacterFontSize;

										val = maxSHPCount /2;

										writeFontXmlNode.AddTranslateNode ( 0 , val , true );
									}

									writeFontXmlNode.SaveDocument ( tempTextFile );

									// The SWF path is registered in the main document under
									// textID. The block node below uses the same ID, and the
									// paragraph pass places it by that ID.
									XMLToFlashConverter textConverter = new XMLToFlashConverter();
									textConverter.SetFileNames ( tempTextFile , tempTextSwfFile );
									textConverter.StartConversion ();
									theFlashXMLWriter_in.AddExtSpriteNode(textID ,tempTextSwfFile );

									structBlockNodeInfo wordTextBlockInfo = new structBlockNodeInfo();

									int left = (int)AtlShape.get_CharacterLeftOnParaLineWord ( iChar );
									wordTextBlockInfo.m_iParagraphIndex = ip;
									wordTextBlockInfo.m_iLineIndex = iLine;
									wordTextBlockInfo.m_iWordIndex = iWordCounter;
									wordTextBlockInfo.m_iCharHeight = (int)AtlShape.get_CharacterHeightOnParaLineWord ( iChar );
									wordTextBlockInfo.m_iCharWidth = (int)AtlShape.get_CharacterWidthOnParaLineWord ( iChar );
									// The word width spans from the first character's left to the
									// last character's left. Only for the last word of a line is
									// the last character's width added. m_iLastWord is 1 only for
									// the last word of the paragraph's last line.
									wordTextBlockInfo.m_iWordWidth = (int)AtlShape.get_CharacterLeftOnParaLineWord ( iCharactersCountInTheWordInTheLine ) - (int)AtlShape.get_CharacterLeftOnParaLineWord ( 1 );
									wordTextBlockInfo.m_iLastWord = 0 ;
									if( iWord == iWordsCountInTheLine )
									{
										wordTextBlockInfo.m_iWordWidth = wordTextBlockInfo.m_iWordWidth + (int)AtlShape.get_CharacterWidthOnParaLineWord ( iCharactersCountInTheWordInTheLine );
										if( iLine == iLinesCountForPara )
										{
											wordTextBlockInfo.m_iLastWord = 1;
										}
									}

									wordTextBlockInfo.m_sSpriteID = textID ;
									

									
									int top = (int)AtlShape.get_CharacterTopOnParaLineWord ( iChar );


									// The block top puts the character's baseline at top + height
									// − iDecent, then goes up by this font's ascent. For example,
									// top 100, height 30, iDecent 6 and ascent 20 give 104.
									int height = (int)AtlShape.get_CharacterHeightOnParaLineWord ( iChar ) - iDecent;
									int actSize = (int)AtlShape.CharacterFontSize;
									string fontName = AtlShape.CharacterFontName;

									int ascent = (int)GetAscentPixels ( fontName , actSize );

									lBlockTop = top + height - ascent;

									if( 0	!= AtlShape.RotationAngle 
                                        || 
                                     (int)enmorienation.other270 == AtlShape.TextFrameOrientation 
                                     || 
                                     (int)enmorienation.verticalText == AtlShape.TextFrameOrientation 
                                     || 
                                     (int)enmorienation.other180  == AtlShape.TextFrameOrientation 
                                     || 
                                     (int)enmorienation.verticalText == AtlShape.TextFrameOrientation 
                                     || 
                                     (int)enmorienation.other90 == AtlShape.TextFrameOrientation
                                    )
									{
										float x1 = 0;
										float y1 = 0;
										float x2 = 0;
										float y2 = 0;
										float x3 = 0;
										float y3 = 0;
										float x4 = 0;
										float y4 = 0;
										// For rotated text, the block's origin comes from the
										// rotated bounds: corner 2 for other270 or vertical text,
										// corner 4 for other180. The other cases use the rotated
										// left/top, adjusted for baseline alignment.
										AtlShape.GetCharacterRotatedBounds( iChar , out x1 , out y1 , out x2 , out y2 , out x3 , out y3 , out x4 , out y4 );
										if( (int)enmorienation.other270 == AtlShape.TextFrameOrientation  ||
                                            (int)enmorienation.verticalText == AtlShape.TextFrameOrientation )
										{
											left = (int)x2;
											lBlockTop = (int)y2;
										}
										else if( (int)enmorienation.other180  == AtlShape.TextFrameOrientation )
										{
											left = (int)x4;
											lBlockTop = (int)y4;
										}
										else
										{
											left = (int)AtlShape.get_CharacterRotatedLeft ( iChar );
											lBlockTop = (int)AtlShape.get_CharacterRotatedTop ( iChar );

											int tempSize = (int)AtlShape.CharacterFontSize;
											string tempName = AtlShape.CharacterFontName;

											int tempAscent = (int)GetAscentPixels( tempName , tempSize );
											int tempVal = iAscent - tempAscent;

											// The ascent gap is turned along the rotation angle.
											// At 90° with tempVal 4, the top gains about 0 and the
											// left loses 4.
											double radians = AtlShape.RotationAngle * ( System.Math.PI / 180.0 );
											double cosVal = System.Math.Cos ( radians );
											double tempValForTop = tempVal * cosVal;
											lBlockTop += (int) tempValForTop ;

											double sinVal = System.Math.Sin ( radians );
											double tempValForLeft = tempVal * sinVal;
											left -= (int)tempValForLeft;
										}

									}

									// Positions are stored as invariant-culture strings; the
									// second pass reads them back with Int32.Parse.
									wordTextBlockInfo.SetBlockInfo( left.ToString( CultureInfo.InvariantCulture ) ,
									lBlockTop.ToString( CultureInfo.InvariantCulture ) , 
									iChar.ToString( CultureInfo.InvariantCulture ) , textID,"Text","");
									paragraphManip.CreateBlockNode ( wordTextBlockInfo ) ;
								}
							}
						}
			}
			// Reading mode must be started before the block nodes written above can be queried per
			// paragraph.
			paragraphManip.InitDocReading ();
		
			//add word sprites here
		for(int ip=1; ( ip<=paraCount && false == stopConversion); ip++)
		{
			structBlockNodeInfo blkInfo =new structBlockNodeInfo();

			string spriteForPara ="sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + ip + "sprt";
			paragraphManip.CurrentParagraphIndex = ip;
			// Paragraphs with no block nodes, for example ones whose characters were all skipped,
			// get no sprite.
			if(1 <= paragraphManip.GetBlockNodesCountInCurrentPara() )
			{
				int wordsCount = paragraphManip.GetBlockNodesCountInCurrentPara();
				int paraLeft = 0;
				int paraTop =0;

				paragraphManip.GetParagraphPosition( ref paraLeft , ref paraTop ); 

				theFlashXMLWriter_in.AddSpriteNode (spriteForPara, "export_" + spriteForPara );

				// Each block is placed at depth equal to its index. It is then moved by its offset
				// from the paragraph origin: a block at 150,80 in a paragraph at 100,50 is
				// translated by 50,30.
				for( int iBlkIdx = 1 ; ( iBlkIdx <= wordsCount && false == stopConversion ) ; iBlkIdx++ )
				{
					blkInfo = paragraphManip.GetBlockNodeInfo( iBlkIdx );
					theFlashXMLWriter_in.AddPlaceObjectNode ( blkInfo.id ,
						iBlkIdx.ToString( CultureInfo.InvariantCulture ) ,
						"Sprite" , false );

					int left2 = Int32.Parse( blkInfo.left ) - paraLeft;
					int top2 = Int32.Parse( blkInfo.top ) - paraTop;
					theFlashXMLWriter_in.AddTranslateNode ( left2 , top2 , false );
				}		
			}
			}
			}

        /// <summary>
        /// Escapes the link text so it can sit inside the double-quoted getURL string written
        /// above. Backslash, both quote marks, CR, LF and tab get short escapes. Other characters
        /// below space become \x plus two lowercase hex digits, so char 1 becomes "\x01". All other
        /// characters pass through unchanged.
        /// </summary>
        private static string EscapeActionScriptStringLiteral( string value )
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder( value.Length );
            foreach( char c in value )
            {
                switch( c )
                {
                    case '\\': sb.Append( "\\\\" ); break;
                    case '"': sb.Append( "\\\"" ); break;
                    case '\'': sb.Append( "\\'" ); break;
                    case '\r': sb.Append( "\\r" ); break;
                    case '\n': sb.Append( "\\n" ); break;
                    case '\t': sb.Append( "\\t" ); break;
                    default:
                        if( c < ' ' )
                        {
                            sb.Append( "\\x" ).Append( ( (int)c ).ToString( "x2", CultureInfo.InvariantCulture ) );
                        }
                        else
                        {
                            sb.Append( c );
                        }
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
