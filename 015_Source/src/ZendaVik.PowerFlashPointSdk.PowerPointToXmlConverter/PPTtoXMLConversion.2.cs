/*
 * Converts one PowerPoint slide into the data behind a Flash XML file. It drives COM automation
 * objects to render the slide background to a JPG. It then walks every visible shape, filling a
 * ShapeInfo record with position, text, hyperlink, animation, media and image details, and stores
 * it in m_shapeInfoList. Along the way it exports shape images as PNG or EMF and turns GIFs,
 * videos and embedded Flash movies into SWF files. CreateFlashXMLFile then writes the result. The
 * helpers read shared class fields set here, such as m_iCurrentSlide, m_sPublishedFilesPath and
 * m_currentShapeRect. The loop stops early when stopConversion is set or the
 * m_EventContinueConversion handle is not signalled.
 */
using System;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using ATL_PPTAutomation;
using ATL_PPTXAutomation;
using ATL_VideoProcessor;
using ZendaVik.PowerFlashPointSDK.PFPGeneralFunctions;
using ZendaVik.PowerFlashPointSDK.PFPXmlGenerator;
using ZendaVik.Utils.ErrorTracker;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.Utils.GeneralFunctions;
using ZendaVik.Utils.XML;
using IMAGELIBLib;
using MsoFillType = Microsoft.Office.Core.MsoFillType;
using PpPlaceholderType = Microsoft.Office.Interop.PowerPoint.PpPlaceholderType;
using Microsoft.Win32;
using System.Globalization;
//adding the usings for PPT2007 convertor
using System.Drawing.Drawing2D;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        /// <function>ConvertSlideIntoFlashXML</function>
        /// <summary>
        ///     converts information of indexed slide into flash ( swf or xml) file
        /// </summary>
        /// <param name="iSlideIndex_in">index of slide from powerpoint presentation
        ///     that needes to be converted to flash 
        /// </param>
        /// <param name="sSlideXMLFileName_in">name of XML file to create on disk
        ///     that represents indexed slide from powerpoint presentation that needes to be converted to flash 
        /// </param>
        public int ConvertSlideIntoFlashXML(int iSlideIndex_in, string sSlideXMLFileName_in, int slideNumber, string m_sPFPIntermediateXmlPath)
        {
            #region variable declarations and initialization
            //----------------------------------------------------------------
            string sSlideBackgroundImageFileNameWitPath = "", sShapeImageFileWithPath = "";
            // Returns 0 when m_EventContinueConversion is unsignalled after the shape loop, so no
            // XML is written in that case. Returns 1 after CreateFlashXMLFile has run, including
            // when the loop ended early through stopConversion.
            string sImageInfoXMLString = "";
            string sShapeCoOrdinates = "";
            int iTotalShapesCount;

            // A new slide automation object is created on every call. theShapeObject1 is viewed
            // through the ShapeMgmt2 interface, which gives tags, visibility, text and OLE
            // details. The theShapeObject field handles geometry and image export.
            ATL_PPTAutomation.SlideMgmtClass theSlideObject = new ATL_PPTAutomation.SlideMgmtClass();
            ATL_PPTAutomation.ShapeMgmt2 theShapeObject1 = (ATL_PPTAutomation.ShapeMgmt2)new ATL_PPTAutomation.ShapeMgmtClass();

            string sIdArray = "";
            #endregion

            // Cleared at the start so that a stop requested during an earlier conversion does not
            // end this one; the shape loop tests it on every pass.
            stopConversion = false;

            // Automation has to start before CurrentSlide is set, and every later slide or shape
            // query reads from this slide. On PowerPoint 12 and later, the PPTX shape object is
            // pointed at the same slide so its image and WordArt queries match.
            theSlideObject.StartAutomation();
            theSlideObject.CurrentSlide = (short)iSlideIndex_in;
            if (m_iPowerPointVersion >= 12)
                thePPTXShapeObject.CurrentSlide = (short)iSlideIndex_in;

            // Kept in fields so that the helper methods and CreateFlashXMLFile can read them.
            // m_iCurrentSlide is the PowerPoint slide index. m_iCurrentSlideNumber is the caller's
            // number, and a value of 0 triggers the separate first-slide movie below.
            m_iSlidesCount = theSlideObject.TotalSlidesCount;
            m_iCurrentSlide = iSlideIndex_in;
            m_iCurrentSlideNumber = slideNumber;

            // The lookup file is given before SlideTransitionName is read. A null or empty name
            // counts as no transition.
            theSlideObject.SlideTransEffectNameFilePath = Path.Combine(pfpTargetFolder, "SupportFiles", "transitionidtoeffectnames.txt");
            if (theSlideObject.SlideTransitionName != null && theSlideObject.SlideTransitionName != "") //If no transition applied, then the name will be empty
                m_bTransitionApplied = true;
            else
                m_bTransitionApplied = false;

            // A negative time turns auto-advance off. A zero time keeps it on but is raised to 1,
            // and a positive time is kept. For example, -1 gives no auto-advance, 0 gives
            // auto-advance with 1, and 2.5 gives auto-advance with 2.5.
            m_fSlideAutoAdvaceTime = theSlideObject.AutomaticAdvanceTime;
            if (m_fSlideAutoAdvaceTime >= 0)
            {
                m_bAutoAdvance = true;
                if (m_fSlideAutoAdvaceTime == 0)
                    m_fSlideAutoAdvaceTime = 1; //Hard set
            }
            else
            {
                m_bAutoAdvance = false;
            }


            #region get slide's background image
            // For slide 3 this builds <temp>\Temp\Slides\3SlideBackgroundImag.jpg. The background
            // is always recorded as a picture pointing at this file.
            sSlideBackgroundImageFileNameWitPath = Path.Combine(m_sPFPTempFolder, "Temp") + Path.DirectorySeparatorChar;
            sSlideBackgroundImageFileNameWitPath = Path.Combine(sSlideBackgroundImageFileNameWitPath, "Slides") + Path.DirectorySeparatorChar;
            sSlideBackgroundImageFileNameWitPath += iSlideIndex_in.ToString(CultureInfo.InvariantCulture) + "SlideBackgroundImag.jpg";

            m_theSlideBackgroundInfo.m_enmBackgroundType = enumSlideBackgroundType.Picture;
            m_theSlideBackgroundInfo.m_sBackgroundImageFileName = sSlideBackgroundImageFileNameWitPath;

            theSlideObject.ImgFileNameWithPath = sSlideBackgroundImageFileNameWitPath;
            // The first export hides only shapes with a custom-animation entrance, so the JPG
            // still shows static shapes. CreateSeparateMovieForFirstSlide runs while that image
            // exists. The second export, with every shape hidden, overwrites the same file with a
            // background-only picture, so the first-slide call must stay between the two saves.
            // Showing all shapes afterwards restores the slide for the shape pass.
            theSlideObject.HideAllShapesOnTheCurrentSlideHavingCAEntrance();
            theSlideObject.SaveAsJPG((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
            if (m_iCurrentSlideNumber == 0)
            {
                CreateSeparateMovieForFirstSlide();
            }
            theSlideObject.ShowAllShapesOnTheCurrentSlide();
            theSlideObject.HideAllShapesOnTheCurrentSlide();

            theSlideObject.SaveAsJPG((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
            theSlideObject.ShowAllShapesOnTheCurrentSlide();

            // Before version 12, shape coordinates come from the published HTML. The slide's
            // image-tag XML is passed to theShapeObject for that purpose. From version 12 on, the
            // publish path is rebuilt under Temp\Publish plus the media path instead.
            if (m_iPowerPointVersion < 12)
            {
                theSlideObject.PublishedPresentationFolderPath = m_sPublishedFilesPath;
                string htmlPath = theSlideObject.SlideNameFromPublishedXMLFile;

                sImageInfoXMLString = theSlideObject.ImageInfoXMLStringForRetrievingTheShapeCoOrdinates;
                theShapeObject.ImgTagStrings = sImageInfoXMLString;
            }
            else
            {
                m_sPublishedFilesPath = Path.Combine(m_sPFPTempFolder, "Temp", "Publish", m_sMediaPath);
            }

            #endregion

            //----------------------------------------------------------------
            m_followMasterBg = theSlideObject.FollowMasterBackground;

            // Also stored in a field so progress reporting knows how many shapes the slide has.
            iTotalShapesCount = theSlideObject.TotalShapesCount;

            m_iTotalShapesCount = iTotalShapesCount; // this is used by for the SWF scout reporting;


            // The lists are per slide. Shape records are keyed by shape ID string, so they must
            // start empty before the loop adds entries.
            m_shapeInfoList.Clear();
            m_fontInfoList.Clear();

            theShapeObject1.StartAutomation();


            //V3.09 sorting shapes in ppt 2007 with using a property"ShapeIDsArray"
            if (12 == m_iPowerPointVersion)    //ppt 2007
            {
                // Only exactly version 12 passes the slide's ordered shape ID list to the shape
                // object; other versions leave its order alone.
                sIdArray = theSlideObject.ShapeIDsArray;
                theShapeObject.ShapeIDsArray = sIdArray;
            }



            // Both shape objects must point at the same slide, publish folder and custom-animation
            // database before any CurrentShape is set inside the loop.
            theShapeObject.CurrentSlide = (short)iSlideIndex_in;
            theShapeObject.PublishPath = m_sPublishedFilesPath;
            theShapeObject1.PublishPath = m_sPublishedFilesPath;
            theShapeObject1.CurrentSlide = (short)iSlideIndex_in;
            theShapeObject1.CustomAnimationEffectsDatabasePath = Path.Combine(pfpTargetFolder, "SupportFiles", "PPT_CustomAnimations.ini");
            theShapeObject.CustomAnimationEffectsDatabasePath = Path.Combine(pfpTargetFolder, "SupportFiles", "PPT_CustomAnimations.ini");

            try
            {
                // The settings file is loaded only when it exists in the user's roaming
                // application data folder. Any failure is swallowed, so settingsDoc keeps whatever
                // value it had before.
                m_sSettingsXMLfile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\PowerFlashPoint\\" + "settings.xml";
                if (File.Exists(m_sSettingsXMLfile))
                {
                    settingsDoc = new SettingsDoc();
                    settingsDoc.LoadSettingsDoc(m_sSettingsXMLfile);
                }
            }
            catch { }

            // Flash depth offset for shapes. With one SWF per slide it is raised by the number of
            // sounds on the slide; for example, 2 sounds give a starting offset of 7.
            int iShapeDepth = 5;

            if (m_bCreateSingleSWFPerSlide)
            {
                if (m_iPowerPointVersion < 12)
                    iShapeDepth = iShapeDepth + m_soundInfoManip.GetNumberOfSoundsInThisSlide(m_iCurrentSlide);
                else
                    iShapeDepth = iShapeDepth + m_soundInfoManip2007.GetNumberOfSoundsInThisSlide(m_iCurrentSlide);
            }

            // Only versions before 12 read the original published HTM. Double quotes are removed
            // so that ConvertGifToSwfForPPT2003 can find src= and title= values without quote
            // characters.
            string sImgInfoStringOfOriginalHTM = "";
            if (m_iPowerPointVersion < 12)
            {
                sImgInfoStringOfOriginalHTM = theShapeObject.PublishedSlideHTMContentsOfOriginalPresentation;
                sImgInfoStringOfOriginalHTM = sImgInfoStringOfOriginalHTM.Replace("\"", "");
            }

            // Shape indexes are 1-based. WaitOne(0) only polls the event without blocking, and an
            // unsignalled event breaks out here and at several later checkpoints. A shape
            // abandoned mid-way is never added to m_shapeInfoList.
            for (int iShpIndex = 1; (iShpIndex <= iTotalShapesCount) && (!stopConversion); iShpIndex++)
            {
                if (!m_EventContinueConversion.WaitOne(0, false)) break;

                {
                    {
                        // These text-layout fields are shared with other methods of the class and
                        // are reset so that no values carry over from the previous shape.
                        m_sShapeTranslateLeft = "";
                        m_sShapeTranslateTop = "";
                        m_iStartingCharPosition = 1;
                        m_iNumberOfTextParagraphs = 1;
                        m_theTextInfo.iCurrentCharTopMargin = 0;
                        m_theTextInfo.iDistBetCurrentAndLastCharLeft = 0;
                        m_theTextInfo.iDistBetFirstAndLastCharLeft = 0;
                        m_theTextInfo.iDistBetShapeAndFirstCharLeft = 0;
                        m_theTextInfo.iShapeHeight = 0;
                        m_theTextInfo.iShapeLeft = 0;
                        m_theTextInfo.iShapeWidth = 0;
                        m_theTextInfo.iShapeTop = 0;
                        m_theTextInfo.iValueToCenterAnimation = 0;
                        ShapeInfo theShapeInfo = new ShapeInfo();
                        // Both automation objects must select the same shape, because the record
                        // mixes properties read from each.
                        theShapeObject.CurrentShape = (short)iShpIndex;
                        theShapeObject1.CurrentShape = (short)iShpIndex;
                        // -1 is the COM true value, so hidden shapes are skipped entirely and get
                        // no record.
                        if (theShapeObject1.Visible == -1)
                        {

                            // WordArt status is only available through the PPTX object; earlier
                            // versions always record 0.
                            if (m_iPowerPointVersion >= 12)
                            {
                                thePPTXShapeObject.CurrentShape = (short)iShpIndex;
                                theShapeInfo.IsWordArtApplied = thePPTXShapeObject.IsWordArt;
                            }
                            else
                            {
                                theShapeInfo.IsWordArtApplied = 0;
                            }


                            // The PQP_SHAPE_TYPE tag must be numeric when present, because
                            // short.Parse throws otherwise and the exception leaves this method.
                            // The script tags are read only when the type tag exists.
                            string sPQP_ShapeType = theShapeObject1.get_TagValue("PQP_SHAPE_TYPE");
                            if (0 < sPQP_ShapeType.Length)
                            {
                                theShapeInfo.PQP_ShapeType = short.Parse(sPQP_ShapeType);
                                string sPQP_StaticScript = theShapeObject1.get_TagValue("PQP_STATIC_SCRIPT");
                                if (0 < sPQP_StaticScript.Length)
                                    theShapeInfo.PQP_StaticScript = sPQP_StaticScript;

                                string sPQP_DynamicScript = theShapeObject1.get_TagValue("PQP_DYNAMIC_SCRIPT");
                                if (0 < sPQP_DynamicScript.Length)
                                    theShapeInfo.PQP_DynamicScript = sPQP_DynamicScript;
                            }

                            // Progress notifications for the caller; they do not change any shape
                            // data.
                            CallShapeProcessingEvent(iShpIndex);

                            CallElementProcessingEvent("Retrieving information from shape " + theShapeObject1.ID);
                            theShapeInfo.shapeIndex = iShpIndex;
                            theShapeInfo.autoShape = theShapeObject1.IsAutoShape;
                            theShapeInfo.autoShapeType = theShapeObject1.AutoShapeType;
                            theShapeInfo.shapeID = theShapeObject1.ID.ToString(CultureInfo.InvariantCulture);
                            // A repeated ID gets "999" put in front, so a second shape with ID 12
                            // is keyed "99912". The check is made only once per shape, and the
                            // same key is later used in the image file names and intermediate-XML
                            // lookups.
                            if (m_shapeInfoList.ContainsKey(theShapeInfo.shapeID))
                            {
                                theShapeInfo.shapeID = "999" + theShapeInfo.shapeID;
                            }
                            theShapeInfo.shapeType = theShapeObject1.ShapeType;
                            theShapeInfo.shapeName = theShapeObject1.ShapeName;
                            // The placeholder type is parsed only for type code "14". For all
                            // other shapes it keeps its default value, which the EMF test below
                            // compares against.
                            if (theShapeInfo.shapeType == "14")//PlaceHolder
                                theShapeInfo.placeHolderType = (PpPlaceholderType)int.Parse(theShapeObject1.PlaceHolderType);

                            theShapeInfo.shapeTransparencyPercentage = theShapeObject1.TransparencyPercentage;

                            // This may come back empty, in which case it is rebuilt from Left,
                            // Top, Width and Height further down.
                            sShapeCoOrdinates = theShapeObject.ShapeCoOrdinates;

                            // Stored with the invariant culture so that the float.Parse calls
                            // later in the loop read them back the same way under any locale.
                            theShapeInfo.Left = theShapeObject.Left.ToString(CultureInfo.InvariantCulture);
                            theShapeInfo.Top = theShapeObject.Top.ToString(CultureInfo.InvariantCulture);
                            theShapeInfo.Width = theShapeObject.Width.ToString(CultureInfo.InvariantCulture);
                            theShapeInfo.Height = theShapeObject.Height.ToString(CultureInfo.InvariantCulture);

                            if (!m_EventContinueConversion.WaitOne(0, false)) break;

                            try
                            {
                                // -1 means the hyperlink does not target a slide. A non-empty
                                // sub-address is resolved against the current slide index and the
                                // slide total. Any failure is swallowed and leaves the values read
                                // so far.
                                theShapeInfo.shapeHyperLinkSubAddressToTheSld = -1;
                                theShapeInfo.shapeHyperLink = theShapeObject.ShapeHyperLink;
                                string sHyperLinkSubAddress = theShapeObject.ShapeHyperLinkSubAddress;

                                if ((sHyperLinkSubAddress != "") && (sHyperLinkSubAddress != null))
                                {
                                    theShapeInfo.shapeHyperLinkSubAddressToTheSld = GetSldIndexFromHyperlinkSubAddress(sHyperLinkSubAddress, iSlideIndex_in, theSlideObject.TotalSlidesCount);
                                }

                            }
                            catch { }

                            // Truncated to int here, and overwritten later from either the
                            // PowerPoint geometry or the exported image rectangle.
                            m_currentShapeRect.left = (int)theShapeObject.Left;
                            m_currentShapeRect.top = (int)theShapeObject.Top;
                            theShapeInfo.shapeIsCustomAnimated = theShapeObject1.IsCustomAnimationApplied;
                            theShapeInfo.Text = theShapeObject1.TextAssociatedWithShape;

                            // check if shape contains any Unicode characters

                            if (Regex.IsMatch(theShapeInfo.Text, @".*[^\u0000-\u00FF].*") == true)
                            {
                                // Reached when the text has any character above U+00FF. Curly
                                // quotes, dashes and the ellipsis are turned into spaces on a copy
                                // only, and theShapeInfo.Text stays unchanged. For example, “Hi”
                                // contains nothing else outside Latin-1, so the flag becomes 0.
                                // Any other such character leads to the checks below.
                                string TextChanngedString = theShapeInfo.Text;
                                TextChanngedString = TextChanngedString.Replace('“', ' ');
                                TextChanngedString = TextChanngedString.Replace('”', ' ');
                                TextChanngedString = TextChanngedString.Replace('’', ' ');
                                TextChanngedString = TextChanngedString.Replace('‘', ' ');
                                TextChanngedString = TextChanngedString.Replace('—', ' ');
                                TextChanngedString = TextChanngedString.Replace("…", " ");
                                TextChanngedString = TextChanngedString.Replace("–", " ");
                                if (Regex.IsMatch(TextChanngedString, @".*[^\u0000-\u00FF].*") == false)
                                {
                                    theShapeInfo.IsNonAsciiCOntents = 0;  // only typographic punctuation outside Latin-1
                                }
                                else if (MadeAllUnicodesToImage == false)
                                {

                                    // Tested on the original text. Characters in U+0590–U+074F set
                                    // the flag directly. Other scripts set it only when the
                                    // intermediate XML marks the shape as an equation.
                                    if (Regex.IsMatch(theShapeInfo.Text, @".*[\u0590-\u074F].*") == true)  // Hebrew, Arabic or Syriac text
                                    {
                                        theShapeInfo.IsNonAsciiCOntents = 1;
                                    }
                                    else
                                    {
                                        // The lookup uses the slide index and the record's shape
                                        // ID, including any "999" prefix added above.
                                        int bIsEquationShape = theShapeObject.get_ShapeEquationStatusFromInterMediateXML(m_sPFPIntermediateXmlPath,
                                                                    m_iCurrentSlide.ToString(CultureInfo.InvariantCulture),
                                                                       theShapeInfo.shapeID
                                                                       );

                                        if (bIsEquationShape == 1)
                                        {

                                            theShapeInfo.IsNonAsciiCOntents = 1;
                                        }
                                        else
                                        {

                                            theShapeInfo.IsNonAsciiCOntents = 0;
                                        }
                                    }


                                }
                                else //MadeAllUnicodesToImage==true
                                {
                                    // With MadeAllUnicodesToImage set, any text with characters
                                    // left outside Latin-1 is flagged.
                                    theShapeInfo.IsNonAsciiCOntents = 1;



                                }

                            }
                            else
                            {
                                // equation shapes are converted into images
                                if (m_iPowerPointVersion > 12)
                                {
                                    // Text that is entirely Latin-1 is still flagged when the
                                    // intermediate XML marks the shape as an equation, but only
                                    // above version 12. Version 12 and below always get 0 here.
                                    int bIsEquationShape = theShapeObject.get_ShapeEquationStatusFromInterMediateXML(m_sPFPIntermediateXmlPath,
                                                                m_iCurrentSlide.ToString(CultureInfo.InvariantCulture),
                                                                   theShapeInfo.shapeID
                                                                   );
                                    if (bIsEquationShape == 1)// huge equatin
                                    {
                                        theShapeInfo.IsNonAsciiCOntents = 1;
                                    }
                                    else
                                    {
                                        theShapeInfo.IsNonAsciiCOntents = 0;
                                    }
                                }
                                else
                                {
                                    theShapeInfo.IsNonAsciiCOntents = 0;
                                }

                            }

                            theShapeInfo.fillType = (MsoFillType)theShapeObject.FillType;
                            theShapeInfo.groupedItemsCount = theShapeObject1.GroupedItems;
                            theShapeInfo.iWordsCount = theShapeObject1.WordsCount;
                            theShapeInfo.iCharactersCount = theShapeObject1.CharactersCount;
                            theShapeInfo.fillVisible = theShapeObject1.FillVisible;
                            theShapeInfo.lineVisible = theShapeObject1.LineVisible;
                            // Each shape reserves one depth per paragraph, or one if it has none.
                            // Starting from offset 5, shape 1 with 3 paragraphs gets depth 6 and
                            // the offset becomes 8, giving a maximum of 9. Shape 2 with no
                            // paragraphs then gets depth 10, and the maximum becomes 11.
                            theShapeInfo.shapeDepth = iShpIndex + iShapeDepth;
                            //updating shape depth as per the paragraph count
                            if (theShapeObject1.ParagraphsCount == 0)
                            {
                                iShapeDepth = iShapeDepth + 1;
                            }
                            else
                            {
                                iShapeDepth = iShapeDepth + theShapeObject1.ParagraphsCount;
                            }
                            m_iMaxDepthofCurentSlide = (iShpIndex + iShapeDepth);
                            // position settings
                            if (sShapeCoOrdinates == null || "" == sShapeCoOrdinates)
                            {
                                sShapeCoOrdinates = theShapeInfo.Left + " " + theShapeInfo.Top +
                                                     " " + theShapeInfo.Width + " " + theShapeInfo.Height + " ";
                            }

                            // Rotation and alternative text are read only after this checkpoint;
                            // alternative text is also used in the 2007 GIF progress message.
                            if (!m_EventContinueConversion.WaitOne(0, false)) break;
                            {
                                theShapeInfo.rotationAngle = theShapeObject1.RotationAngle;
                                theShapeInfo.alternativeText = theShapeObject1.alternativeText;
                            }

                            {
                                string sPicName1 = "";
                                // Picture shapes may hold animated GIFs. Before version 12 the GIF
                                // is found in the original HTM text. Later versions look the image
                                // name up in the intermediate XML and convert it only when the
                                // name ends in lower-case "gif".
                                if (theShapeInfo.shapeType == "13")//MsoShapeType.msoPicture
                                {
                                    if (m_iPowerPointVersion < 12)
                                    {
                                        if (sImgInfoStringOfOriginalHTM != "")
                                        {
                                            ConvertGifToSwfForPPT2003(sImgInfoStringOfOriginalHTM, sImageInfoXMLString, ref theShapeInfo);
                                        }
                                    }
                                    else
                                    {
                                        sPicName1 = theShapeObject.get_ImagePathNameFromInterMediateXML(m_sPFPIntermediateXmlPath, m_iCurrentSlide.ToString(CultureInfo.InvariantCulture), theShapeInfo.shapeID);


                                        if (sPicName1 != "")
                                            if (sPicName1.Substring(sPicName1.Length - 3, 3) == "gif")
                                                ConvertGifToSwfForPPT2007(sPicName1, ref theShapeInfo, m_iCurrentSlide);
                                    }







                                }
                                // Type code "11" reads a linked media path. A failed read leaves
                                // the name empty, and only names ending in lower-case "gif" are
                                // sent to GifToSwf.
                                if (theShapeInfo.shapeType == "11")//MsoShapeType.msoMedia
                                {
                                    try
                                    {
                                        sPicName1 = theShapeObject1.filePath_linkedMedia;
                                    }
                                    catch { }

                                    if (sPicName1 != "")
                                        if (sPicName1.Substring(sPicName1.Length - 3, 3) == "gif")
                                        {
                                            CallElementProcessingEvent("Converting GIF:" + sPicName1);
                                            GifToSwf(sPicName1, ref theShapeInfo);
                                        }
                                }
                            }

                            // No separator is added before "PPTtoXML", so m_sPFPTempFolder must
                            // already end in one. With C:\T\ the base becomes
                            // C:\T\PPTtoXML\slide3_shp12, and each exporter adds its own
                            // extension. Creating the directory again for every shape is harmless
                            // when it already exists.
                            sShapeImageFileWithPath = m_sPFPTempFolder;
                            sShapeImageFileWithPath += "PPTtoXML";
                            Directory.CreateDirectory(sShapeImageFileWithPath);

                            GeneralFunctions.AppendSlashIfNecessary(ref sShapeImageFileWithPath);
                            sShapeImageFileWithPath += "slide" + iSlideIndex_in.ToString(CultureInfo.InvariantCulture) + "_shp" + theShapeInfo.shapeID;
                            theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved = sShapeImageFileWithPath;

                            if (!m_EventContinueConversion.WaitOne(0, false)) break;


                            // On version 12 and later, iEnableCts is 0 for WordArt that is not
                            // type "13", for type "6" groups at or above MAX_SHP_COUNT_FOR_GRP_OP
                            // items, and for shapes flagged as non-Latin-1. The value is passed
                            // straight to the PNG export call.
                            bool bShapeConvertedAsPNG = false;
                            if (m_bSaveShapeAsPNG)
                            {
                                try
                                {

                                    int iEnableCts = 1;
                                    string pngName = theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved + ".png";

                                    if (m_iPowerPointVersion >= 12)
                                    {
                                        if ((1 == theShapeInfo.IsWordArtApplied && "13" != theShapeInfo.shapeType) ||
                                         ("6" == theShapeInfo.shapeType && theShapeInfo.groupedItemsCount >= MAX_SHP_COUNT_FOR_GRP_OP) ||
                                         1 == theShapeInfo.IsNonAsciiCOntents)
                                            iEnableCts = 0;
                                    }

                                    // When the dimensions can be read directly, a plain PNG is
                                    // saved and the flag stays false, so PowerPoint's own geometry
                                    // is used below. Otherwise, type "19" before version 12 goes
                                    // through an EMF that IMAGELIBLib re-saves as the PNG, and all
                                    // other shapes use the exporter that also computes the image
                                    // rectangle.
                                    if (ReadDimensionOfThisShapeWithotCalculation(theShapeObject))
                                    {
                                        theShapeObject.SaveShapeAsPNG((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
                                        bShapeConvertedAsPNG = false;
                                    }
                                    else
                                    {
                                        if (theShapeObject.ShapeType == "19" && m_iPowerPointVersion < 12) //MSO_SHP_TYPE_CANVAS
                                        {
                                            theShapeObject.SaveShapeAsEMF((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
                                            IMAGELIBLib.image theIMG1 = new IMAGELIBLib.image();
                                            theIMG1.Load(theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved + ".EMF", 9);
                                            theIMG1.Save(pngName, 3);
                                            theShapeObject.CalculateRectOnSlideForShapeIMG(0);
                                        }
                                        else
                                        {
                                            int width = (int)theSlideObject.SlideWidth;
                                            int height = (int)theSlideObject.SlideHeight;
                                            if (m_iPowerPointVersion >= 12)
                                            {
                                                // Some shapes are rendered on a larger area: type
                                                // "6" gets 200% extra, and type "24" or WordArt that
                                                // is not a picture gets 100% extra. On a 720×540
                                                // slide, a group is rendered at 2160×1620 and
                                                // WordArt at 1440×1080.
                                                int iExtraPercent = 100;
                                                if ("6" == theShapeObject.ShapeType || "24" == theShapeObject.ShapeType
                                                    || (1 == theShapeInfo.IsWordArtApplied && "13" != theShapeInfo.shapeType))
                                                {
                                                    if ("6" == theShapeObject.ShapeType)
                                                        iExtraPercent = 200;

                                                    width = (int)(theSlideObject.SlideWidth + (theSlideObject.SlideWidth * iExtraPercent / 100));
                                                    height = (int)(theSlideObject.SlideHeight + (theSlideObject.SlideHeight * iExtraPercent / 100));
                                                }
                                                thePPTXShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved = theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved;
                                                thePPTXShapeObject.SaveShapeAsPNGAndCalcThePNGRectOnSlide(width, height, iEnableCts);
                                            }
                                            else
                                                theShapeObject.SaveShapeAsPNGAndCalcThePNGRectOnSlide(width, height, iEnableCts);
                                        }

                                        // True means the geometry below comes from the exported
                                        // image rectangle. An exception anywhere in this block is
                                        // swallowed and leaves the flag at the value it had when
                                        // the error occurred.
                                        bShapeConvertedAsPNG = true;
                                    }
                                }
                                catch
                                {
                                }
                            }

                            if (!m_EventContinueConversion.WaitOne(0, false)) break;


                            // With EMF output enabled, shapes with transparency, picture fill or
                            // the listed type codes are still saved as PNG. Because && binds
                            // tighter than ||, the "14" test applies only to the org-chart or
                            // object placeholder condition.
                            if (m_bSaveShapeAsEMF)
                            {
                                if (theShapeInfo.shapeTransparencyPercentage > 0 ||
                                    "13" == theShapeObject.ShapeType ||
                                    "6" == theShapeInfo.shapeType ||
                                    "15" == theShapeInfo.shapeType ||
                                    "7" == theShapeInfo.shapeType || // MSO_SHP_TYPE_CHART
                                    theShapeInfo.fillType == MsoFillType.msoFillPicture ||
                                    (theShapeInfo.placeHolderType == PpPlaceholderType.ppPlaceholderOrgChart || theShapeInfo.placeHolderType == PpPlaceholderType.ppPlaceholderObject)
                                    && "14" == theShapeInfo.shapeType)
                                {
                                    theShapeObject.SaveShapeAsPNG((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
                                }
                                else
                                {
                                    theShapeObject.SaveShapeAsEMF((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
                                }
                            }
                            theShapeInfo.shapeFillStyle = "2";
                            // Without an image rectangle, the dimensions are the PowerPoint values
                            // rounded, while the current rect truncates them. For example, a Left
                            // of "100.6" gives a dimension left of 101 but a rect left of 100.
                            if (false == bShapeConvertedAsPNG)
                            {
                                theShapeInfo.shapeDimension.left = (int)System.Math.Round(float.Parse(theShapeInfo.Left, CultureInfo.InvariantCulture));
                                theShapeInfo.shapeDimension.top = (int)System.Math.Round(float.Parse(theShapeInfo.Top, CultureInfo.InvariantCulture));
                                theShapeInfo.shapeDimension.width = (int)System.Math.Round(float.Parse(theShapeInfo.Width, CultureInfo.InvariantCulture));
                                theShapeInfo.shapeDimension.height = (int)System.Math.Round(float.Parse(theShapeInfo.Height, CultureInfo.InvariantCulture));
                                m_currentShapeRect.left = (int)float.Parse(theShapeInfo.Left, CultureInfo.InvariantCulture);
                                m_currentShapeRect.top = (int)float.Parse(theShapeInfo.Top, CultureInfo.InvariantCulture);

                                // For type "16", a video path that does not exist on disk is
                                // replaced by the path recorded in the intermediate XML before
                                // conversion to SWF.
                                if ("16" == theShapeObject.ShapeType)
                                {
                                    string sMediaName = theShapeObject.VideoFilePath;
                                    if (!System.IO.File.Exists(sMediaName))
                                        sMediaName = GetVideoFilePathFromInterMediateXML(iSlideIndex_in, theShapeObject.ID);

                                    CallElementProcessingEvent("Converting media: " + Path.GetFileName(sMediaName));
                                    CheckAndConvertToSWFIfThisIsaVideoFile(sMediaName, ref theShapeInfo);
                                }

                            }
                            else
                            {
                                // The image rectangle comes from whichever object did the export:
                                // the PPTX object from version 12 on, otherwise theShapeObject. A
                                // size of exactly 1 is raised to 2.
                                if (m_iPowerPointVersion >= 12)
                                {
                                    theShapeInfo.shapeDimension.left = (int)System.Math.Round(thePPTXShapeObject.LeftAsIMG);
                                    theShapeInfo.shapeDimension.top = (int)System.Math.Round(thePPTXShapeObject.TopAsIMG);
                                    theShapeInfo.shapeDimension.width = (int)System.Math.Round(thePPTXShapeObject.WidthAsIMG);
                                    theShapeInfo.shapeDimension.height = (int)System.Math.Round(thePPTXShapeObject.HeightAsIMG);
                                }
                                else
                                {
                                    theShapeInfo.shapeDimension.left = (int)System.Math.Round(theShapeObject.LeftAsIMG);
                                    theShapeInfo.shapeDimension.top = (int)System.Math.Round(theShapeObject.TopAsIMG);
                                    theShapeInfo.shapeDimension.width = (int)System.Math.Round(theShapeObject.WidthAsIMG);
                                    theShapeInfo.shapeDimension.height = (int)System.Math.Round(theShapeObject.HeightAsIMG);
                                }
                                if (theShapeInfo.shapeDimension.width == 1)
                                    theShapeInfo.shapeDimension.width = theShapeInfo.shapeDimension.width + 1;
                                if (theShapeInfo.shapeDimension.height == 1)
                                    theShapeInfo.shapeDimension.height = theShapeInfo.shapeDimension.height + 1;
                                m_currentShapeRect.left = theShapeInfo.shapeDimension.left;
                                if (theShapeInfo.IsNonAsciiCOntents == 0)
                                {
                                    m_currentShapeRect.top = theShapeInfo.shapeDimension.top;
                                }
                                else
                                {
                                    // For flagged text, the image is centred vertically on the
                                    // original box. If the image height is 120 and the shape
                                    // height is 100, the top moves up by (120 − 100) / 2 = 10 in
                                    // both the record and the current rect.
                                    float fHeight = float.Parse(theShapeInfo.Height, CultureInfo.InvariantCulture);
                                    float fWidth = float.Parse(theShapeInfo.Width, CultureInfo.InvariantCulture);
                                    float vartop = theShapeInfo.shapeDimension.height - fHeight;

                                    int top = (int)(vartop / 2);
                                    m_currentShapeRect.top = theShapeInfo.shapeDimension.top - top;
                                    theShapeInfo.shapeDimension.top = theShapeInfo.shapeDimension.top - top;

                                }




                            }

                            // The XML id has the form slide3_shp12. The image file name stays the
                            // extensionless base path set on theShapeObject earlier.
                            sShapeImageFileWithPath = "slide" + iSlideIndex_in + "_shp" + theShapeInfo.shapeID;

                            theShapeInfo.shapeXMLID = sShapeImageFileWithPath;
                            theShapeInfo.shapeImageFileName = theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved;
                            theShapeInfo.shapeHasText = theShapeObject1.HasText;
                            theShapeInfo.shapeIsCustomAnimated = theShapeObject1.IsCustomAnimationApplied;
                            theShapeInfo.numberOfTextParagraphs = theShapeObject1.ParagraphsCount;
                            theShapeInfo.forColor = theShapeObject1.ForeColor;
                            theShapeInfo.textOrientation = theShapeObject1.TextFrameOrientation;
                            theShapeInfo.wordWrapText = theShapeObject1.IsWordWrapText;
                            // The ProgID is only filled in when the record does not already hold
                            // one.
                            if (theShapeInfo.oleFormatProgID == null)
                                theShapeInfo.oleFormatProgID = theShapeObject1.ProgID;

                            theShapeInfo.flashMoviePath = theShapeObject1.FlashMoviePath;

                            // The WebContent tag is checked first and the YouTube tag second. The
                            // tag value is expected to be XML with Url, Delay and NewWindow
                            // attributes on the root element.
                            if (theShapeObject1.get_TagValue("WebContent") != "")
                            {
                                // This is for PPT 2003
                                theShapeInfo.webContent = theShapeObject1.get_TagValue("WebContent");
                            }
                            else if (theShapeObject1.get_TagValue("YouTube") != "")
                            {
                                // This is for PPT 2007 and above
                                theShapeInfo.webContent = theShapeObject1.get_TagValue("YouTube");
                            }


                            // External entities are not resolved. In-slide display is the inverse
                            // of NewWindow, and only the exact text "true" opens a new window. If
                            // parsing fails, webContent keeps the raw tag text instead of becoming
                            // "true".
                            if (theShapeInfo.webContent != null)
                            {
                                try
                                {
                                    XmlDocument doc = new XmlDocument();
                                    doc.XmlResolver = null;
                                    doc.LoadXml(theShapeInfo.webContent);
                                    XmlElement root = doc.DocumentElement;
                                    theShapeInfo.webContent_Url = root.GetAttribute("Url");
                                    theShapeInfo.webContent_delay = root.GetAttribute("Delay");
                                    theShapeInfo.webContent_inSlide = (root.GetAttribute("NewWindow") == "true") ? "false" : "true";
                                    theShapeInfo.webContent = "true";
                                }
                                catch { }
                            }

                            // Applies only to Shockwave Flash OLE objects with no video path. An
                            // embedded movie is extracted to <temp>\PPTtoXML\Sld<slide><id>.swf,
                            // for example Sld312.swf for slide 3 and shape 12. That path replaces
                            // the linked path only when extraction succeeds.
                            if (theShapeInfo.oleFormatProgID != null && theShapeInfo.oleFormatProgID.Contains("ShockwaveFlash") && theShapeInfo.videoFilePath == null)
                            {
                                theShapeInfo.flashMoviePath = theShapeObject1.FlashMoviePath;
                                if (1 == theShapeObject1.EmbeddedFlashMovie)
                                {
                                    string sSWFMovNameWithPath = Path.Combine(m_sPFPTempFolder, "PPTtoXML", "Sld" + iSlideIndex_in + theShapeInfo.shapeID + ".swf");
                                    if (SaveEmbeddedMovieAsSWFFile(sSWFMovNameWithPath, ref theShapeObject1))
                                    {
                                        theShapeInfo.flashMoviePath = sSWFMovNameWithPath;
                                    }
                                }
                            }
                            sShapeImageFileWithPath = m_sPFPTempFolder;
                            GeneralFunctions.AppendSlashIfNecessary(ref sShapeImageFileWithPath);
                            sShapeImageFileWithPath += "PPTtoXML";
                            GeneralFunctions.AppendSlashIfNecessary(ref sShapeImageFileWithPath);
                            sShapeImageFileWithPath = sShapeImageFileWithPath + theShapeInfo.shapeID + ".xml";


                            // The translate fields were emptied at the start of this iteration;
                            // their current values are copied into the record.
                            m_iNumberOfTextParagraphs = 1;
                            theShapeInfo.translateLeft = m_sShapeTranslateLeft;
                            theShapeInfo.translateTop = m_sShapeTranslateTop;

                            theShapeInfo.IsInitialPositionSet = false;

                            // Child shapes are collected only for groups with at most
                            // MAX_SHP_COUNT_FOR_GRP_OP items. At exactly that count a group is
                            // both collected here and exported with iEnableCts set to 0.
                            if (theShapeInfo.shapeType == "6" && theShapeInfo.groupedItemsCount <= MAX_SHP_COUNT_FOR_GRP_OP)
                            {

                                CollectGroupedShapesInfo(ref theShapeInfo, theSlideObject, (ATL_PPTAutomation.ShapeMgmt2)theShapeObject, thePPTXShapeObject);

                            }
                            // Dictionary.Add throws if the key is already present, so the "999"
                            // prefix above is what keeps repeated IDs apart.
                            m_shapeInfoList.Add(theShapeInfo.shapeID, theShapeInfo);


                        }
                    }
                }
            }

            // Stopping through the event skips the narration step and XML creation entirely.
            if (!m_EventContinueConversion.WaitOne(0, false)) return 0;

            // video narration
            string strVideoToBeConverted = theSlideObject.get_TagValue("ZENNARRATEDVIDEOPATH");
            // The narration video comes from a slide tag. The flag is set and the video converted
            // only when the tagged file exists, and the position tag is stored either way for
            // later use.
            sVideoNarrationPosDetails = theSlideObject.get_TagValue("VIDEONARRATIONPOS");
            if (System.IO.File.Exists(strVideoToBeConverted))
            {
                m_bVideoNarratedSlide = true;
                CallElementProcessingEvent("Converting narrated video...");
                ConvertNarratedVideoToSWF(strVideoToBeConverted);
            }
            else
                m_bVideoNarratedSlide = false;

            // Writes the slide XML from the slide object and the records and fields gathered
            // above.
            CreateFlashXMLFile(theSlideObject, sSlideXMLFileName_in);
            return 1;
        }

        /// <summary>
        /// Finds a media file path in IntermediateXMLPPTXDetails.xml, which sits in the same folder
        /// as the custom-animations XML. Slide[n] is a 1-based XPath position, and the Media
        /// element is matched by its ShapeID attribute. The ID passed in is the raw automation ID,
        /// without any "999" prefix. A relative path is placed under
        /// Temp\Publish\modified\ppt\media. Any failure, such as a missing node, is swallowed and
        /// returns whatever was set before it, usually the empty string.
        /// </summary>
        private string GetVideoFilePathFromInterMediateXML(int SlideIndex, int ShpID)
        {
            string strVideoFilepath = string.Empty;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                doc.Load(m_sCustomAnimationsXMLFilePath.Replace("CustomAnimationsXML.xml", "IntermediateXMLPPTXDetails.xml"));

                XmlNode node = doc.SelectSingleNode("/Presentation/Slide[" + SlideIndex.ToString(CultureInfo.InvariantCulture)
                    + "]/MediaNode/Media[@ShapeID=\"" + ShpID.ToString(CultureInfo.InvariantCulture) + "\"]");

                strVideoFilepath = node.Attributes.GetNamedItem("MediaPath").Value;

                if (!Path.IsPathRooted(strVideoFilepath))
                {
                    string strppt = Path.Combine(m_sPFPTempFolder, "Temp\\Publish");
                    strppt = Path.Combine(strppt, @"modified\ppt\media");
                    strVideoFilepath = Path.Combine(strppt, strVideoFilepath);
                }
            }
            catch { }

            return strVideoFilepath;
        }
        /// <summary>
        /// Scans the quote-stripped HTM text position by position, and the first place where the
        /// shape ID digits appear is taken as that shape's markup, up to &lt;/v:shape&gt;. The GIF
        /// path runs from just after "src=" to ".gif" and is resolved under
        /// Temp\Publish\Original_files. If no ".gif" follows, the scan stops. Exceptions at any
        /// position are swallowed and scanning continues, and at most one GIF is converted per
        /// call.
        /// </summary>
        private void ConvertGifToSwfForPPT2003(string sImgInfoStringOfOriginalHTM, string sImgInfoString, ref ShapeInfo theShapeInfo_in)
        {
            {
                string sGifName = "", sGiFNameWithPathinHTML = "", sImgShapeInfo;
                int iStartPos, iEndPos;
                int iLen = sImgInfoStringOfOriginalHTM.Length;
                for (int i = 0; i <= iLen; i++)
                {
                    try
                    {
                        if (sImgInfoStringOfOriginalHTM.Substring(i, theShapeInfo_in.shapeID.Length) == theShapeInfo_in.shapeID)
                        {
                            iEndPos = sImgInfoStringOfOriginalHTM.IndexOf("</v:shape>", i);
                            sImgShapeInfo = sImgInfoStringOfOriginalHTM.Substring(i, iEndPos - i);
                            iStartPos = sImgShapeInfo.IndexOf("src") + ("src").Length + 1;

                            iEndPos = sImgShapeInfo.IndexOf(".gif", iStartPos);
                            if (iEndPos == -1)
                                break;
                            iEndPos += 4;

                            sGiFNameWithPathinHTML = sImgShapeInfo.Substring(iStartPos, iEndPos - iStartPos);
                            sGiFNameWithPathinHTML = m_sPFPTempFolder + @"Temp\Publish\Original_files\" + sGiFNameWithPathinHTML;

                            iStartPos = sImgShapeInfo.IndexOf("title") + ("title").Length + 1;
                            iEndPos = sImgShapeInfo.IndexOf(@"/>");
                            sGifName = sImgShapeInfo.Substring(iStartPos, iEndPos - iStartPos);

                            CallElementProcessingEvent("Converting GIF: " + sGifName);

                            GifToSwf(sGiFNameWithPathinHTML, ref theShapeInfo_in);

                            break;
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Tries the name under the published files folder first, then the name as given. Nothing
        /// is converted unless one of them exists on disk.
        /// </summary>
        private void ConvertGifToSwfForPPT2007(string pictureName, ref ShapeInfo theShapeInfo_in, int SlideIndex)
        {
            string GiFNameWithPath;

            GiFNameWithPath = m_sPublishedFilesPath + @"\" + pictureName;
            if (!File.Exists(GiFNameWithPath))
                GiFNameWithPath = pictureName;

            if (File.Exists(GiFNameWithPath))
            {
                CallElementProcessingEvent("Converting GIF:" + theShapeInfo_in.alternativeText);
                GifToSwf(GiFNameWithPath, ref theShapeInfo_in);
            }
        }

        /// <summary>
        /// Copies the shape to the clipboard, which replaces its previous contents. The helper then
        /// writes the SWF from the clipboard data, using &lt;temp&gt;tmp as its temporary file, and
        /// this method returns the helper's result unchanged.
        /// </summary>
        private bool SaveEmbeddedMovieAsSWFFile(string outputSWFFileNameWithPath, ref ATL_PPTAutomation.ShapeMgmt2 shpMangt)
        {
            bool bReturn = false;

            string sTempSWFFileNameWithPath = "";

            // Save this as temp SWF file
            sTempSWFFileNameWithPath = m_sPFPTempFolder + @"tmp";
            shpMangt.CopyShape();
            bReturn = CheckAndSaveEmbeddedDataFromClipboardAsSWF(sTempSWFFileNameWithPath, outputSWFFileNameWithPath);

            return bReturn;
        }
    }
}
