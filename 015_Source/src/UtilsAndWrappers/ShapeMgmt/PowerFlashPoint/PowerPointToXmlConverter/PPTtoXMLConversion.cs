namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Xml;
    using ATL_PPTAutomation;
    using ATL_PPTXAutomation;
    using ZendaVik.FlashLib;
    using ZendaVik.PowerFlashPointSdk.Common;
    using ZendaVik.Utils.GeneralFunctions;
    using ZendaVik.Utils.SoundInfoManip;
    using ZendaVik.Utils.SoundInfoManip2007;

    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        #region Public Method
        /// <summary>
        /// The ConvertSlideIntoFlashXML method is used to convert the PowerPoint slide into Flash XML format file
        /// Which will of further converting into SWF file.
        /// </summary>
        /// <param name="iSlideIndex_in">Index of the slide to be converted</param>
        /// <param name="sSlideXMLFileName_in">Name of the XML file into which XML details are written</param>
        /// <param name="slideNumber">The slide number that is being converted</param>
        /// <param name="m_sPFPIntermediateXmlPath">THe PFP_IntermediateXmlPath</param>
        /// <param name="theSlideObject">The Slide Object</param>
        /// <returns>The return values stores 1 indicates success during conversion. 
        /// The return values stores 0 indicates a failure during conversion. 
        /// The legal return value for this method is 1, 0.</returns>
        public int ConvertSlideIntoFlashXML(int iSlideIndex_in, string sSlideXMLFileName_in, int slideNumber, string m_sPFPIntermediateXmlPath, ATL_PPTAutomation.SlideMgmtClass theSlideObject)
        {
            string sSlideXMLFileLocation = "";
            string sPublishedSlideHTML = "";
            string sSavedShapeFullPath = "";
            int iTotalShapesCount = 0;           // Total Shapes Count Holding Temporary Variable
            int iCount = 0;                       // Counter Variable
            ATL_PPTAutomation.ShapeMgmt2 theShapeMgmt = (ATL_PPTAutomation.ShapeMgmt2)new ATL_PPTAutomation.ShapeMgmtClass();         // Loads the Shape Management Class 

            this.stopConversion = false;

            theSlideObject.CurrentSlide = (short)iSlideIndex_in;
            if (12 <= this.m_iPowerPointVersion)
            {
                this.thePPTXShapeObject.CurrentSlide = (short)iSlideIndex_in;
            }
            this.m_iSlidesCount = theSlideObject.TotalSlidesCount;
            this.m_iCurrentSlide = iSlideIndex_in;
            this.m_iCurrentSlideNumber = slideNumber;
            theSlideObject.SlideTransEffectNameFilePath = this.pfpTargetFolder + "SupportFiles\\transitionidtoeffectnames.txt";
            if ((theSlideObject.SlideTransitionName != null) && ("" != theSlideObject.SlideTransitionName))
            {
                this.m_bTransitionApplied = true;
            }
            else
            {
                this.m_bTransitionApplied = false;
            }
            this.m_fSlideAutoAdvaceTime = theSlideObject.AutomaticAdvanceTime;
            if (0 <= this.m_fSlideAutoAdvaceTime)
            {
                this.m_bAutoAdvance = true;

                if (0 == this.m_fSlideAutoAdvaceTime)
                {
                    this.m_fSlideAutoAdvaceTime = 1;
                }
            }
            else
            {
                this.m_bAutoAdvance = false;
            }

            sSlideXMLFileLocation = this.m_sPFPTempFolder + "Temp\\";
            sSlideXMLFileLocation += "Slides\\";
            sSlideXMLFileLocation = sSlideXMLFileLocation + iSlideIndex_in.ToString(CultureInfo.InvariantCulture) + "SlideBackgroundImag.jpg";
            this.m_theSlideBackgroundInfo.m_enmBackgroundType = enumSlideBackgroundType.Picture;
            this.m_theSlideBackgroundInfo.m_sBackgroundImageFileName = sSlideXMLFileLocation;
            theSlideObject.ImgFileNameWithPath = sSlideXMLFileLocation;
            // Hides all the shapes with entrance custom animation to save image of the background
            theSlideObject.HideAllShapesOnTheCurrentSlideHavingCAEntrance();
            // Save whole slide as JPG
            theSlideObject.SaveAsJPG((int)theSlideObject.SlideWidth, // Slide width
                                     (int)theSlideObject.SlideHeight);    // Slide height

            if (0 == this.m_iCurrentSlideNumber)
            {
                // Create a separate video file for the first slide (for Prev buttoon enable purposes)
                CreateSeparateMovieForFirstSlide();
            }

            // Show all the shapes
            theSlideObject.ShowAllShapesOnTheCurrentSlide();
            // Hides all the shapes to save image of empty slide
            theSlideObject.HideAllShapesOnTheCurrentSlide();
            // Save whole slide as JPG
            theSlideObject.SaveAsJPG((int)theSlideObject.SlideWidth,  // Slide width
                     (int)theSlideObject.SlideHeight); // Slide height
            // Show all the shapes again
            theSlideObject.ShowAllShapesOnTheCurrentSlide();

            if (12 > this.m_iPowerPointVersion)
            {
                // Sets the temp folder path where the PowerPoint slides are saved
                theSlideObject.PublishedPresentationFolderPath = this.m_sPublishedFilesPath;
                // Gets the name of the internal HTML file reference to the slide
                sPublishedSlideHTML = theSlideObject.SlideNameFromPublishedXMLFile;
                // Gets the shape coordinates of all the shapes in the below format:
                // 1255.0 131.4 236.0 96.0 6_^_138255_138254_139261_139262_
                sPublishedSlideHTML = theSlideObject.ImageInfoXMLStringForRetrievingTheShapeCoOrdinates;
                // Assigns the coordinates found for image co-ordinates XML string to 
                // shpMgmt.ImgTagStrings member to get the shapes Left, Top, Width, Height
                this.theShapeObject.ImgTagStrings = sPublishedSlideHTML;
            }
            else
            {
                // PowerPoint 2007 and later: setting the publish path
                this.m_sPublishedFilesPath = this.m_sPFPTempFolder + "Temp\\Publish" + this.m_sMediaPath;
            }
            // Find if slide should show background of master document
            this.m_followMasterBg = theSlideObject.FollowMasterBackground;

            // ----Code to retrieve shape details from the current slide
            // Total number of shapes in the slide
            iTotalShapesCount = theSlideObject.TotalShapesCount;
            this.m_iTotalShapesCount = iTotalShapesCount;
            // Clears all the shape entries in the shape info store
            this.m_shapeInfoList.Clear();
            // Clears all the font entries in the font info store
            this.m_fontInfoList.Clear();
            theShapeMgmt.StartAutomation();  // FORCES CS MODULE TO EXTRACT TEXTUAL INFORMATION OF NEW SHAPE

            if (12 == this.m_iPowerPointVersion)
            {
                string sSldShapeIDs = "";
                sSldShapeIDs = theSlideObject.ShapeIDsArray;
                this.theShapeObject.ShapeIDsArray = sSldShapeIDs;
            }

            // Set the current slide for shape management
            this.theShapeObject.CurrentSlide = (short)iSlideIndex_in;
            // Location where the published slides are located
            this.theShapeObject.PublishPath = this.m_sPublishedFilesPath;
            theShapeMgmt.PublishPath = this.m_sPublishedFilesPath;

            // Set the current slide for shape management
            theShapeMgmt.CurrentSlide = (short)iSlideIndex_in;

            // Set the path of the .INI file that stores the custom animation details
            theShapeMgmt.CustomAnimationEffectsDatabasePath = this.pfpTargetFolder + "SupportFiles\\PPT_CustomAnimations.ini";
            this.theShapeObject.CustomAnimationEffectsDatabasePath = this.pfpTargetFolder + "SupportFiles\\PPT_CustomAnimations.ini";

            try
            {
                this.m_sSettingsXMLfile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\PowerFlashPoint\settings.xml";

                if (File.Exists(this.m_sSettingsXMLfile) == true)
                {

                    this.settingsDoc = new SettingsDoc();
                    settingsDoc.LoadSettingsDoc(this.m_sSettingsXMLfile);
                }
            }
            catch
            {
            }
            int iDepthIncreaseCount = 5;  // Starts from 5 since 4 is the depth count of shape IDs 2000,3000,4000 and 5000 in 10.swf file

            if (true == this.m_bCreateSingleSWFPerSlide)
            {
                if (12 > this.m_iPowerPointVersion)
                {
                    iDepthIncreaseCount += this.m_soundInfoManip.GetNumberOfSoundsInThisSlide(this.m_iCurrentSlide);
                }
                else
                {
                    iDepthIncreaseCount += this.m_soundInfoManip2007.GetNumberOfSoundsInThisSlide(this.m_iCurrentSlide);
                }
            }

            string sImgInfoStringOfOriginalHTM = "";
            if (12 > this.m_iPowerPointVersion)
            {
                sImgInfoStringOfOriginalHTM = this.theShapeObject.PublishedSlideHTMContentsOfOriginalPresentation;

                // Remove all "
                sImgInfoStringOfOriginalHTM = sImgInfoStringOfOriginalHTM.Replace("\"", "");
            }

            // Loop through all the shapes encountered so far
            //
            // Shape IDs will never start with 0 so setting iCount to 1 is always a 
            // safe practice to access the current shape in the slide of a PowerPoint presentation.
            for (iCount = 1; iCount <= iTotalShapesCount && this.stopConversion == false; iCount++)
            {
                if (!m_EventContinueConversion.WaitOne(0, false))
                {
                    break;
                }
                bool isSavedShapeScaled = false;
                int powerpointMajorVersion = this.m_iPowerPointVersion;

                // Initializing the class getter values to check and see if the XML script generator has
                // some non-assigned valur for the animation control to assign a wrong value to this instead of
                // 0
                this.m_sShapeTranslateLeft = "";
                this.m_sShapeTranslateTop = "";
                this.m_iStartingCharPosition = 1;
                this.m_iNumberOfTextParagraphs = 1;
                this.m_theTextInfo.iCurrentCharTopMargin = 0;
                this.m_theTextInfo.iDistBetCurrentAndLastCharLeft = 0;
                this.m_theTextInfo.iDistBetFirstAndLastCharLeft = 0;
                this.m_theTextInfo.iDistBetShapeAndFirstCharLeft = 0;
                this.m_theTextInfo.iShapeHeight = 0;
                this.m_theTextInfo.iShapeLeft = 0;
                this.m_theTextInfo.iShapeWidth = 0;
                this.m_theTextInfo.iShapeTop = 0;
                this.m_theTextInfo.iValueToCenterAnimation = 0;

                ShapeInfo theShapeInfo = new ShapeInfo();
                // Gets the shape information for shape @ position 'iCount'
                this.theShapeObject.CurrentShape = (short)iCount;
                // Set the current shape for working with current shape
                theShapeMgmt.CurrentShape = (short)iCount;

                int iShpvisible = theShapeMgmt.Visible;
                // Do the following conditions satisfy to go on with?
                
                if (iShpvisible == -1)
                {
                    if (12 <= this.m_iPowerPointVersion)
                    {
                        this.thePPTXShapeObject.CurrentShape = (short)iCount;
                        theShapeInfo.IsWordArtApplied = this.thePPTXShapeObject.IsWordArt;
                    }
                    else
                    {
                        theShapeInfo.IsWordArtApplied = 0;
                    }
                    // Getting the PowerQuiz  Shape type 
                    string scriptType = theShapeMgmt.get_TagValue("PQP_SHAPE_TYPE");
                    if (scriptType.Length > 0)
                    {
                        // Storing the PowerQuiz Shape type
                        theShapeInfo.PQP_ShapeType = Int16.Parse(scriptType);

                        // Getting the Static Script data
                        string staticScript = theShapeMgmt.get_TagValue("PQP_STATIC_SCRIPT");

                        if (staticScript.Length > 0)
                        {
                            theShapeInfo.PQP_StaticScript = staticScript;
                        }

                        // Getting the Dynamic Script data
                        string dynamicScript = theShapeMgmt.get_TagValue("PQP_DYNAMIC_SCRIPT");

                        if (dynamicScript.Length > 0)
                        {
                            theShapeInfo.PQP_DynamicScript = dynamicScript;
                        }
                    }

                    // Conversion routine for the current slide's INShape has begun 
                    CallShapeProcessingEvent(iCount);
                    // Perform the conversion process on the current shape
                    // Provides information to the UI about the current conversion process
                    CallElementProcessingEvent("Retrieving information from shape " + theShapeMgmt.ID);

                    // Starting shape information retrieval process by assigning the shape index
                    theShapeInfo.shapeIndex = iCount;

                    // Checks if the current shape is an auto shape
                    theShapeInfo.autoShape = theShapeMgmt.IsAutoShape;
                    // Gets the type of the auto shape
                    theShapeInfo.autoShapeType = theShapeMgmt.AutoShapeType;
                    // Gets the ID of the current shape processed
                    theShapeInfo.shapeID = theShapeMgmt.ID.ToString(CultureInfo.InvariantCulture);

                    // Used for handling duplicate shape Ids in the slide, which is unlikely.
                    // When the same shape is added through copy and paste on the same slide
                    // both the shapes will have a different and unspecified shape Id. But we
                    // are using this Id to name the shape image files, hence we are using this
                    // Id to store the shape info in the Shapeinfo List. But, if two shapes have
                    // the same Id, only on of the shape information is added to the Shapeinfo list.
                    // This results in missing some shape images.
                    if (this.m_shapeInfoList.ContainsKey(theShapeInfo.shapeID) == true)
                    {
                        theShapeInfo.shapeID = "999" + theShapeInfo.shapeID;
                    }

                    theShapeInfo.shapeType = theShapeMgmt.ShapeType;
                    theShapeInfo.shapeName = theShapeMgmt.ShapeName;
                    if ("14" == theShapeInfo.shapeType)      // placeholder
                    {
                        theShapeInfo.placeHolderType = (PpPlaceholderType)int.Parse(theShapeMgmt.PlaceHolderType);
                    }
                    theShapeInfo.shapeTransparencyPercentage = theShapeMgmt.TransparencyPercentage;

                    sSavedShapeFullPath = this.theShapeObject.ShapeCoOrdinates;
                    theShapeInfo.Left = this.theShapeObject.Left.ToString(CultureInfo.InvariantCulture);
                    theShapeInfo.Top = this.theShapeObject.Top.ToString(CultureInfo.InvariantCulture);
                    theShapeInfo.Width = this.theShapeObject.Width.ToString(CultureInfo.InvariantCulture);																	// Shape Width
                    theShapeInfo.Height = this.theShapeObject.Height.ToString(CultureInfo.InvariantCulture); 															// Shape height
                    if (!m_EventContinueConversion.WaitOne(0, false))
                    {
                        break;
                    }
                    // Find out shape hyperlink and shape hyperlink subaddress if any is associated with the current shape
                    try
                    {
                        theShapeInfo.shapeHyperLinkSubAddressToTheSld = -1;
                        // If a valid value for the current shape is present then get it..
                        theShapeInfo.shapeHyperLink = this.theShapeObject.ShapeHyperLink;		// Hyperlink is to be achieved in Action script so need not to translate here!
                        // Getthe sub address for the hyperlink (the destination for the hyperlink, in other words)
                        string sShpHyperLinkSubAddress = this.theShapeObject.ShapeHyperLinkSubAddress;

                        // If a valid value is found then find the slide index that needs to be translated for the hyperlink
                        if ("" != sShpHyperLinkSubAddress && null != sShpHyperLinkSubAddress)
                        {
                            int iDestnSldIndex = this.GetSldIndexFromHyperlinkSubAddress(sShpHyperLinkSubAddress, iSlideIndex_in, theSlideObject.TotalSlidesCount);
                            theShapeInfo.shapeHyperLinkSubAddressToTheSld = iDestnSldIndex;							// Hyperlink is to be achieved in Action Script so Th's no need to add this translation here!
                        }
                    }
                    catch
                    {
                    }

                    // Updates the shape co-ordinates from the retrieved image information
                    this.m_currentShapeRect.left = (int)this.theShapeObject.Left;
                    this.m_currentShapeRect.top = (int)this.theShapeObject.Top;
                    // Does the current shape have an animation?
                    theShapeInfo.shapeIsCustomAnimated = theShapeMgmt.IsCustomAnimationApplied;

                    // Gets the textual content of the current shape that is processed
                    theShapeInfo.Text = theShapeMgmt.TextAssociatedWithShape;

                    if (Regex.IsMatch(theShapeInfo.Text, ".*[^\\u0000-\\u00FF].*") == true)
                    {
                        string temp = theShapeInfo.Text;
                        // replace the invalid chars
                        temp = temp.Replace('“', ' ');
                        temp = temp.Replace('”', ' ');
                        temp = temp.Replace('’', ' ');
                        temp = temp.Replace('‘', ' ');
                        temp = temp.Replace('—', ' ');
                        temp = temp.Replace("…", " ");
                        temp = temp.Replace("–", " ");

                        if (true == System.Text.RegularExpressions.Regex.IsMatch(temp, ".*[^\\u0000-\\u00FF].*"))
                        {
                            if (this.MadeAllUnicodesToImage == false)
                            {
                                if (Regex.IsMatch(theShapeInfo.Text, ".*[\u0590-\u074F].*") == true)
                                {
                                    theShapeInfo.IsNonAsciiCOntents = 1;
                                }
                                else
                                {
                                    int iStatus = this.theShapeObject.get_ShapeEquationStatusFromInterMediateXML(m_sPFPIntermediateXmlPath, m_iCurrentSlide.ToString(), theShapeInfo.shapeID);
                                    if (iStatus == 1)
                                    {
                                        theShapeInfo.IsNonAsciiCOntents = 1;
                                    }
                                    else
                                    {
                                        theShapeInfo.IsNonAsciiCOntents = 0;
                                    }
                                }
                            }
                            else
                            {
                                theShapeInfo.IsNonAsciiCOntents = 1;
                            }
                        }
                        else
                        {
                            theShapeInfo.IsNonAsciiCOntents = 0;
                        }
                    }
                    // To handle equation text
                    else if (powerpointMajorVersion > 12)
                    {
                        int iStatus = this.theShapeObject.get_ShapeEquationStatusFromInterMediateXML(m_sPFPIntermediateXmlPath, m_iCurrentSlide.ToString(), theShapeInfo.shapeID);
                        if (iStatus == 1)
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

                    theShapeInfo.fillType = (MsoFillType)(this.theShapeObject.FillType);

                    theShapeInfo.groupedItemsCount = theShapeMgmt.GroupedItems;

                    theShapeInfo.iWordsCount = theShapeMgmt.WordsCount;
                    theShapeInfo.iCharactersCount = theShapeMgmt.CharactersCount;

                    theShapeInfo.fillVisible = theShapeMgmt.FillVisible;
                    theShapeInfo.lineVisible = theShapeMgmt.LineVisible;
                    theShapeInfo.shapeDepth = (iCount + iDepthIncreaseCount);

                    // Added for Adding Depth Offset for Shapes Depth
                    if (0 == theShapeMgmt.ParagraphsCount)
                    {
                        iDepthIncreaseCount++;
                    }
                    else
                    {
                        iDepthIncreaseCount += theShapeMgmt.ParagraphsCount;
                    }
                    this.m_iMaxDepthofCurentSlide = (iCount + iDepthIncreaseCount);

                    if (("" == sSavedShapeFullPath) || (null == sSavedShapeFullPath))
                    {
                        sSavedShapeFullPath = theShapeInfo.Left + " " + theShapeInfo.Top + " " + theShapeInfo.Width + " " + theShapeInfo.Height + " ";
                    }
                    if (!m_EventContinueConversion.WaitOne(0, false))
                    {
                        break;
                    }
                    theShapeInfo.rotationAngle = theShapeMgmt.RotationAngle;
                    theShapeInfo.alternativeText = theShapeMgmt.alternativeText;

                    string sourceImageURL = "";

                    if (theShapeInfo.shapeType == "13")      // picture
                    {
                        if (m_iPowerPointVersion < 12)
                        {
                            if ("" != sImgInfoStringOfOriginalHTM)
                            {
                                this.ConvertGifToSwfForPPT2003(sImgInfoStringOfOriginalHTM, sPublishedSlideHTML, ref theShapeInfo);
                            }
                        }
                        else
                        {
                            sourceImageURL = this.theShapeObject.get_ImagePathNameFromInterMediateXML(m_sPFPIntermediateXmlPath, m_iCurrentSlide.ToString(),theShapeInfo.shapeID);
                            if (sourceImageURL != "" && sourceImageURL.Substring(sourceImageURL.Length - 3, 3) == "gif")
                            {
                                this.ConvertGifToSwfForPPT2007(sourceImageURL, ref theShapeInfo, m_iCurrentSlide);
                            }
                        }
                    }
                    if (theShapeInfo.shapeType == "11")      // linked media
                    {
                        try
                        {
                            sourceImageURL = theShapeMgmt.filePath_linkedMedia;
                        }
                        catch
                        {
                            // Nothing
                        }
                        if (sourceImageURL != "" && sourceImageURL.Substring(sourceImageURL.Length - 3, 3) == "gif")
                        {
                            CallElementProcessingEvent("Converting GIF:" + sourceImageURL);
                            GifToSwf(sourceImageURL, ref theShapeInfo);
                        }
                    }
                    sSavedShapeFullPath = this.m_sPFPTempFolder + "PPTtoXML";
                    Directory.CreateDirectory(sSavedShapeFullPath);
                    GeneralFunctions.AppendSlashIfNecessary(ref sSavedShapeFullPath);

                    sSavedShapeFullPath = sSavedShapeFullPath + "slide" + iSlideIndex_in.ToString(CultureInfo.InvariantCulture) + "_shp" + theShapeInfo.shapeID;
                    this.theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved = sSavedShapeFullPath;

                    if (!m_EventContinueConversion.WaitOne(0, false))
                    {
                        break;
                    }
                    if (this.m_bSaveShapeAsPNG)
                    {
                        try
                        {
                            int iAdjustGroupImageBoundsAndRegister = 1;
                            string iWordArtImagePath = this.theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved + ".png";
                            if (powerpointMajorVersion >= 12)
                            {
                                if ((theShapeInfo.IsWordArtApplied == 1 && theShapeInfo.shapeType != "13") ||
                                    ("6" == theShapeInfo.shapeType && theShapeInfo.groupedItemsCount >= MAX_SHP_COUNT_FOR_GRP_OP) ||
                                    theShapeInfo.IsNonAsciiCOntents == 1)
                                {
                                    iAdjustGroupImageBoundsAndRegister = 0;
                                }
                            }
                            if (ReadDimensionOfThisShapeWithotCalculation(this.theShapeObject) == true)
                            {
                                this.theShapeObject.SaveShapeAsPNG((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);

                                isSavedShapeScaled = false;
                            }
                            else
                            {
                                if ((this.theShapeObject.ShapeType == "19") && (m_iPowerPointVersion < 12))	// MediaObject
                                {
                                    this.theShapeObject.SaveShapeAsEMF((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
                                    IMAGELIBLib.Iimage theImagelibObj = new IMAGELIBLib.image();
                                    theImagelibObj.Load(this.theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved + ".EMF", 
                                        9);     // metafile format
                                    theImagelibObj.Save(iWordArtImagePath, 
                                        3);     // PNG format
                                    this.theShapeObject.CalculateRectOnSlideForShapeIMG(0);
                                }
                                else
                                {
                                    int iSaveWidth = (int)theSlideObject.SlideWidth;
                                    int iSaveHeight = (int)theSlideObject.SlideHeight;
                                    if (12 <= this.m_iPowerPointVersion)
                                    {
                                        int iPercentToIncreaseTheSavedImageSize = 100;
                                        if ("6" == this.theShapeObject.ShapeType || "24" == this.theShapeObject.ShapeType || (theShapeInfo.IsWordArtApplied == 1 && theShapeInfo.shapeType != "13"))
                                        {
                                            if ("6" == this.theShapeObject.ShapeType)
                                            {
                                                iPercentToIncreaseTheSavedImageSize = 200;
                                            }
                                            // becos in case of word art image output of width of word art 
                                            // exceeds the shape size and hence we need to adjust the shape bounds using previous calculations
                                            iSaveWidth = (int)(theSlideObject.SlideWidth + (theSlideObject.SlideWidth * iPercentToIncreaseTheSavedImageSize) / 100);
                                            iSaveHeight = (int)(theSlideObject.SlideHeight + (theSlideObject.SlideHeight * iPercentToIncreaseTheSavedImageSize) / 100);
                                        }
                                        thePPTXShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved = this.theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved;
                                        this.thePPTXShapeObject.SaveShapeAsPNGAndCalcThePNGRectOnSlide(iSaveWidth,
                                                                                                        iSaveHeight,
                                                                                                        iAdjustGroupImageBoundsAndRegister);
                                    }
                                    else
                                    {
                                        this.theShapeObject.SaveShapeAsPNGAndCalcThePNGRectOnSlide(iSaveWidth,
                                                                                                    iSaveHeight,
                                                                                                    iAdjustGroupImageBoundsAndRegister);
                                    }

                                }
                                isSavedShapeScaled = true;
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Generate EMF file only if it should be generated
                    if (!m_EventContinueConversion.WaitOne(0, false))
                    {
                        break;
                    }
                    if (this.m_bSaveShapeAsEMF)
                    {
                        if ((0 < theShapeInfo.shapeTransparencyPercentage) ||
                            ("13" == this.theShapeObject.ShapeType) ||
                            ("6" == theShapeInfo.shapeType) ||
                            ("15" == theShapeInfo.shapeType) ||
                            ("7" == theShapeInfo.shapeType) ||
                            (MsoFillType.msoFillPicture == theShapeInfo.fillType) ||
                            ((PpPlaceholderType.ppPlaceholderOrgChart == theShapeInfo.placeHolderType ||
                              PpPlaceholderType.ppPlaceholderObject == theShapeInfo.placeHolderType) &&
                              "14" == theShapeInfo.shapeType))   // diagram place holder
                        {
                            this.theShapeObject.SaveShapeAsPNG((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
                        }
                        else
                        {
                            this.theShapeObject.SaveShapeAsEMF((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
                        }

                    }

                    theShapeInfo.shapeFillStyle = "2";
                    if (false == isSavedShapeScaled)
                    {
                        theShapeInfo.shapeDimension.left = (int)Math.Round(float.Parse(theShapeInfo.Left, System.Globalization.CultureInfo.InvariantCulture));
                        theShapeInfo.shapeDimension.top = (int)Math.Round(float.Parse(theShapeInfo.Top, System.Globalization.CultureInfo.InvariantCulture));
                        theShapeInfo.shapeDimension.width = (int)Math.Round(float.Parse(theShapeInfo.Width, System.Globalization.CultureInfo.InvariantCulture));
                        theShapeInfo.shapeDimension.height = (int)Math.Round(float.Parse(theShapeInfo.Height, System.Globalization.CultureInfo.InvariantCulture));

                        this.m_currentShapeRect.left = (int)float.Parse(theShapeInfo.Left, System.Globalization.CultureInfo.InvariantCulture);
                        this.m_currentShapeRect.top = (int)float.Parse(theShapeInfo.Top, System.Globalization.CultureInfo.InvariantCulture);
                        if ("16" == this.theShapeObject.ShapeType)
                        {
                            string sFilePath = this.theShapeObject.VideoFilePath;
                            if (!System.IO.File.Exists(sFilePath))
                            {
                                sFilePath = GetVideoFilePathFromInterMediateXML(iSlideIndex_in, this.theShapeObject.ID);
                            }
                            CallElementProcessingEvent("Converting media: " + System.IO.Path.GetFileName(sFilePath));
                            this.CheckAndConvertToSWFIfThisIsaVideoFile(sFilePath, ref theShapeInfo);
                        }
                    }
                    else
                    {
                        // System.Math.Round() is used instead of the (int) type-caster, as (int) returns 354 instead of
                        // rounding it off properly to 355.
                        if (12 <= this.m_iPowerPointVersion)
                        {
                            theShapeInfo.shapeDimension.left = (int)Math.Round(this.thePPTXShapeObject.LeftAsIMG);
                            theShapeInfo.shapeDimension.top = (int)Math.Round(this.thePPTXShapeObject.TopAsIMG);
                            theShapeInfo.shapeDimension.width = (int)Math.Round(this.thePPTXShapeObject.WidthAsIMG);
                            theShapeInfo.shapeDimension.height = (int)Math.Round(this.thePPTXShapeObject.HeightAsIMG);
                        }
                        else
                        {
                            theShapeInfo.shapeDimension.left = (int)Math.Round(this.theShapeObject.LeftAsIMG);
                            theShapeInfo.shapeDimension.top = (int)Math.Round(this.theShapeObject.TopAsIMG);
                            theShapeInfo.shapeDimension.width = (int)Math.Round(this.theShapeObject.WidthAsIMG);
                            theShapeInfo.shapeDimension.height = (int)Math.Round(this.theShapeObject.HeightAsIMG);
                        }

                        if (1 == theShapeInfo.shapeDimension.width)
                        {
                            theShapeInfo.shapeDimension.width++;
                        }

                        if (1 == theShapeInfo.shapeDimension.height)
                        {
                            theShapeInfo.shapeDimension.height++;
                        }
                        this.m_currentShapeRect.left = theShapeInfo.shapeDimension.left;
                        if (0 == theShapeInfo.IsNonAsciiCOntents)
                        {
                            this.m_currentShapeRect.top = theShapeInfo.shapeDimension.top;
                        }
                        else
                        {
                            // Bouncy type effect is not required for Non Ascii charchters. Hence subtrated the extra part.
                            float ImgeHt = float.Parse(theShapeInfo.Height, System.Globalization.CultureInfo.InvariantCulture);
                            float ImgW = float.Parse(theShapeInfo.Width, System.Globalization.CultureInfo.InvariantCulture);
                            float f = (float)theShapeInfo.shapeDimension.height - (float)ImgeHt;
                            int extra = (int)(f / 2.0f);
                            this.m_currentShapeRect.top = (theShapeInfo.shapeDimension.top - extra);
                            theShapeInfo.shapeDimension.top = (theShapeInfo.shapeDimension.top - extra);
                        }
                    }

                    // Assign the shape ID (XML ID)
                    sSavedShapeFullPath = "slide" + iSlideIndex_in + "_shp" + theShapeInfo.shapeID;
                    theShapeInfo.shapeXMLID = sSavedShapeFullPath;

                    theShapeInfo.shapeImageFileName = this.theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved;
                    theShapeInfo.shapeHasText = theShapeMgmt.HasText;

                    theShapeInfo.shapeIsCustomAnimated = theShapeMgmt.IsCustomAnimationApplied;										// Assigned here

                    theShapeInfo.numberOfTextParagraphs = theShapeMgmt.ParagraphsCount;													// Assigned here
                    theShapeInfo.forColor = theShapeMgmt.ForeColor;
                    theShapeInfo.textOrientation = theShapeMgmt.TextFrameOrientation;

                    theShapeInfo.wordWrapText = theShapeMgmt.IsWordWrapText;

                    // The presence of an OLEFormatProgID is verified to finde if the file is of flash type and 
                    // if it is embedded into the PowerPoint slide or linked to the actual file available in the disk

                    // Sets OLE file prog ID if not retrieved already
                    if (null == theShapeInfo.oleFormatProgID)
                    {
                        theShapeInfo.oleFormatProgID = theShapeMgmt.ProgID;
                    }

                    // Get flash movie file path if any to copy the same from the attaced file path
                    // External flash movie conditon is true
                    theShapeInfo.flashMoviePath = theShapeMgmt.FlashMoviePath;
                    if(theShapeMgmt.get_TagValue("WebContent")!="")
                    {
                        theShapeInfo.webContent =theShapeMgmt.get_TagValue("WebContent");
                    }
                    else if(theShapeMgmt.get_TagValue("YouTube")!="")
                    {
                        theShapeInfo.webContent =theShapeMgmt.get_TagValue("YouTube");
                    }
                    if (null != theShapeInfo.webContent)
                    {
                        try
                        {
                            XmlDocument webContentDoc = new XmlDocument();
                            webContentDoc.LoadXml(theShapeInfo.webContent);
                            XmlElement webContentRoot = webContentDoc.DocumentElement;
                            theShapeInfo.webContent_Url = webContentRoot.GetAttribute("Url");
                            theShapeInfo.webContent_delay = webContentRoot.GetAttribute("Delay");
                            theShapeInfo.webContent_inSlide = "true";
                            if (webContentRoot.GetAttribute("NewWindow") == "true")
                            {
                                theShapeInfo.webContent_inSlide = "false";
                            }
                            theShapeInfo.webContent = "true";
                        }
                        catch
                        {
                        }
                    }
                    // For an embedded flash movie the movie is extracted from the clip board and saved as SWF file
                    if (null != theShapeInfo.oleFormatProgID && theShapeInfo.oleFormatProgID.Contains("ShockwaveFlash") && null == theShapeInfo.videoFilePath)
                    {
                        theShapeInfo.flashMoviePath = theShapeMgmt.FlashMoviePath;

                        if (1 == theShapeMgmt.EmbeddedFlashMovie)
                        {
                            string sEmbeddedSWFFilePath = this.m_sPFPTempFolder + "PPTtoXML\\Sld" + iSlideIndex_in + theShapeInfo.shapeID + ".swf";

                            if (this.SaveEmbeddedMovieAsSWFFile(sEmbeddedSWFFilePath, ref theShapeMgmt))
                            {
                                theShapeInfo.flashMoviePath = sEmbeddedSWFFilePath;
                            }
                        }
                    }

                    sSavedShapeFullPath = this.m_sPFPTempFolder;
                    GeneralFunctions.AppendSlashIfNecessary(ref sSavedShapeFullPath);
                    sSavedShapeFullPath = sSavedShapeFullPath + "PPTtoXML";
                    GeneralFunctions.AppendSlashIfNecessary(ref sSavedShapeFullPath);
                    sSavedShapeFullPath = sSavedShapeFullPath + theShapeInfo.shapeID + ".xml";

                    this.m_iNumberOfTextParagraphs = 1;
                    theShapeInfo.translateLeft = this.m_sShapeTranslateLeft;
                    theShapeInfo.translateTop = this.m_sShapeTranslateTop;
                    theShapeInfo.IsInitialPositionSet = false;

                    if ((theShapeInfo.shapeType == "6") && (theShapeInfo.groupedItemsCount <= MAX_SHP_COUNT_FOR_GRP_OP))     // group
                    {
                        this.CollectGroupedShapesInfo(ref theShapeInfo, theSlideObject, (ATL_PPTAutomation.ShapeMgmt2)this.theShapeObject, this.thePPTXShapeObject);
                    }
                    this.m_shapeInfoList.Add(theShapeInfo.shapeID, theShapeInfo);
                }
            }

            if (!m_EventContinueConversion.WaitOne(0, false))
            {
                return 0;
            }
            string sNarratedVideoPath = theSlideObject.get_TagValue("ZENNARRATEDVIDEOPATH");
            this.sVideoNarrationPosDetails =theSlideObject.get_TagValue("VIDEONARRATIONPOS");
            // ---- Code to verify and find if the current slide is AMP Slide with video narrations ----
            if (System.IO.File.Exists(sNarratedVideoPath) == true)
            {
                this.m_bVideoNarratedSlide = true;
                CallElementProcessingEvent("Converting narrated video...");
                this.ConvertNarratedVideoToSWF(sNarratedVideoPath);
            }
            else
            {
                this.m_bVideoNarratedSlide = false;
            }

            // ---- Code to writing the slide details into the XML file ----
            this.CreateFlashXMLFile(theSlideObject, sSlideXMLFileName_in);
            return (1);
        }
        #endregion

        #region Private Methods
        private string GetVideoFilePathFromInterMediateXML(int SlideIndex, int ShpID)
        {
            string sVideoFilePath = string.Empty;
            try
            {
                //            <Media MediaPath="ZENNARRATEDAUDIO39974.wma" ShapeID="39974" SlideNumber="5">
                XmlDocument doc = new XmlDocument();
                // for modifed file(intermediatexml)-contains updated ShapeId
                doc.Load(this.m_sCustomAnimationsXMLFilePath.Replace("CustomAnimationsXML.xml", "IntermediateXMLPPTXDetails.xml"));
                XmlNode theSlideNode = doc.SelectSingleNode("/Presentation/Slide[" + SlideIndex.ToString(CultureInfo.InvariantCulture) + "]" + "/MediaNode/Media[@ShapeID=\"" + ShpID.ToString(CultureInfo.InvariantCulture) + "\"]");
                sVideoFilePath = theSlideNode.Attributes.GetNamedItem("MediaPath").Value;
                if (!Path.IsPathRooted(sVideoFilePath))
                {
                    string sMediaPath = Path.Combine(this.m_sPFPTempFolder, "Temp\\Publish");
                    sMediaPath = Path.Combine(sMediaPath, "modified\\ppt\\media");
                    sVideoFilePath = Path.Combine(sMediaPath, sVideoFilePath);
                }
            }
            catch
            {
            }
            return sVideoFilePath;

        }

        /// <summary>
        /// The ConvertGifToSwfForPPT2003 method is used to convert the gif file of the given shape, found in the published HTML of the original presentation, to a SWF file
        /// </summary>
        /// <param name="sImgInfoStringOfOriginalHTM">The published HTML contents of the original presentation</param>
        /// <param name="sImgInfoString">The image information string of the slide</param>
        /// <param name="theShapeInfo_in">
        /// A parameter that specifies the Shape of the Gif File to be converted</param>
        private void ConvertGifToSwfForPPT2003(string sImgInfoStringOfOriginalHTM, string sImgInfoString, ref ShapeInfo theShapeInfo_in)
        {
            int iLength = sImgInfoStringOfOriginalHTM.Length;
            int i;
            string sCurLine = "";
            string sGifFilePath = "";
            string sGifFileName = "";
            int j;
            int k;

            for (i = 0; i <= iLength; i++)
            {
                try
                {
                    if (sImgInfoStringOfOriginalHTM.Substring(i, theShapeInfo_in.shapeID.Length) == theShapeInfo_in.shapeID)
                    {
                        k = sImgInfoStringOfOriginalHTM.IndexOf("</v:shape>", i);

                        sCurLine = sImgInfoStringOfOriginalHTM.Substring(i, k - i);

                        j = sCurLine.IndexOf("src") + 4;
                        k = sCurLine.IndexOf(".gif", j);

                        if ((-1) == k)
                        {
                            break;
                        }
                        k = k + 4;

                        sGifFileName = sCurLine.Substring(j, k - j);
                        sGifFileName = this.m_sPFPTempFolder + "Temp\\Publish\\Original_files\\" + sGifFileName;

                        j = sCurLine.IndexOf("title") + 6;
                        k = sCurLine.IndexOf("/>");

                        sGifFilePath = sCurLine.Substring(j, k - j);

                        CallElementProcessingEvent("Converting GIF: " + sGifFilePath);
                        this.GifToSwf(sGifFileName, ref theShapeInfo_in);
                        break;
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// The ConvertGifToSwfForPPT2007 method is used to convert a specified gif file in the PowerPoint 2007 IntermediateTempXML.xml shape node to a SWF file
        /// </summary>
        /// <param name="pictureName">The picture name</param>
        /// <param name="theShapeInfo_in">A parameter that specifies the Shape of the Gif File to be converted witn ShpInfo.shapeName of the gof file</param>
        /// <param name="slideIndex">Slide Index</param>
        private void ConvertGifToSwfForPPT2007(string pictureName, ref ShapeInfo theShapeInfo_in, int slideIndex)
        {
            string sourceFile = this.m_sPublishedFilesPath + "\\" + pictureName;
            if (!System.IO.File.Exists(sourceFile))
            {
                //Else it's copied to Publish folder 
                sourceFile = pictureName;
            }
            if (System.IO.File.Exists(sourceFile))
            {
                CallElementProcessingEvent("Converting GIF:" + theShapeInfo_in.alternativeText);
                this.GifToSwf(sourceFile, ref theShapeInfo_in);
            }
        }


        /// <summary>
        /// The SaveEmbeddedMovieAsSWFFile method is used to save the embedded flash movie into a file as SWF the same will be translated into the 
        /// flash library folder after conversion is completed!
        /// </summary>
        /// <param name="outputSWFFileNameWithPath">The path where the SWF file is to be saved</param>
        /// <param name="shpMangt">The shape management object</param>
        /// <returns>The method returns true if saving is succesful and returns false if it is in vain!</returns>
        private bool SaveEmbeddedMovieAsSWFFile(string outputSWFFileNameWithPath, ref ATL_PPTAutomation.ShapeMgmt2 shpMangt)
        {
            bool bSaved = false;
            string sTempFilePath = "";

            sTempFilePath = this.m_sPFPTempFolder + "tmp";

            shpMangt.CopyShape();
            bSaved = this.CheckAndSaveEmbeddedDataFromClipboardAsSWF(sTempFilePath, outputSWFFileNameWithPath);

            return bSaved;
        }
        #endregion
    }
}
