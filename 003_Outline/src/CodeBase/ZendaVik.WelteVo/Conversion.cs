/*
 * Turns a series of slide XML files into one HTML5 player page plus an asset folder beside it.
 * CreatePlayerOutline writes the skeleton page and copies the support scripts. Each ConvertSlide
 * call reopens that page, appends a slide div with one div per shape, and adds to animation,
 * background, notes and quiz strings kept on the instance. When the slide number reaches
 * SlidesCount, CompleteConversion adds the settings script, CSS built from the collected text
 * formats, rotation angles and fonts, and the startup script. All calls for one presentation must
 * share one instance; static Html5Converter members are shared too.
 */
#region using

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using ZendaVik.TelneRex;
using ZendaVik.Html5Creator;
using ZendaVik.Log;
using ZendaVik.HTML5PointConverter;
#endregion

namespace ZendaVik.WelteVo
{
    internal class Conversion
    {
        /// <summary>
        /// Static and named from the declaring type through reflection, so every instance logs
        /// under the same name.
        /// </summary>
        private static readonly LogHelper LogHelper = new LogHelper(MethodBase.GetCurrentMethod().DeclaringType.ToString());

        #region Structures and properties

        /// <summary>
        /// Set only while slide 1's background is handled in CheckBackgroundRedundancy, so it holds
        /// that file's extension with its leading dot (for example ".png"). CompleteConversion
        /// writes it as gv.c.
        /// </summary>
        private string _backgroundImageExtension = "";
        /// <summary>
        /// Holds one entry per distinct rotation angle met in text fields. CompleteConversion turns
        /// each entry into a CSS rotate class.
        /// </summary>
        private readonly List<TextFieldFormatForRotation> _textFieldFormatListForRotation = new List<TextFieldFormatForRotation>();
        /// <summary>
        /// Flat list read in groups of five: a font name, then four "t"/"f" flags for the normal,
        /// bold, italic and bold-italic faces. For example, a font used only in bold gives "My
        /// Font","f","t","f","f". Every loop over it steps by 5 and reads offsets 1 to 4, so
        /// entries must only be added as whole groups.
        /// </summary>
        private readonly List<string> _listFontDetails;
        /// <summary>
        /// Counts animation sound files converted so far, across all slides. The files are named
        /// "a0", "a1" and so on, and the same name goes into the effect's c6 field.
        /// </summary>
        private int _animationAudioFilesCount;
        /// <summary>
        /// Distinct text formats in first-use order. A format's index in this list is its CSS class
        /// number ("pre" + index), so entries are only appended and never reordered or removed.
        /// </summary>
        private readonly List<Format> _textFieldFormatList;
        /// <summary>
        /// One-based number of the slide being converted. ConvertSlide derives it from the page,
        /// and the shape helpers use it to find the current slide div and to build ids such as
        /// "s3s12".
        /// </summary>
        private int _slideNo;
        /// <summary>
        /// Its Fonts collection decides which embedded faces FontNameAndStyle can use, and it is
        /// handed to FontHelper at the end of the conversion.
        /// </summary>
        public readonly Presentation ObjPresentation = new Presentation();
        /// <summary>
        /// Collects one "sN:{...}," entry per slide. It starts as null; concatenating onto null in
        /// C# acts like concatenating onto an empty string.
        /// </summary>
        private string _animationString;
        /// <summary>
        /// Starts with "0," so that slide N's value sits at index N of the gv.i array. Each slide
        /// appends the number of the slide whose copied background it uses. Example: slide 3 reuses
        /// slide 1's file, giving "0,1,2,1,", which becomes [0,1,2,1] after the trailing comma is
        /// trimmed.
        /// </summary>
        private string _backgorund = "0,";
        /// <summary>
        /// Opening of a JavaScript object literal. Slides with notes append ",sN:\"...\"", and
        /// CompleteConversion closes it with "}".
        /// </summary>
        private string _notes = "{s0:0";
        /// <summary>
        /// Quiz text from every slide, joined in order. Any trailing '|' characters are trimmed
        /// before the text is written as QuizInfo.
        /// </summary>
        private string _strQuizInfo = "";

        /// <summary>
        /// Asked for quiz text and question tags only when Settings.ConvertAsQuiz is set.
        /// </summary>
        private QuizHandler objQuizHandler = new QuizHandler();

        public Conversion()
        {
            _listFontDetails = new List<string>();
            _textFieldFormatList = new List<Format>();
        }

        /// <summary>
        /// Raised after a shape's audio or video file has been converted.
        /// </summary>
        public event OnMediaConversionEndEventStatusDelegate OnMediaConversionEnd;

        /// <summary>
        /// Raised with the source path just before a shape's audio or video file is converted.
        /// </summary>
        public event OnMediaConversionStartEventStatusDelegate OnMediaConversionStart;

        /// <summary>
        /// Raised after each shape with the slide number, the one-based shape position and the
        /// shape count. A slide with no shapes raises it once, with -1 for both counts.
        /// </summary>
        public event OnSlideXmlConversionProgressEventStatusDelegate OnSlideXmlConversionProgress;

        /// <summary>
        /// Pairs a rotation angle with the generated CSS class name that rotates text by that
        /// angle.
        /// </summary>
        private struct TextFieldFormatForRotation
        {
            public float Angle;
            public string ClassName;
        }

        /// <summary>
        /// Must be assigned before CreatePlayerOutline. Nearly every step reads it, and the first
        /// read of a property would throw if it were null.
        /// </summary>
        public Html5ConverterSettings Settings { private get; set; }

        /// <summary>
        /// The slide count at which ConvertSlide finalizes the page. If _slideNo never equals it,
        /// CompleteConversion never runs.
        /// </summary>
        public int SlidesCount { private get; set; }

        /// <summary>
        /// Static, so every instance sees the folder computed by the last CreatePlayerOutline call.
        /// Assets, the background images and the info page are written here.
        /// </summary>
        public static string OutputHtmlFolder { get; private set; }

        private string FileName { get; set; }

        /// <summary>
        /// FileName with spaces written as %20. It serves as the relative URL prefix for files in
        /// the asset folder, since that folder has the same name as the page.
        /// </summary>
        private string Address { get; set; }

        #endregion

        #region Create Outline

        /// <summary>
        /// Must run before any ConvertSlide call. It writes the page that ConvertSlide reopens, and
        /// it sets OutputHtmlFolder, FileName and Address, which later steps depend on.
        /// </summary>
        public void CreatePlayerOutline()
        {
            if (LogHelper.Logger.IsDebugEnabled)
                LogHelper.Logger.Debug("o/p filename: " + Html5ConverterConstants.OutputHtmlFile);

            // Drops the last five characters of the output path. For "C:\out\Deck.html" this gives
            // "C:\out\Deck", so the asset folder sits beside the page and shares its name. A path
            // shorter than five characters makes Substring throw.
            OutputHtmlFolder = Html5ConverterConstants.OutputHtmlFile.Substring(0, Html5ConverterConstants.OutputHtmlFile.Length - 5);
            FileName = Path.GetFileNameWithoutExtension(Html5ConverterConstants.OutputHtmlFile);
            // Rewrites the shared SupportFilePath as a path under the install folder. The
            // support-file copies below and the PNG compressor both read it.
            Html5ConverterConstants.SupportFilePath = Path.Combine(Html5Converter.InstallFolderPath,
                                                                   Html5ConverterConstants.SupportFilePath);
            if ( FileName != null )
                Address = FileName.Replace(" ", "%20");

            // Directory.CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(OutputHtmlFolder))
                Directory.CreateDirectory(OutputHtmlFolder);

            if (LogHelper.Logger.IsDebugEnabled)
                LogHelper.Logger.Debug("Created new output folder, filePath: " + OutputHtmlFolder);

            // A failed copy is caught and logged, but not rethrown, so the page skeleton is still
            // written. The error is only logged when debug logging is enabled.
            try
            {
                File.Copy(Path.Combine(Html5ConverterConstants.SupportFilePath, "animation.js"),
                          Path.Combine(OutputHtmlFolder, "animation.js"), true);
                File.Copy(Path.Combine(Html5ConverterConstants.SupportFilePath, "script.js"),
                          Path.Combine(OutputHtmlFolder, "script.js"), true);
                File.Copy(Path.Combine(Html5ConverterConstants.SupportFilePath, "pre.gif"),
                          Path.Combine(OutputHtmlFolder, "pre.gif"), true);

                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Debug("successfully copied support files, filePath: " + OutputHtmlFolder);

            }
            catch (Exception ex)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("Copying support files, File not found exception, filePath: " + ex);
            }

            // Builds a fresh document each time. Any page already at the output path is
            // overwritten by the Save at the end of this method.
            Html html = new Html();

            Title title = new Title {Value = FileName};
            html.Head.Nodes.Add(title);

            Meta meta = new Meta {Name = "description", Content = FileName};
            html.Head.Nodes.Add(meta);

            Meta meta1 = new Meta
                             {
                                 Name = "keywords",
                                 Content =
                                     FileName +
                                     ",HTML5 SlideShow, HTML5 Presentation, HTML5Point Converter, ZendaVik"
                             };
            html.Head.Nodes.Add(meta1);

            Meta meta2 = new Meta {Name = "author", Content = "HTML5Point"};
            html.Head.Nodes.Add(meta2);

            Meta meta3 = new Meta {Httpequiv = "content-type", Content = "text/html;charset=UTF-8"};
            html.Head.Nodes.Add(meta3);

            Meta meta4 = new Meta
                             {
                                 Name = "viewport",
                                 Content = "width=device-width, initial-scale=1, maximum-scale=1, user-scalable=0"
                             };
            html.Head.Nodes.Add(meta4);

            Meta meta5 = new Meta {Name = "apple-mobile-web-app-capable", Content = "yes"};
            html.Head.Nodes.Add(meta5);

            // Script paths are relative to the page, for example "Deck/animation.js", so the page
            // only works next to its asset folder.
            Script script = new Script {Src = Address + "/animation.js", Type = "text/javascript", Value = ";"};
            html.Head.Nodes.Add(script);

            Script script1 = new Script { Src = Address + "/script.js", Type = "text/javascript", Value=";" };
            html.Head.Nodes.Add(script1);

            // The SCORM script names are added as given, with no folder prefix.
            if(Settings.ScormOutput)
            {
                Script script2 = new Script { Src = Html5ConverterConstants.ScormScriptName, Type = "text/javascript", Value = ";" };
                html.Head.Nodes.Add(script2);

                Script script3 = new Script { Src = Html5ConverterConstants.ScormScriptApiWrapperName, Type = "text/javascript", Value = ";" };
                html.Head.Nodes.Add(script3);
            }

            Color color;
            // Settings.BackgroundColor is read as a packed ARGB value. For example, 0xFF336699
            // gives rgb(51,102,153); the alpha byte is not used.
            color = Color.FromArgb((int) Settings.BackgroundColor);
            html.Body.Style =
                "background-color:rgb(" + color.R+ "," + color.G + "," + color.B + ");height:100%;width:100%;overflow:hidden;margin:0px;user-select: none;-khtml-user-select: none;-ms-user-select: none;-o-user-select: none;-webkit-user-select: none;-moz-user-select: none;-webkit-tap-highlight-color:rgba(0,0,0,0);";

            if (Settings.ScormOutput)
            {
                html.Body.Onunload = "return unloadSCO('incomplete')";
            }

            // ConvertSlide counts this div's children to number the slides, and CompleteConversion
            // later adds the loading div here as well.
            Div dropMain = new Div {Id = "resizer", Value = " "};
            html.Body.Nodes.Add(dropMain);

            // The notes script is left unfinished here. CompleteConversion finds it as the first
            // child of "notes" and appends the collected notes object, so the script must stay
            // that first child.
            if (Settings.ShowNotes)
            {
                Div Notes = new Div {Style = "display:none; height:0px;width:0px;", Id = "notes"};
                Script notesScript = new Script {Value = "var notes = ", Type = "text/javascript"};
                Notes.Nodes.Add(notesScript);
                html.Body.Nodes.Add(Notes);
            }
            // ConvertSlide reopens this file, so the saved page is the only state the page
            // structure keeps between calls.
            html.Save(Html5ConverterConstants.OutputHtmlFile);
        }

        #endregion

        /// <summary>
        /// Converts one slide XML file into the saved page. It returns -1 when cancellation is seen
        /// between shapes; in that case nothing from this call is saved. It returns 1 after the
        /// last slide has been finalized and saved, and 0 otherwise.
        /// </summary>
        public int ConvertSlide(string slideXmFilePath)
        {
            Html openHtml = new Html();
            openHtml.Open(Html5ConverterConstants.OutputHtmlFile);

            if (LogHelper.Logger.IsDebugEnabled)
                LogHelper.Logger.Debug("ConvertSlide START, slideXmFilePath: " + slideXmFilePath);

            Slide slide = new Slide();
            try
            {
                // An open failure is logged and rethrown as a plain Exception that carries only
                // the original message.
                slide.Open(slideXmFilePath);
            }
            catch (Exception ex)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("error in opening xml: " + ex.Message);
                throw new Exception(ex.Message);
            }

            // These shared values are overwritten by every slide, so the finalizing step uses the
            // size of the last slide converted.
            Html5Converter.PresentationHeight = slide.Height;
            Html5Converter.PresentationWidth = slide.Width;

            Div divResizer = (Div)openHtml.Body.GetNodeById("resizer");
            // The resizer holds one div per converted slide at this point, so the first call gives
            // 1 and the fifth call gives 5.
            _slideNo = divResizer.Nodes.Count + 1;

            if (Settings.ConvertAsQuiz)
            {
                _strQuizInfo += objQuizHandler.GetFormatedQuizInfoString(slide);
            }

            // Added before the shapes are processed. When the slide has effect groups, the entry
            // is still open here and is closed after the shape loop.
            _animationString += CreateAnimationStringFromSolvanexSequence(slide);

            if (LogHelper.Logger.IsDebugEnabled)
                LogHelper.Logger.Info("Completed CreateAnimationStringFromSolvanexSequence(TimeLine, Transition)");

            // The slide div id always ends in "s0". The background Img gets no src here; the
            // slide's background index in gv.i identifies which copied "sbN" file belongs to it.
            Div slideDiv = new Div {Id = "s" + _slideNo + "s0", Class = "SC"};
            Img backgroundImg = new Img();
            // Appends the number of the slide that owns the copied background file. Example: slide
            // 4 sharing slide 2's background appends "2,".
            _backgorund = _backgorund + CheckBackgroundRedundancy(_slideNo, slide.BackgroundImgPath) + ",";
            slideDiv.Nodes.Add(backgroundImg);
            divResizer.Nodes.Add(slideDiv);

            // Shapes are added in the order the slide lists them.
            for (int shapeIndex = 0; shapeIndex < slide.Shapes.Count; shapeIndex++)
            {
                if (Html5Converter.CancelConversionFlag)
                    return -1;

                Shape shape = slide.Shapes[shapeIndex];

                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Info("Slide: " + _slideNo + " Shape: " + (shapeIndex + 1) + " type: " + shape.Type);

                // The id joins slide number and shape id, for example "s2s7". The animation string
                // and the media file names use the same scheme.
                Div shapeDiv = new Div
                               {
                                   Id = "s" + _slideNo + "s" + shape.Id,
                                   Style = string.Format("top:{0}px;left:{1}px;height:{2}px;width:{3}px;",
                                                         shape.Image.Top, shape.Image.Left, shape.Image.Height, shape.Image.Width)
                               };

                if (!string.IsNullOrEmpty(shape.HyperLink))
                {
                    if (LogHelper.Logger.IsDebugEnabled)
                        LogHelper.Logger.Info("hyperlink found");

                    shapeDiv.Style = shapeDiv.Style + "cursor:pointer;";

                    // A link starting with '#' becomes hwr(this,0,...) with the text after the '#'
                    // inserted unquoted, so "#5" gives hwr(this,0,5). Any other link is passed
                    // quoted as hwr(this,1,'...').
                    if (shape.HyperLink[0] == '#')
                        shapeDiv.Onclick = "hwr(this,0," + shape.HyperLink.Substring(1) + ")";
                    else
                        shapeDiv.Onclick = "hwr(this,1,'" + shape.HyperLink + "')";

                    shapeDiv.Onmouseover = "RListener(this)";
                    shapeDiv.Onmouseout = "AListener(this)";
                }
                // Must come before the switch. Every ProcessShapeType helper finds this div as the
                // last child of the slide div.
                slideDiv.Nodes.Add(shapeDiv);

                switch (shape.Type)
                {
                    case ShapeType.Image:
                        ProcessShapeTypeImage(openHtml, shape);
                        break;
                    case ShapeType.Video:
                        ProcessShapeTypeVideo(openHtml, shape);
                        break;
                    case ShapeType.Audio:
                        ProcessShapeTypeAudio(openHtml, shape);
                        break;
                    case ShapeType.ImageWithText:
                        // Picks the layout by what the shape's effect applies to: shape and whole
                        // text, shape or whole text, or paragraph. Any other value leaves just the
                        // empty positioned div.
                        if (shape.EffectAppliedTo == EffectAppliedTo.ShapeAndWholeText || string.IsNullOrEmpty(shape.EffectAppliedTo.ToString()))
                            ProcessShapeTypeImageWithText(openHtml, shape);
                        else if (shape.EffectAppliedTo == EffectAppliedTo.Shape || shape.EffectAppliedTo == EffectAppliedTo.WholeText)
                            ProcessShapeTypeImageWithTextEffectOnShapeOrText(openHtml, shape);
                        else if (shape.EffectAppliedTo == EffectAppliedTo.Paragraph)
                            ProcessShapeTypeImageWithTextEffectOnParagraphText(openHtml, shape);
                        break;
                    case ShapeType.TextOnly:
                        // The TextOnly handler is empty, so such shapes end up as only the
                        // positioned div built above.
                        ProcessShapeTypeTextOnly(shapeDiv, shape);
                        break;
                }

                if (OnSlideXmlConversionProgress != null)
                {
                    OnSlideXmlConversionProgress(_slideNo, shapeIndex + 1, slide.Shapes.Count);
                }

                // Pauses for as many milliseconds as the slide has shapes, after every shape. For
                // example, 20 shapes give 20 pauses of 20 ms, 400 ms in all.
                Thread.Sleep(slide.Shapes.Count);
            }

            // A slide without effect groups already has a complete entry ending in "}". Removing
            // that brace and adding "}," only adds the separating comma. An entry with groups
            // still ends inside its c object, so it needs "}}," to close c and then the slide.
            if (slide.TimeLine.SolvanexSequence.EffectGroups.Count == 0)
                _animationString = _animationString.Remove(_animationString.Length - 1) + "},";
            else
                _animationString += "}},";

            if (OnSlideXmlConversionProgress != null && slide.Shapes.Count == 0)
            {
                OnSlideXmlConversionProgress(_slideNo, -1, -1);
            }

            if (LogHelper.Logger.IsDebugEnabled)
                LogHelper.Logger.Info("Shape details added successfully");

            if (Settings.ShowNotes)
            {
                // Only spaces are trimmed for the emptiness test, so notes made only of line
                // breaks are still written. Line breaks become the two characters \n and double
                // quotes are escaped. For example, a note on slide 3 of Say "hi" gives ,s3:"Say
                // \"hi\"".
                string slideNotes = slide.SlideNotes.TextRange.Characters;
                if (slideNotes.Trim(' ') != "")
                {
                    _notes = _notes + ",s" + _slideNo + ":\"" + slideNotes.Replace("\n", "\\n").Replace("\"", "\\\"") + "\"";
                }
            }

            // On the last slide the page is finished in memory first and then saved once, so the
            // saved file is complete.
            if (_slideNo == SlidesCount)
            {
                CompleteConversion(openHtml);
                openHtml.Save(Html5ConverterConstants.OutputHtmlFile);
                return 1;
            }

            openHtml.Save(Html5ConverterConstants.OutputHtmlFile);
            return 0;
        }

        /// <summary>
        /// Called once, from ConvertSlide, when the last slide is reached. It turns the
        /// instance-level strings and lists gathered over all slides into scripts and styles, adds
        /// the loading image and the startup script, and writes the info page.
        /// </summary>
        private void CompleteConversion(Html openHtml)
        {
            if (LogHelper.Logger.IsDebugEnabled)
            {
                LogHelper.Logger.Info("CompleteConversion START");
            }

            // At this point the resizer holds only slide divs, so Nodes.Count in gv.t is the slide
            // count. The loading div is added to it later in this method.
            Div divResizer = (Div)openHtml.Body.GetNodeById("resizer");

            //added scriptDynamicAddCode
            Script scriptDynamicAddCode = new Script
                                      {
                                          Type = "text/javascript",
                                          Value = "var gv={w:0,h:0,t:" + divResizer.Nodes.Count + ",a:'"+Address+"',v:0,sh:" +
                                                  Html5Converter.PresentationHeight + ",sw:" +
                                                  Html5Converter.PresentationWidth + ",s:" + (Settings.ScormOutput ? 1 : 0) + ",i:[" + _backgorund.TrimEnd(',') +
                                      "],f:" + (Settings.FitToWindow ? 0f : Settings.OutputWindowScale / 100f) + ",r:" + 1 + ",c:'" + _backgroundImageExtension + "',p:0" + (Settings.ConvertAsQuiz ? ",q:1" : ",q:0") + "};gBD();"
                                      };
            // gv.f is 0 for fit-to-window, otherwise the scale as a fraction (75 gives 0.75). gv.i
            // is the background index list with its trailing comma trimmed. gv.s and gv.q are 1 or
            // 0 for SCORM output and quiz mode.
            openHtml.Head.Nodes.Add(scriptDynamicAddCode);

            //notes
            if (Settings.ShowNotes)
            {
                Div dynamicToolbarNotes = (Div)openHtml.Body.GetNodeById("notes");
                Script test1 = (Script)dynamicToolbarNotes.Nodes[0];
                // Produces, for example, var notes = {s0:0,s2:"..."} from the "var notes = " left
                // by CreatePlayerOutline.
                test1.Value = test1.Value + _notes + "}";
            }

            if (LogHelper.Logger.IsDebugEnabled)
            {
                LogHelper.Logger.Info("added scriptDynamicAddCode");
            }

            //added slide class style
            Style styleSlideClass = new Style
                                    {
                                        Type = "text/css",
                                        Value = ".SC{height: " + Html5Converter.PresentationHeight + "px;width: " + Html5Converter.PresentationWidth + "px;display:none;overflow:hidden;}"
                                    };

            //added styleTextStyleClassWithDc0AndDc1
            Style styleTextStyleClassWithDc0AndDc1 = new Style
                                                     {
                                                         Type = "text/css",
                                                         Value = ".DC1{top: 0px;left: 0px;height: 100%;width: 100%;opacity: 1;}.DC0{top: 0px;left: 0px;height: 100%;width: 100%;opacity: 0;}::selection{background-color: transparent;}::-moz-selection{}canvas{position: absolute;}div{position: absolute;}pre{position: absolute;margin: 0px;-ms-transform-origin: 0 0;-webkit-transform-origin: 0 0;-moz-transform-origin: 0 0;-o-transform-origin: 0 0;}img{position: absolute;width: 100%;height: 100%;left: 0px;top: 0px;}"
                                                     };
            // Emits one class per collected format, named by its list index, so class pre3 matches
            // the fourth format handed out by TextStyleClass.
            for (int i = 0; i < _textFieldFormatList.Count; i++)
            {
                // Reads characters 1-2, 3-4 and 5-6 of the color string and writes them in reverse
                // pair order. "#AABBCC" becomes color:#CCBBAA. The string needs at least seven
                // characters.
                styleTextStyleClassWithDc0AndDc1.Value = styleTextStyleClassWithDc0AndDc1.Value + ".pre" + i + "{font-size:" + _textFieldFormatList[i].Size + "px;color:#" + _textFieldFormatList[i].Color.Substring(5, 2) + _textFieldFormatList[i].Color.Substring(3, 2) + _textFieldFormatList[i].Color.Substring(1, 2) + ";";
                if (_textFieldFormatList[i].Spacing != 0)
                {
                    styleTextStyleClassWithDc0AndDc1.Value = styleTextStyleClassWithDc0AndDc1.Value + "letter-spacing:" + _textFieldFormatList[i].Spacing + "px;";
                }
                if (_textFieldFormatList[i].Underline || _textFieldFormatList[i].StrikeThrough)
                {
                    // Both flags together produce a single text-decoration value, so neither flag
                    // overrides the other.
                    if (_textFieldFormatList[i].Underline && _textFieldFormatList[i].StrikeThrough)
                    {
                        styleTextStyleClassWithDc0AndDc1.Value += "text-decoration:line-through underline;";
                    }
                    else if (_textFieldFormatList[i].Underline)
                    {
                        styleTextStyleClassWithDc0AndDc1.Value += "text-decoration:underline;";
                    }
                    else if (_textFieldFormatList[i].StrikeThrough)
                    {
                        styleTextStyleClassWithDc0AndDc1.Value += "text-decoration:line-through;";
                    }
                }
                if (Settings.EmbedFont)
                {
                    // Besides returning the font rules, FontNameAndStyle marks the faces used in
                    // _listFontDetails. The @font-face loop below reads those marks, so this loop
                    // must run first.
                    styleTextStyleClassWithDc0AndDc1.Value += FontNameAndStyle(_textFieldFormatList[i]);
                }
                else
                {
                    if (_textFieldFormatList[i].Italic)
                    {
                        styleTextStyleClassWithDc0AndDc1.Value += "font-style:italic;";
                    }
                    if (_textFieldFormatList[i].Bold)
                    {
                        styleTextStyleClassWithDc0AndDc1.Value += "font-weight:bold;";
                    }
                    // Without embedding, the font name is quoted as given and bold or italic come
                    // from the CSS flags above.
                    styleTextStyleClassWithDc0AndDc1.Value = styleTextStyleClassWithDc0AndDc1.Value + "font-family: '" + _textFieldFormatList[i].Font + "';";
                }
                styleTextStyleClassWithDc0AndDc1.Value += "}";
            }
            for (int i = 0; i < _textFieldFormatListForRotation.Count; i++)
            {
                // An angle of 30 gives a class such as .preR30 with rotate(30deg) repeated under
                // each vendor prefix.
                styleTextStyleClassWithDc0AndDc1.Value = styleTextStyleClassWithDc0AndDc1.Value + "." + _textFieldFormatListForRotation[i].ClassName + "{-o-transform:rotate(" + _textFieldFormatListForRotation[i].Angle + "deg);-ms-transform:rotate(" + _textFieldFormatListForRotation[i].Angle + "deg);-moz-transform:rotate(" + _textFieldFormatListForRotation[i].Angle + "deg);-webkit-transform:rotate(" + _textFieldFormatListForRotation[i].Angle + "deg);}";
            }

            // Collects the embedded family names as a JavaScript array literal. It stays "[]" when
            // nothing is embedded.
            string ftlFnt = "[";
            if (Settings.EmbedFont)
            {
                for (int i = 0; i < _listFontDetails.Count; i += 5)
                {
                    for (int j = 1; j < 5; j++)
                    {
                        // Offsets 1 to 4 of each group map to the suffixes r, b, i and bi.
                        // Example: "My Font" with its bold flag set yields family 'MyFontb' loaded
                        // from Address + "/MyFontb.eot".
                        if (_listFontDetails[i + j] == "t")
                        {
                            string fontStyle;
                            switch (j)
                            {
                                case 1:
                                    fontStyle = _listFontDetails[i].Replace(" ", string.Empty) + "r";
                                    ftlFnt = ftlFnt + "'" + fontStyle + "',";
                                    styleSlideClass.Value = styleSlideClass.Value + "@font-face{font-family: '" + fontStyle + "';src:url('" +Address+"/" + fontStyle + ".eot');}";
                                    break;
                                case 2:
                                    fontStyle = _listFontDetails[i].Replace(" ", string.Empty) + "b";
                                    ftlFnt = ftlFnt + "'" + fontStyle + "',";
                                    styleSlideClass.Value = styleSlideClass.Value + "@font-face{font-family: '" + fontStyle + "';src:url('" +Address+"/" + fontStyle + ".eot');}";
                                    break; ;
                                case 3:
                                    fontStyle = _listFontDetails[i].Replace(" ", string.Empty) + "i";
                                    ftlFnt = ftlFnt + "'" + fontStyle + "',";
                                    styleSlideClass.Value = styleSlideClass.Value + "@font-face{font-family: '" + fontStyle + "';src:url('" +Address+"/" + fontStyle + ".eot');}";
                                    break;
                                case 4:
                                    fontStyle = _listFontDetails[i].Replace(" ", string.Empty) + "bi";
                                    ftlFnt = ftlFnt + "'" + fontStyle + "',";
                                    styleSlideClass.Value = styleSlideClass.Value + "@font-face{font-family: '" + fontStyle + "';src:url('" +Address+"/" + fontStyle + ".eot');}";
                                    break;
                            }
                        }
                    }
                }
            }

            // Drops the comma after the last name; with no names the result is "[]".
            ftlFnt = ftlFnt.TrimEnd(',') + "]";

            // The @font-face rules were appended to the slide-class style, so they are added
            // together with the .SC rule.
            openHtml.Head.Nodes.Add(styleSlideClass);
            openHtml.Head.Nodes.Add(styleTextStyleClassWithDc0AndDc1);

            if (LogHelper.Logger.IsDebugEnabled)
            {
                LogHelper.Logger.Info("added styleTextStyleClassWithDc0AndDc1");
            }


            //added loading image
            Div divLoadingImage = new Div
                                  {
                                      Id = "loadingImg",
                                      Style = "height:100%;width:100%;display:block;"
                                  };
            // Centers a 130 by 30 image over the slide. For a 720 by 540 slide: top = 540/2 - 15 =
            // 255 and left = 720/2 - 65 = 295.
            Img imgLoading = new Img
                             {
                                 Id = "inImg",
                                 Style =
                                     "height:30px;width:130px;top:" + (Html5Converter.PresentationHeight / 2f - 15) +
                                     "px;left:" + (Html5Converter.PresentationWidth / 2f - 65) + "px;",
                                     Src = Address + "/pre.gif"
                                 };
            divLoadingImage.Nodes.Add(imgLoading);

            //added Style for Presenation Div
            divResizer.Nodes.Add(divLoadingImage);
            // Sets the resizer to the slide size in pixels, with the transform origin at the
            // top-left corner for each vendor prefix.
            divResizer.Style = "left:0px;top:0px;height:" + Html5Converter.PresentationHeight + "px;width:" + Html5Converter.PresentationWidth + "px;overflow:hidden;-moz-transform-origin: 0 0;-o-transform-origin: 0 0; -webkit-transform-origin: 0 0; -ms-transform-origin: 0 0;";


            if (LogHelper.Logger.IsDebugEnabled)
            {
                LogHelper.Logger.Info("added loading image");
            }


            //font show workaround 
            Div preLoadFontWorkAround = new Div {Style = "height:0px;width:0px;", Id = "fswad"};
            if (Settings.EmbedFont)
            {
                // Adds one zero-size paragraph per embedded face, using the same name-and-suffix
                // rule as the @font-face loop above.
                for (int i = 0; i < _listFontDetails.Count; i += 5)
                {
                    for (int j = 1; j < 5; j++)
                    {
                        if (_listFontDetails[i + j] == "t")
                        {
                            switch (j)
                            {
                                case 1:
                                    P pFontWorkaround = new P
                                                        {
                                                            Style = "font-size:0px;font-family:" + _listFontDetails[i].Replace(" ", string.Empty) + "r",
                                                            Value = "0"
                                                        };
                                    preLoadFontWorkAround.Nodes.Add(pFontWorkaround);
                                    break;
                                case 2:
                                    P pFontWorkaround2 = new P
                                                         {
                                                             Style = "font-size:0px;font-family:" + _listFontDetails[i].Replace(" ", string.Empty) + "b",
                                                             Value = "0"
                                                         };
                                    preLoadFontWorkAround.Nodes.Add(pFontWorkaround2);
                                    break; ;
                                case 3:
                                    P pFontWorkaround3 = new P
                                                         {
                                                             Style = "font-size:0px;font-family:" + _listFontDetails[i].Replace(" ", string.Empty) + "i",
                                                             Value = "0"
                                                         };
                                    preLoadFontWorkAround.Nodes.Add(pFontWorkaround3);
                                    break;
                                case 4:
                                    P pFontWorkaround4 = new P
                                                         {
                                                             Style = "font-size:0px;font-family:" + _listFontDetails[i].Replace(" ", string.Empty) + "bi",
                                                             Value = "0"
                                                         };
                                    preLoadFontWorkAround.Nodes.Add(pFontWorkaround4);
                                    break;
                            }
                        }
                    }
                }
            }

            if (LogHelper.Logger.IsDebugEnabled)
            {
                LogHelper.Logger.Info("font show workaround done");
            }


            //added Script for onload
            Script scriptFinalize = new Script();

            // The gfc assignment is written only when at least one embedded face was recorded.
            if(ftlFnt != "[]")
                scriptFinalize.Value = "gfc=" + ftlFnt + ";";
            // Both branches emit the same canvas-support test; SCORM output also calls loadSCO()
            // after gfl(). Without canvas support, the page empties the resizer and toolbar and
            // writes a message into the element with id idpre.
            if(!Settings.ScormOutput)
            {
                scriptFinalize.Type = "text/javascript";
                scriptFinalize.Value = scriptFinalize.Value +
                                       "if((document.createElement('canvas').getContext)? true : false){if(gv.b!=1)gfl();}else{document.getElementById('resizer').innerHTML='';document.getElementById('toolbar').innerHTML='';document.getElementById('toolbar').style.width='0px';document.getElementById('idpre').innerHTML='Oops! Your browser does not support HTML5. You need to upgrade your browser to view this presentation.'}";
            }
            else
            {
                scriptFinalize.Type = "text/javascript";
                scriptFinalize.Value = scriptFinalize.Value +
                                       "if((document.createElement('canvas').getContext)? true : false){if(gv.b!=1)gfl();loadSCO();}else{document.getElementById('resizer').innerHTML='';document.getElementById('toolbar').innerHTML='';document.getElementById('toolbar').style.width='0px';document.getElementById('idpre').innerHTML='Oops! Your browser does not support HTML5. You need to upgrade your browser to view this presentation.'}";          
            }

            if (_animationString != null)
                scriptFinalize.Value = scriptFinalize.Value + "var anima=" + "{" + _animationString.TrimEnd(',') + "};";

            if ((Settings.ConvertAsQuiz) && (_strQuizInfo!=""))
            {
                // The quiz text is placed inside single quotes unchanged, with any trailing '|'
                // removed.
                scriptFinalize.Value = scriptFinalize.Value + "var QuizInfo='" + _strQuizInfo.TrimEnd('|') + "';";
            }
            openHtml.Body.Nodes.Add(scriptFinalize);

            if (LogHelper.Logger.IsDebugEnabled)
            {
                LogHelper.Logger.Info("added _animationString");
            }

            // The preload div is added only when embedding produced at least one face paragraph.
            if (Settings.EmbedFont && preLoadFontWorkAround.Nodes.Count > 0)
            {
                openHtml.Body.Nodes.Add(preLoadFontWorkAround);
            }

            FontHelper fontHelper = new FontHelper();
            // Runs after every FontNameAndStyle call, so the flag list it receives covers all the
            // faces the CSS refers to.
            fontHelper.FontHandler(ObjPresentation.Fonts, _listFontDetails);

            if (LogHelper.Logger.IsDebugEnabled)
            {
                LogHelper.Logger.Info("before creation of info.html");
            }
            //add Information Page
            InfoHtmlFileCreater infoHtmlFileCreater = new InfoHtmlFileCreater();
            // The return value is only logged.
            int Val=infoHtmlFileCreater.CreateInfoHtml(OutputHtmlFolder, Html5Converter.PresentationHeight, Html5Converter.PresentationWidth,FileName);
            if (LogHelper.Logger.IsDebugEnabled)
            {
                LogHelper.Logger.Info("after creation of info.html with return value :" + Val); 
            }

            if (LogHelper.Logger.IsDebugEnabled)
            {
                LogHelper.Logger.Info("CompleteConversion end");
            }

        }

        /// <summary>
        /// Returns the number of the slide whose copied "sbN" file holds this background. Paths are
        /// compared by exact string. Slide 1 always copies its file and records the extension for
        /// gv.c without searching. A later slide gets a new copy named after itself only when its
        /// path is new. Example: slides with paths A, B, A return 1, 2, 1.
        /// </summary>
        private int CheckBackgroundRedundancy(int slideNumber, string backgroundPathReturned)
        {
            if (slideNumber == 1)
            {
                Html5Converter.BackPath firstBackPath = new Html5Converter.BackPath
                                                        {
                                                            CheckString = backgroundPathReturned,
                                                            FilePath = slideNumber
                                                        };
                Html5Converter.BackgroundFilePath.Add(firstBackPath);
                CopyImage(backgroundPathReturned, Path.Combine(OutputHtmlFolder, "sb" + slideNumber + Path.GetExtension(backgroundPathReturned)));
                _backgroundImageExtension = Path.GetExtension(backgroundPathReturned);
                return firstBackPath.FilePath;
            }

            // Linear search over the shared list, whose entries persist across calls.
            for (int i = 0; i < Html5Converter.BackgroundFilePath.Count; i++)
            {
                if (Html5Converter.BackgroundFilePath[i].CheckString == backgroundPathReturned)
                {
                    return Html5Converter.BackgroundFilePath[i].FilePath;
                }
            }

            Html5Converter.BackPath newBackPath = new Html5Converter.BackPath
                                                  {
                                                      CheckString = backgroundPathReturned,
                                                      FilePath = slideNumber
                                                  };
            Html5Converter.BackgroundFilePath.Add(newBackPath);
            CopyImage(backgroundPathReturned, Path.Combine(OutputHtmlFolder, "sb" + slideNumber + Path.GetExtension(backgroundPathReturned)));
            return newBackPath.FilePath;
        }

        #region Animation

        /// <summary>
        /// Builds this slide's entry for the anima object. With no effect groups, one of four
        /// complete entries is returned, chosen by whether there is a transition and whether the
        /// slide advances automatically. With effect groups, the returned text stays open inside c,
        /// and ConvertSlide closes it.
        /// </summary>
        private string CreateAnimationStringFromSolvanexSequence(Slide slide)
        {
            TimeLine timeline = slide.TimeLine;
            Transition transition = slide.Transition;
            SolvanexSequence solvanexSequence = timeline.SolvanexSequence;
            bool autoMode = timeline.AutoMode;

            if (LogHelper.Logger.IsDebugEnabled)
            {
                LogHelper.Logger.Debug("start CreateAnimationStringFromSolvanexSequence");
            }

            int effectGroupsCount = solvanexSequence.EffectGroups.Count;

            if (effectGroupsCount == 0)
            {
                if (transition.EffectName != null)
                {
                    if (timeline.AutoMode)
                    {
                        // Seconds become whole milliseconds: 2.5 gives 2500.
                        int timeInt = (int)(timeline.AutoAdvanceDuration * 1000f);
                        // Auto-advancing slide with a transition: n:1 and a:1, and c holds one
                        // timed step whose c1 and c2 are the advance time.
                        string timeTransitionString = "s" + _slideNo + ":{t:{i:" + GetTransitionString(transition) + ",n:1},g:0,a:1,f:0," +
                            ((Settings.ConvertAsQuiz) ? objQuizHandler.StringFromQuestionTag(slide) : "") + "c:{i:1,c0:{i:" + timeInt + ",c0:{c0:"
                                                 + 0 + ",c1:" + timeInt + ",c2:" + timeInt + ",c4:'n',v:0}}}}";
                        return timeTransitionString;
                    }
                    else
                    {
                        // Slide advanced by click with a transition: n:0, a:0 and c:0, meaning no
                        // timed steps.
                        string transitionString = "s" + _slideNo + ":{t:{i:" + GetTransitionString(transition) + ",n:0},g:0,a:0,f:0,"+((Settings.ConvertAsQuiz) ? objQuizHandler.StringFromQuestionTag(slide) : "")+  "c:0}";
                        if (LogHelper.Logger.IsDebugEnabled)
                        {
                            LogHelper.Logger.Debug("end CreateAnimationStringFromSolvanexSequence");
                        }
                        return transitionString;
                    }
                }
                else
                {
                    if (timeline.AutoMode)
                    {
                        int timeInt = (int)(timeline.AutoAdvanceDuration * 1000f);
                        // Auto-advancing slide without a transition: the transition part has i:0,
                        // and both the outer and inner i of c are the advance time.
                        string timeTransitionString = "s" + _slideNo + ":{t:{i:0,c:0,n:1},g:0,a:1,f:0," +
                            ((Settings.ConvertAsQuiz) ? objQuizHandler.StringFromQuestionTag(slide) : "") + "c:{i:" + timeInt + ",c0:{i:" + timeInt + ",c0:{c0:"
                                                + 0 + ",c1:" + timeInt + ",c2:" + timeInt + ",c4:'n',v:0}}}}";
                        if (LogHelper.Logger.IsDebugEnabled)
                        {
                            LogHelper.Logger.Debug("end CreateAnimationStringFromSolvanexSequence");
                        }
                        return timeTransitionString;
                    }
                    else
                    {
                        // Slide advanced by click without a transition: a fixed i:1000 with c:1.
                        string transitionString = "s" + _slideNo + ":{t:{i:1000,c:1,v:0,n:0},g:0,a:0,f:0,"+((Settings.ConvertAsQuiz) ? objQuizHandler.StringFromQuestionTag(slide) : "")+"c:0}";
                        return transitionString;
                    }
                }
            }
            else
            {
                string animString = "s"+_slideNo+":{t:";
                // Becomes 1 when an extra leading timer step is inserted. Group k is then written
                // as c(k+1). Example: three groups whose first effect starts on click give the
                // keys c0 (timer), c1, c2 and c3.
                int correctionFactor = 0;

                if (transition.EffectName != null)
                {
                    if (autoMode)
                    {
                        animString = animString + "{i:" + GetTransitionString(transition) +
                                     ",n:1},g:0,a:1,f:0," + ((Settings.ConvertAsQuiz) ? objQuizHandler.StringFromQuestionTag(slide) : "") + "c:{i:" + effectGroupsCount;
                        // In auto mode, a first effect that waits for a click gets a preceding
                        // timed step lasting the first group's AutoAdvanceDelay. For example, 1.5
                        // seconds gives 1500 for i, c1 and c2.
                        if (solvanexSequence.EffectGroups[0].Effects[0].Start == StartType.OnClick)
                        {
                            correctionFactor = 1;
                            animString = animString + ",c0:{i:" +
                                         (int) (solvanexSequence.EffectGroups[0].AutoAdvanceDelay*1000f) + ",co:{c0:" + 0 +
                                         ",c1:" +
                                         (int) (solvanexSequence.EffectGroups[0].AutoAdvanceDelay*1000f) + ",c2:" +
                                         (int) (solvanexSequence.EffectGroups[0].AutoAdvanceDelay*1000f) + ",c3:" + 0 +
                                         ",c4:'n',v:0}}";
                        }
                    }
                    else
                    {
                        // In click mode, n is 1 when the first effect starts by itself and 0 when
                        // it waits for a click.
                        if (solvanexSequence.EffectGroups[0].Effects[0].Start != StartType.OnClick)
                            animString = animString + "{i:" + GetTransitionString(transition) + ",n:1},g:0,a:0,f:0," +
                                         ((Settings.ConvertAsQuiz) ? objQuizHandler.StringFromQuestionTag(slide) : "") + "c:{i:" + effectGroupsCount;
                        else
                            animString = animString + "{i:" + GetTransitionString(transition) + ",n:0},g:0,a:0,f:0," +
                                         ((Settings.ConvertAsQuiz) ? objQuizHandler.StringFromQuestionTag(slide) : "") + "c:{i:" + effectGroupsCount;
                    }
                }
                else
                {
                    if (autoMode)
                    {
                        animString = animString + "{i:0,c:0,v:0,n:1},g:0,a:1,f:0," + ((Settings.ConvertAsQuiz) ? objQuizHandler.StringFromQuestionTag(slide) : "") + "c:{i:" +
                                     effectGroupsCount;
                        if (solvanexSequence.EffectGroups[0].Effects[0].Start == StartType.OnClick)
                        {
                            correctionFactor = 1;
                            animString = animString + ",c0:{i:" +
                                         (int) (solvanexSequence.EffectGroups[0].AutoAdvanceDelay*1000f) + ",c0:{c0:" + 0 +
                                         ",c1:" +
                                         (int) (solvanexSequence.EffectGroups[0].AutoAdvanceDelay*1000f) + ",c2:" +
                                         (int) (solvanexSequence.EffectGroups[0].AutoAdvanceDelay*1000f) + ",c3:" + 0 +
                                         ",c4:'n',v:0}}";
                        }
                    }
                    else
                    {
                        // Without a transition, c is 1 in the transition part. n follows the same
                        // rule as in the branch with a transition.
                        if (solvanexSequence.EffectGroups[0].Effects[0].Start != StartType.OnClick)
                            animString = animString + "{i:0,c:1,v:0,n:1},g:0,a:0,f:0," +
                                         ((Settings.ConvertAsQuiz) ? objQuizHandler.StringFromQuestionTag(slide) : "") + "c:{i:" + effectGroupsCount;
                        else
                            animString = animString + "{i:0,c:1,v:0,n:0},g:0,a:0,f:0," +
                                         ((Settings.ConvertAsQuiz) ? objQuizHandler.StringFromQuestionTag(slide) : "") + "c:{i:" + effectGroupsCount;
                    }
                }


                for (int effectGroupIndex = 0; effectGroupIndex < effectGroupsCount; effectGroupIndex++)
                {
                    if (LogHelper.Logger.IsDebugEnabled)
                    {
                        LogHelper.Logger.Debug("effectGroupIndex :" + effectGroupIndex);
                    }
                    EffectGroup effectGroup = solvanexSequence.EffectGroups[effectGroupIndex];
                    animString = animString + ",c" + (effectGroupIndex + correctionFactor) + ":{";


                    int triggerTime;

                    // The last group lasts DelayAtEndOfSlide plus its Duration. Any other group
                    // lasts its Duration plus the next group's AutoAdvanceDelay. Example: Duration
                    // 1.0 with a next delay of 0.5 gives i:1500.
                    if (effectGroupsCount == (effectGroupIndex + 1))
                    {
                        triggerTime =
                            (int)
                            ((solvanexSequence.DelayAtEndOfSlide + solvanexSequence.EffectGroups[effectGroupIndex].Duration)*
                             1000f);
                    }
                    else
                    {
                        triggerTime =
                            (int)
                            ((solvanexSequence.EffectGroups[effectGroupIndex + 1].AutoAdvanceDelay +
                              effectGroup.Duration)*1000f);
                    }

                    animString = animString + "i:" + triggerTime + ",";

                    int effectIndex;
                    // effectIndex is declared outside the loop because its final value,
                    // Effects.Count, is the key of the auto-advance step added after the effects.
                    for (effectIndex = 0; effectIndex < effectGroup.Effects.Count; effectIndex++)
                    {
                        if (LogHelper.Logger.IsDebugEnabled)
                        {
                            LogHelper.Logger.Debug("effectIndex :" + effectIndex);
                        }
                        animString = animString + "c" + effectIndex + ":{";
                        Effect effect = effectGroup.Effects[effectIndex];
                        switch (effect.EffectAppliedTo)
                        {
                            case EffectAppliedTo.ShapeAndWholeText:
                                // c0 is the shape id without quotes, c1 the delay in milliseconds,
                                // c2 the speed in milliseconds and c3 the repeat count.
                                // FindEffectName then adds the type, name and media fields.
                                animString = animString + "c0:" +
                                             effect.ShapeId +
                                             ",c1:" + (int)(effect.SolvanexDelay * 1000f) + ",c2:" +
                                             (int)(effect.Speed * 1000f) + ",c3:" + effect.RepeatCount + "," +
                                             FindEffectName(effect) +
                                             ",v:0,e0:3,";
                                switch (effect.TextAnimation)
                                {
                                    case TextAnimation.AllAtOnce:
                                        // e1 is 1 only when both the effect and its shape animate
                                        // text all at once, and 4 when only the effect does.
                                        // By-word and by-letter use 3 and 2, and e3 lists every
                                        // paragraph id of the shape.
                                        animString = animString + "e1:" +
                                                     ((effect.Shape.TextAnimation == TextAnimation.AllAtOnce)
                                                          ? "1"
                                                          : "4") + ",";
                                        break;
                                    case TextAnimation.ByWord:
                                        animString = animString + "e1:3,e3:" + GetParagraphId(effect.Shape) + ",";
                                        break;
                                    case TextAnimation.ByLetter:
                                        animString = animString + "e1:2,e3:" + GetParagraphId(effect.Shape) + ",";
                                        break;
                                }
                                animString = animString +
                                             "e2:" + (effect.DelayBetWeenLettersOrWords * 1000f);
                                animString += "},";
                                break;
                            case EffectAppliedTo.Paragraph:
                                // c0 is quoted and names one paragraph, and e3 gives the full
                                // element id. Slide 2, shape 7, paragraph 3 gives c0:'7p3' and
                                // e3:['s2s7p3'].
                                animString = animString + "c0:'" +
                                             effect.ShapeId + "p" +
                                             effect.ParagarphIndex +
                                             "',c1:" + (int)(effect.SolvanexDelay * 1000f) + ",c2:" +
                                             (int)(effect.Speed * 1000f) + ",c3:" + effect.RepeatCount + "," +
                                             FindEffectName(
                                                 effect) + ",v:0,e0:2,";
                                switch (effect.TextAnimation)
                                {
                                    case TextAnimation.AllAtOnce:
                                        animString = animString + "e1:" +
                                                     ((effect.Shape.TextAnimation == TextAnimation.AllAtOnce)
                                                          ? "1"
                                                          : "4") + ",";
                                        break;
                                    case TextAnimation.ByWord:
                                        animString = animString + "e1:3,";
                                        break;
                                    case TextAnimation.ByLetter:
                                        animString = animString + "e1:2,";
                                        break;
                                }
                                animString = animString +
                                             "e2:" + (effect.DelayBetWeenLettersOrWords * 1000f) + ",e3:['s" + _slideNo +
                                             "s" +
                                             effect.ShapeId + "p" + effect.ParagarphIndex + "']";
                                animString += "},";
                                break;
                            case EffectAppliedTo.WholeText:
                                // Whole-text effects target the element with suffix p1.
                                // ProcessShapeTypeImageWithTextEffectOnShapeOrText creates that id
                                // for all-at-once text.
                                animString = animString + "c0:'" +
                                             effect.ShapeId + "p1',c1:" + (int)(effect.SolvanexDelay * 1000f) +
                                             ",c2:" + (int)(effect.Speed * 1000f) + ",c3:" + effect.RepeatCount +
                                             "," +
                                             FindEffectName(effect) + ",v:0,e0:4,";
                                switch (effect.TextAnimation)
                                {
                                    case TextAnimation.AllAtOnce:
                                        animString = animString + "e1:" +
                                                     ((effect.Shape.TextAnimation == TextAnimation.AllAtOnce)
                                                          ? "1"
                                                          : "4") + ",e3:['s" + _slideNo +
                                                     "s" +
                                                     effect.ShapeId + "p1']," +
                                                     "";
                                        break;
                                    case TextAnimation.ByWord:
                                        animString = animString + "e1:3,e3:" + GetParagraphId(effect.Shape) + ",";
                                        break;
                                    case TextAnimation.ByLetter:
                                        animString = animString + "e1:2,e3:" + GetParagraphId(effect.Shape) + ",";
                                        break;
                                }
                                animString = animString +
                                             "e2:" + (effect.DelayBetWeenLettersOrWords * 1000f);
                                animString += "},";
                                break;
                            case EffectAppliedTo.Shape:
                                // Shape-only effects carry just the common fields with e0:1, and
                                // the entry is closed at once.
                                animString = animString +
                                             "c0:" +
                                             effect.ShapeId +
                                             ",c1:" +
                                             (int)(effect.SolvanexDelay * 1000f) + ",c2:" + (int)(effect.Speed * 1000f) + ",c3:" + effect.RepeatCount +
                                             "," + FindEffectName(effect) + ",v:0,e0:1},";
                                break;
                        }
                    }

                    if (autoMode)
                    {
                        // Auto mode adds a step after the group's effects with the same length as
                        // the group's trigger time. Example: Duration 1.0 and a next delay of 0.5
                        // give c1 and c2 of 1500.
                        if (effectGroupIndex != effectGroupsCount - 1)
                        {
                            animString = animString + "c" + effectIndex + ":{c0:" + 0 +
                                         ",c1:" +
                                         (int)((effectGroup.Duration + solvanexSequence.EffectGroups[effectGroupIndex + 1].AutoAdvanceDelay) * 1000f) +
                                         ",c2:" +
                                         (int)((effectGroup.Duration + solvanexSequence.EffectGroups[effectGroupIndex + 1].AutoAdvanceDelay) * 1000f) +
                                         ",c4:'n',v:0}";
                        }
                        else
                        {
                            animString = animString + "c" + effectIndex + ":{c0:" + 0 +
                                         ",c1:" +
                                         (int)((solvanexSequence.DelayAtEndOfSlide + effectGroup.Duration) * 1000f) +
                                         ",c2:" +
                                         (int)((solvanexSequence.DelayAtEndOfSlide + effectGroup.Duration) * 1000f) +
                                         ",c4:'n',v:0}";
                        }
                    }
                    else
                    {
                        // Click mode adds no extra step, so the comma after the last effect is
                        // removed before the group is closed.
                        animString = animString.TrimEnd(',');
                    }
                    animString += "}";
                }
                if (LogHelper.Logger.IsDebugEnabled)
                {
                    LogHelper.Logger.Debug("end CreateAnimationStringFromSolvanexSequence");
                }
                return animString;
            }
        }

        /// <summary>
        /// Builds the type-specific part of an effect entry. c4 is the type code: 1 entrance, 2
        /// exit, 3 emphasis, 4 motion path, 5 video, 8 audio. c5 is the effect name without spaces
        /// or a media action code, c6 a sound or media element id, and c8 the after-animation code.
        /// An unlisted AnimType returns an empty string.
        /// </summary>
        private string FindEffectName(Effect effect)
        {
            string ret = "c4:";
            string audioFile = effect.SoundFile;
            string shapeId = effect.ShapeId;
            switch (effect.AnimType)
            {
                case AnimType.Entrance:
                    ret = ret + "1,c5:'" + effect.Name.Replace(" ", string.Empty) + "'";
                    // The sound is converted only when the file exists. The counter advances only
                    // then, so the names stay consecutive.
                    if (!string.IsNullOrEmpty(audioFile) && File.Exists(audioFile))
                    {
                        ret = ret + ",c6:'a" + _animationAudioFilesCount + "'";
                        MediaConverter mediaConverterAnimation = new MediaConverter(audioFile,
                                                                                    "a" + _animationAudioFilesCount);
                        mediaConverterAnimation.AudioConversion();
                        _animationAudioFilesCount++;
                    }
                    ret =
                        (!string.IsNullOrEmpty(effect.Direction))
                            ? ret + ",s0:" + effect.Direction
                            : ret + ",s0:0";

                    break;

                case AnimType.Emphasis:

                    ret = ret + "3,c5:'" + effect.Name.Replace(" ", string.Empty) + "'";
                    if (!string.IsNullOrEmpty(audioFile) && File.Exists(audioFile))
                    {
                        ret = ret + ",c6:'a" + _animationAudioFilesCount + "'";
                        MediaConverter mediaConverter = new MediaConverter(audioFile, "a" + _animationAudioFilesCount);
                        mediaConverter.AudioConversion();
                        _animationAudioFilesCount++;
                    }
                    // c7 is 1 when the effect reverses automatically.
                    ret += (effect.AutoReverse) ? ",c7:1" : ",c7:0";
                    ret =
                        (!string.IsNullOrEmpty(effect.Direction))
                            ? ret + ",s0:" + effect.Direction
                            : ret + ",s0:0";
                    Color color = Color.FromArgb((int)effect.ExtraInfo.ToColor);
                    // The color is written as [B,G,R]. A ToColor of 0x00112233 gives R=17, G=34
                    // and B=51, so s4:[51,34,17].
                    ret = ret + ",s1:" + effect.ExtraInfo.By + ",s2:" + effect.ExtraInfo.ByX + ",s3:" + effect.ExtraInfo.ByY + ",s4:[" + color.B + "," + color.G + "," + color.R + "],s5:" + effect.ExtraInfo.To;
                    break;
                case AnimType.Exit:
                    ret = ret + "2,c5:'" + effect.Name.Replace(" ", string.Empty) + "'";
                    if (!string.IsNullOrEmpty(audioFile) && File.Exists(audioFile))
                    {
                        ret = ret + ",c6:'a" + _animationAudioFilesCount + "'";
                        MediaConverter mediaConverter = new MediaConverter(audioFile, "a" + _animationAudioFilesCount);
                        mediaConverter.AudioConversion();
                        _animationAudioFilesCount++;
                    }
                    ret =
                        (!string.IsNullOrEmpty(effect.Direction))
                            ? ret + ",s0:" + effect.Direction
                            : ret + ",s0:0";
                    break;
                case AnimType.MotionPath:
                    ret += "4,c5:'MotionPath'";
                    if (!string.IsNullOrEmpty(audioFile) && File.Exists(audioFile))
                    {
                        ret = ret + ",c6:'a" + _animationAudioFilesCount + "'";
                        MediaConverter mediaConverter = new MediaConverter(audioFile, "a" + _animationAudioFilesCount);
                        mediaConverter.AudioConversion();
                        _animationAudioFilesCount++;
                    }
                    ret += (effect.AutoReverse) ? ",c7:1" : ",c7:0";
                    // The motion path data is quoted as given, and s1 is 1 when the path runs in
                    // reverse.
                    ret = ret + ",s0:'" + effect.MotionPathData + "',s1:" + ((effect.ReversePathDirection) ? 1 : 0);
                    break;
                case AnimType.VideoPlay:
                    var videoEffect1 = (VideoEffect)effect.MediaEffect;
                    // Video actions use c5 codes 5 (play), 6 (pause) and 7 (stop), and c6 names
                    // the shape's element, for example 's2s7'. A StopPlayingAfterSlide of zero or
                    // less is written as 1, so -1 gives s0:1 and 3 gives s0:3.
                    ret = ret + "5,c5:" + 5 + ",c6:'s" + _slideNo + "s" + shapeId + "',s0:";
                    int playtomedia = videoEffect1.StopPlayingAfterSlide;
                    if (playtomedia <= 0)
                        ret += 1;
                    else
                        ret += playtomedia;
                    break;
                case AnimType.VideoPause:
                    var videoEffect2 = (VideoEffect)effect.MediaEffect;
                    ret = ret + "5,c5:" + 6 + ",c6:'s" + _slideNo + "s" + shapeId + "',s0:";
                    int pauseAfterSlide = videoEffect2.StopPlayingAfterSlide;
                    if (pauseAfterSlide <= 0)
                        ret += 1;
                    else
                        ret += pauseAfterSlide;
                    break;
                case AnimType.VideoStop:
                    var videoEffect3 = (VideoEffect)effect.MediaEffect;
                    ret = ret + "5,c5:" + 7 + ",c6:'s" + _slideNo + "s" + shapeId + "',s0:";
                    int stopAfterSlide = videoEffect3.StopPlayingAfterSlide;
                    if (stopAfterSlide <= 0)
                        ret += 1;
                    else
                        ret += stopAfterSlide;
                    break;
                case AnimType.AudioPlay:
                    var audioEffect1 = (AudioEffect)effect.MediaEffect;
                    // Audio ids carry the prefix "as", the same name ProcessShapeTypeAudio gives
                    // the converted file. The c5 codes are 8 (play), 9 (pause) and 0 (stop), with
                    // the same s0 rule as video.
                    ret = ret + "8,c5:" + 8 + ",c6:'as" + _slideNo + "s" + shapeId + "',s0:";
                    int playtomedia1 = audioEffect1.StopPlayingAfterSlide;
                    if (playtomedia1 <= 0)
                        ret += 1;
                    else
                        ret += playtomedia1;
                    break;
                case AnimType.AudioPause:
                    var audioEffect2 = (AudioEffect)effect.MediaEffect;
                    ret = ret + "8,c5:" + 9 + ",c6:'as" + _slideNo + "s" + shapeId + "',s0:";
                    int pauseAfterSlide1 = audioEffect2.StopPlayingAfterSlide;
                    if (pauseAfterSlide1 <= 0)
                        ret += 1;
                    else
                        ret += pauseAfterSlide1;
                    break;
                case AnimType.AudioStop:
                    var audioEffect3 = (AudioEffect)effect.MediaEffect;
                    ret = ret + "8,c5:" + 0 + ",c6:'as" + _slideNo + "s" + shapeId + "',s0:";
                    int stopAfterSlide1 = audioEffect3.StopPlayingAfterSlide;
                    if (stopAfterSlide1 <= 0)
                        ret += 1;
                    else
                        ret += stopAfterSlide1;
                    break;
                default:
                    return string.Empty;
            }
            // DontDim and any unlisted value give 0; hide after animation, hide on next click and
            // color give 1, 2 and 3.
            ret = ret + ",c8:";
            switch (effect.AfterAnimation)
            {
                case AfterAnimation.DontDim:
                    ret = ret + 0;
                    break;
                case AfterAnimation.HideAfterAnimation:
                    ret = ret + 1;
                    break;
                case AfterAnimation.HideOnNextMouseClick:
                    ret = ret + 2;
                    break;
                case AfterAnimation.Color:
                    ret = ret + 3;
                    break;
                default:
                    ret = ret + 0;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Returns the text that callers place after "{i:". It starts with the speed in
        /// milliseconds and repeats that number as c2 of the inner object. A Speed of 0.75 gives
        /// "750,c:{c0:0,c1:0,c2:750,...". The name is quoted and the direction is inserted as is.
        /// </summary>
        private string GetTransitionString(Transition transition)
        {
            string result = "" + (int)(transition.Speed * 1000f) + ",c:{c0:0,c1:0,c2:" + (int)(transition.Speed * 1000f) + ",c3:1,c4:-1,c5:'" + transition.EffectName + "',s0:" + transition.Direction + "},v:0";
            return result;
        }

        /// <summary>
        /// Lists every paragraph of the shape as a JavaScript array of element ids, numbered from
        /// 1. For slide 2, shape 7 and three paragraphs: ['s2s7p1','s2s7p2','s2s7p3']. A shape
        /// without paragraphs gives [].
        /// </summary>
        private string GetParagraphId(Shape shape)
        {
            string returnValue = "[";
            int paraCount = shape.TextFrame.TextRange.Paragraphs.Count + 1;
            string shapeId = shape.Id;

            for (int i = 1; i < paraCount; i++)
            {
                returnValue = returnValue + "'s" + _slideNo + "s" + shapeId + "p" + i + "',";
            }

            if (returnValue != "")
            {
                return returnValue.TrimEnd(',') + "]";
            }
            else
            {
                return "0";
            }
        }

        #endregion

        #region Utility

        /// <summary>
        /// Returns the CSS class names for a text field. The format's list index gives "preN", and
        /// the format is appended when no entry matches under Format's == operator. A non-zero
        /// angle adds a rotation class. Example: a new format at index 4 rotated 15 degrees gives
        /// "pre4 preR15".
        /// </summary>
        private string TextStyleClass(Format format, float angle)
        {
            string returnValue = "";

            int indexOfFormat = _textFieldFormatList.FindIndex(item => item == format);

            if (indexOfFormat >= 0)
            {
                returnValue += "pre" + indexOfFormat;
            }
            else
            {
                _textFieldFormatList.Add(format);
                returnValue += "pre" + (_textFieldFormatList.Count - 1);
            }

            //for rotation
            if (angle != 0)
            {
                returnValue = returnValue + " " + EqualityCheckerForRotationAngle(angle);
            }


            return returnValue;
        }

        /// <summary>
        /// Reuses the class of an exactly equal angle. Otherwise it builds a name from the
        /// invariant-culture angle with '.' replaced by 'd': 12.5 gives "preR12d5" and -30 gives
        /// "preR-30".
        /// </summary>
        private string EqualityCheckerForRotationAngle(float angle)
        {
            for (int i = 0; i < _textFieldFormatListForRotation.Count; i++)
            {
                if (_textFieldFormatListForRotation[i].Angle == angle)
                {
                    return _textFieldFormatListForRotation[i].ClassName;
                }
            }
            string angleString = angle.ToString(CultureInfo.InvariantCulture);
            TextFieldFormatForRotation textFieldFormatForRotation = new TextFieldFormatForRotation
                                                                    {
                                                                        Angle = angle,
                                                                        ClassName = "preR" + angleString.Replace('.', 'd')
                                                                    };
            _textFieldFormatListForRotation.Add(textFieldFormatForRotation);
            return textFieldFormatForRotation.ClassName;
        }

        /// <summary>
        /// Picks the closest embedded face and fakes what it lacks with CSS. Example: bold italic
        /// "My Font" with only a Bold face gives "font-style:italic;font-family:MyFontb;". Each
        /// face chosen is marked in _listFontDetails. When no face is found, the plain font name is
        /// used unquoted.
        /// </summary>
        private string FontNameAndStyle(Format format)
        {
            string fontName = format.Font;
            string cssFName = fontName.Replace(" ", string.Empty);
            if (format.Bold && format.Italic)
            {
                if (ObjPresentation.Fonts[fontName, Decoration.BoldItalic] != null)
                {
                    FontCollectionCreator(fontName, Decoration.BoldItalic);
                    return "font-family:" + cssFName + "bi;";
                }
                if (ObjPresentation.Fonts[fontName, Decoration.Bold] != null)
                {
                    FontCollectionCreator(fontName, Decoration.Bold);
                    return "font-style:italic;font-family:" + cssFName + "b;";
                }
                if (ObjPresentation.Fonts[fontName, Decoration.Italic] != null)
                {
                    FontCollectionCreator(fontName, Decoration.Italic);
                    return "font-weight:bold;font-family:" + cssFName + "i;";
                }
                if (ObjPresentation.Fonts[fontName, Decoration.Normal] != null)
                {
                    FontCollectionCreator(fontName, Decoration.Normal);
                    return "font-weight:bold;font-style:italic;font-family:" + cssFName + "r;";
                }
                return "font-weight:bold;font-style:italic;font-family:" + fontName;
            }
            if (format.Bold)
            {
                if (ObjPresentation.Fonts[fontName, Decoration.Bold] != null)
                {
                    FontCollectionCreator(fontName, Decoration.Bold);
                    return "font-family:" + cssFName + "b;";
                }
                if (ObjPresentation.Fonts[fontName, Decoration.Normal] != null)
                {
                    FontCollectionCreator(fontName, Decoration.Normal);
                    return "font-weight:bold;font-family:" + cssFName + "r;";
                }
                return "font-weight:bold;font-family:" + fontName;
            }
            if (format.Italic)
            {
                if (ObjPresentation.Fonts[fontName, Decoration.Italic] != null)
                {
                    FontCollectionCreator(fontName, Decoration.Italic);
                    return "font-family:" + cssFName + "i;";
                }
                if (ObjPresentation.Fonts[fontName, Decoration.Normal] != null)
                {
                    FontCollectionCreator(fontName, Decoration.Normal);
                    return "font-style:italic;font-family:" + cssFName + "r;";
                }
                return "font-style:italic;font-family:" + fontName;
            }
            if (ObjPresentation.Fonts[fontName, Decoration.Normal] != null)
            {
                FontCollectionCreator(fontName, Decoration.Normal);
                return "font-family:" + cssFName + "r;";
            }
            return "font-family:" + fontName;
        }

        /// <summary>
        /// Sets the flag of one face in the font's group of five, adding a group of four "f" flags
        /// first when the name is new. Example: marking Italic for a new font appends Name,f,f,f,f
        /// and then sets the third flag, at Count - 2, to "t".
        /// </summary>
        private void FontCollectionCreator(string name, Decoration decoration)
        {
            for (int j = 0; j < _listFontDetails.Count; j += 5)
            {
                if (_listFontDetails[j] == name)
                {
                    switch (decoration)
                    {
                        case Decoration.Normal:
                            _listFontDetails[j + 1] = "t";
                            break;
                        case Decoration.Bold:
                            _listFontDetails[j + 2] = "t";
                            break;
                        case Decoration.Italic:
                            _listFontDetails[j + 3] = "t";
                            break;
                        case Decoration.BoldItalic:
                            _listFontDetails[j + 4] = "t";
                            break;
                    }
                    return;
                }
            }

            _listFontDetails.Add(name);

            _listFontDetails.Add("f");
            _listFontDetails.Add("f");
            _listFontDetails.Add("f");
            _listFontDetails.Add("f");

            switch (decoration)
            {
                case Decoration.Normal:
                    _listFontDetails[_listFontDetails.Count - 4] = "t";
                    break;
                case Decoration.Bold:
                    _listFontDetails[_listFontDetails.Count - 3] = "t";
                    break;
                case Decoration.Italic:
                    _listFontDetails[_listFontDetails.Count - 2] = "t";
                    break;
                case Decoration.BoldItalic:
                    _listFontDetails[_listFontDetails.Count - 1] = "t";
                    break;
            }
        }

        /// <summary>
        /// Text that is empty or only whitespace becomes a single non-breaking space, so the
        /// element is never empty. For the four named symbol fonts, each character within that
        /// font's range is replaced from its table; characters outside the range and text in any
        /// other font are left unchanged.
        /// </summary>
        private string processText(string text, string font)
        {
            if (text.Trim() == "")
            {
                return string.Concat((char)160);
            }

            string newText = "";
            int unicodeChar;
            switch (font)
            {
                case "Webdings":
                    FontCharacterStructrue fontCharacterStructrue = new FontCharacterStructrue();
                    for (int i = 0; i < text.Length; i++)
                    {
                        unicodeChar = Char.ConvertToUtf32(text, i);

                        if (unicodeChar > 31 && unicodeChar < 256)
                        {
                            newText = newText + (char)fontCharacterStructrue.Webdings[unicodeChar];
                        }
                        else
                        {
                            newText = newText + text[i];
                        }
                    }
                    break;
                case "Wingdings":
                    FontCharacterStructrue fontCharacterStructrue1 = new FontCharacterStructrue();
                    for (int i = 0; i < text.Length; i++)
                    {
                        unicodeChar = Char.ConvertToUtf32(text, i);
                        if (unicodeChar > 31 && unicodeChar < 256)
                        {
                            newText = newText + (char)fontCharacterStructrue1.Wingdings[unicodeChar];
                        }
                        else
                        {
                            newText = newText + text[i];
                        }
                    }
                    break;
                case "Wingdings 2":
                    FontCharacterStructrue fontCharacterStructrue2 = new FontCharacterStructrue();
                    for (int i = 0; i < text.Length; i++)
                    {
                        unicodeChar = Char.ConvertToUtf32(text, i);

                        if (unicodeChar > 31 && unicodeChar < 250)
                        {
                            newText = newText + (char)fontCharacterStructrue2.Wingdings2[unicodeChar];
                        }
                        else
                        {
                            newText = newText + text[i];
                        }

                    }
                    break;
                case "Wingdings 3":
                    FontCharacterStructrue fontCharacterStructrue3 = new FontCharacterStructrue();
                    for (int i = 0; i < text.Length; i++)
                    {
                        unicodeChar = Char.ConvertToUtf32(text, i);
                        if (unicodeChar > 31 && unicodeChar < 241)
                        {
                            newText = newText + (char)fontCharacterStructrue3.Wingdings3[unicodeChar];
                        }
                        else
                        {
                            newText = newText + text[i];
                        }

                    }
                    break;
                default:
                    newText = text;
                    break;
            }
            return newText;
        }

        private string shadowStlyeCalculator(Format format, float top, float left)
        {
            if (LogHelper.Logger.IsDebugEnabled)
                LogHelper.Logger.Error("shadowStlyeCalculator IN");

            Shadow shadow = format.Shadow;

            float offsetX = shadow.OffsetX;
            float offsetY = shadow.OffsetY;

            // Scales the shadow offsets by the font size. Size 50 gives 50 * 0.00802 + 0.42 =
            // 0.821, so an OffsetX of 4 moves the shadow 3.284 px to the right of the text's left.
            double sizeRate = format.Size * 0.00802 + 0.42;

            offsetX = (float)(offsetX * sizeRate + left);
            offsetY = (float)(offsetY * sizeRate + top);

            Color rgbTextShadowColor = ColorTranslator.FromHtml(shadow.Color);
            // The shadow copy hides its own glyphs and draws a blurred shadow in place. Its color
            // is written as rgba(B,G,R,alpha) with alpha = 1 - Transparency, so a Transparency of
            // 0.25 gives 0.75.
            string stylesExceptTopAndLeft = "color:transparent; text-shadow: 0px 0px " + shadow.Blur + "px rgba(" + rgbTextShadowColor.B + "," + rgbTextShadowColor.G + "," + rgbTextShadowColor.R + "," + (1 - shadow.Transparency) + ");";

            // A Size other than 100 scales the copy, so 120 gives scale(1.2) under each vendor
            // prefix.
            if (shadow.Size != 100)
                stylesExceptTopAndLeft = stylesExceptTopAndLeft + "-ms-transform: scale(" + shadow.Size / 100f + ");-o-transform: scale(" + shadow.Size / 100f + ");-moz-transform: scale(" + shadow.Size / 100f + ");-webkit-transform: scale(" + shadow.Size / 100f + ");";

            return "top:" + offsetY + "px;left:" + offsetX + "px;" + stylesExceptTopAndLeft;
        }

        #region additional Features

        /// <summary>
        /// Prepends "&lt;!DOCTYPE html&gt;" to the saved page. The page goes through a temporary
        /// copy, which then replaces the output file and is deleted. The fixed subfolder under the
        /// temp directory must already exist, because StreamWriter does not create folders.
        /// </summary>
        public void AddDoctypeToOutput()
        {
            if (LogHelper.Logger.IsDebugEnabled)
            {
                LogHelper.Logger.Info("start AddDoctypeToOutput");
            }

            StreamReader streamReaderHtmlFile = new StreamReader(Html5ConverterConstants.OutputHtmlFile);
            string htmlString = streamReaderHtmlFile.ReadToEnd();
            streamReaderHtmlFile.Close();

            string tempFilePath = Path.Combine(Path.GetTempPath(), "HTML5Point", FileName + ".html");

            StreamWriter streamWriterHtmlFile = new StreamWriter(tempFilePath);
            streamWriterHtmlFile.WriteLine("<!DOCTYPE html>");
            streamWriterHtmlFile.Write(htmlString);
            streamWriterHtmlFile.Close();

            File.Copy(tempFilePath, Html5ConverterConstants.OutputHtmlFile, true);
            File.Delete(tempFilePath);
            if (LogHelper.Logger.IsDebugEnabled)
            {
                LogHelper.Logger.Info("end AddDoctypeToOutput");
            }
        }

        /// <summary>
        /// Overwrites any existing file at the destination, and PNG files are also compressed in
        /// place afterwards.
        /// </summary>
        private void CopyImage(string sourcePath, string destinationPath)
        {

            string extensionName = Path.GetExtension(destinationPath);
            if ((extensionName != null) && extensionName.ToLower() == ".png")
            {
                File.Copy(sourcePath, destinationPath, true);
                OptimizePngFile(destinationPath);
            }
            else
            {
                File.Copy(sourcePath, destinationPath, true);
            }
        }

        /// <summary>
        /// Runs the bundled compressor on the file and waits for it to exit. A failure to start it
        /// is caught and only logged, so the uncompressed copy remains.
        /// </summary>
        private void OptimizePngFile(string fileName)
        {
            string exeName = Path.Combine(Html5ConverterConstants.SupportFilePath, "compr.exe");

            ProcessStartInfo exeProcessStartInfo = new ProcessStartInfo
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                FileName = exeName,
                Arguments = "-fast −silent \"" + fileName + "\"",
            };
            try
            {
                using (Process exeProcess = Process.Start(exeProcessStartInfo))
                {
                    exeProcess.WaitForExit();
                }
            }
            catch
            {
                if (LogHelper.Logger.IsDebugEnabled)
                {
                    LogHelper.Logger.Error("OptimizePngFile exeProcess");
                }
            }
        }

        /// <summary>
        /// Scales an image to one percent less than asked, but to no less than 2 by 2 pixels. For
        /// 50 and a 1000 by 600 image, the percent becomes 49, giving 490 by 294. The source image
        /// is disposed here; the caller owns the returned bitmap.
        /// </summary>
        private static System.Drawing.Image RezizeImage(string path, int percent)
        {
            percent = percent - 1;
            using (System.Drawing.Image im = System.Drawing.Image.FromFile(path))
            {
                int newHeight = im.Height * percent / 100;
                int newWidth = im.Width * percent / 100;

                if (newHeight < 2)
                {
                    newHeight = 2;
                }
                if (newWidth < 2)
                {
                    newWidth = 2;
                }

                Bitmap small = new Bitmap(newWidth, newHeight);
                using (Graphics g = Graphics.FromImage(small))
                {
                    g.Clear(Color.Transparent);
                    g.SmoothingMode = SmoothingMode.None;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.DrawImage(im, new Rectangle(0, 0, newWidth, newHeight));
                }
                return small;
            }
        }

        #endregion

        #endregion

        #region Processing of shape types

        /// <summary>
        /// Finds the current slide by _slideNo - 1 and the current shape as that slide's last
        /// child, which relies on ConvertSlide having just added it.
        /// </summary>
        private void ProcessShapeTypeImage(Html openHtml, Shape shape)
        {
            Div divResizer = (Div)openHtml.Body.GetNodeById("resizer");
            Div divRepeatedSlideDiv = (Div)divResizer.Nodes[_slideNo - 1]; //get current slide
            Div shapeDivContainer = (Div)divRepeatedSlideDiv.Nodes[divRepeatedSlideDiv.Nodes.Count - 1]; //get current shape

            Div shapeDiv = new Div {Id = shapeDivContainer.Id + "c"};
            Img img = new Img();
            shapeDiv.Nodes.Add(img);


            if (File.Exists(shape.Image.FileName))
            {
                string extensionName = Path.GetExtension(shape.Image.FileName);
                if ((extensionName != null) && extensionName.ToLower() == ".gif")
                {
                    // Only GIF images get a src here. Every existing image is still copied into
                    // the asset folder under the shape id, for example "s2s7.png".
                    img.Src = Address + "/" + shapeDivContainer.Id + extensionName;
                }
                CopyImage(shape.Image.FileName, Path.Combine(OutputHtmlFolder, shapeDivContainer.Id + extensionName));
            }
            else
            {
                if (LogHelper.Logger.IsDebugEnabled)
                {
                    LogHelper.Logger.Error("shape.Image.FileName: " + shape.Image.FileName);
                }
            }
            //set class for first paragraph(masking effect)
            AnimType animType = shape.FirstAnimType;
            // Without an animation, the inner div's children replace the container's children, so
            // the image sits directly in the shape div. Otherwise the inner div is kept and gets
            // DC0 (opacity 0) for an entrance effect, or DC1 for any other type.
            switch (animType)
            {
                case AnimType.None:
                    shapeDivContainer.Nodes = shapeDiv.Nodes;
                    break;
                default:
                    shapeDiv.Class = (animType == AnimType.Entrance) ? "DC0" : "DC1";
                    shapeDivContainer.Nodes.Add(shapeDiv);
                    break;
            }
        }

        /// <summary>
        /// Makes the shape clickable with video(this,-1) and places a still image and a video
        /// element, sized to the shape's image, in an inner div. The source video is converted as
        /// "vs{slide}s{shape}" between the start and end events. Any exception during conversion is
        /// caught and only logged.
        /// </summary>
        private void ProcessShapeTypeVideo(Html openHtml, Shape shape)
        {
            Div divResizer = (Div)openHtml.Body.GetNodeById("resizer");
            Div divRepeatedSlideDiv = (Div)divResizer.Nodes[_slideNo - 1]; //get current slide
            Div shapeDivContainer = (Div)divRepeatedSlideDiv.Nodes[divRepeatedSlideDiv.Nodes.Count - 1]; //get current shape

            //Added for video support
            var vid = new Html5Creator.Video {Width = shape.Image.Width.ToString(CultureInfo.InvariantCulture), Height = shape.Image.Height.ToString(CultureInfo.InvariantCulture), Value = string.Concat((char)160)};
            shapeDivContainer.Onmouseover = "RListener(this)";
            shapeDivContainer.Onmouseout = "AListener(this)";
            shapeDivContainer.Onclick = "video(this,-1)";
            shapeDivContainer.Style = shapeDivContainer.Style + "cursor: pointer;";

            Div shapeDiv = new Div
                           {
                               Id = shapeDivContainer.Id + "c",
                               Class = (shape.FirstAnimType == AnimType.Entrance) ? "DC0" : "DC1"
                           };
            Img img = new Img();
            shapeDiv.Nodes.Add(img);
            shapeDiv.Nodes.Add(vid);
            shapeDivContainer.Nodes.Add(shapeDiv);

            if (File.Exists(shape.Image.FileName))
            {
                CopyImage(shape.Image.FileName, Path.Combine(OutputHtmlFolder, shapeDivContainer.Id + Path.GetExtension(shape.Image.FileName)));
            }
            else
            {
                if (LogHelper.Logger.IsDebugEnabled)
                {
                    LogHelper.Logger.Error("error in shape.Image.FilePath");
                }
            }

            try
            {
                // An empty path is only logged. A path naming a missing file is skipped without a
                // log entry.
                if (shape.Video.FilePath != string.Empty)
                {
                    if (File.Exists(shape.Video.FilePath))
                    {
                        if (OnMediaConversionStart != null)
                        {
                            OnMediaConversionStart( shape.Video.FilePath);
                        }

                        var mediaConverter = new MediaConverter(shape.Image.Height, shape.Image.Width, shape.Video.FilePath,"vs" + _slideNo + "s" + shape.Id);
                        mediaConverter.VideoConversion();

                        if (OnMediaConversionEnd != null)
                        {
                            OnMediaConversionEnd();
                        }
                    }
                }
                else
                {
                    if (LogHelper.Logger.IsDebugEnabled)
                    {
                        LogHelper.Logger.Error("error in shape.Video.FilePath");
                    }
                }
            }
            catch
            {
                if (LogHelper.Logger.IsDebugEnabled)
                {
                    LogHelper.Logger.Error("possible error in shape.Video.FilePath");
                }
            }
        }

        /// <summary>
        /// Places the image and an audio element directly in the shape div. The source sound is
        /// converted as "as{slide}s{shape}", the same id the audio effects in FindEffectName refer
        /// to. The click and hover handlers are set only when that conversion ran.
        /// </summary>
        private void ProcessShapeTypeAudio(Html openHtml, Shape shape)
        {
            Div divResizer = (Div)openHtml.Body.GetNodeById("resizer");
            Div divRepeatedSlideDiv = (Div)divResizer.Nodes[_slideNo - 1]; //get current slide
            Div shapeDivContainer = (Div)divRepeatedSlideDiv.Nodes[divRepeatedSlideDiv.Nodes.Count - 1]; //get current shape

            Img img = new Img();
            if (File.Exists(shape.Image.FileName))
            {
                string extensionName = Path.GetExtension(shape.Image.FileName);
                if ((extensionName != null) && extensionName.ToLower() == ".gif")
                {
                    img.Src = Address + "/" + shapeDivContainer.Id + extensionName;
                }
                CopyImage(shape.Image.FileName, Path.Combine(OutputHtmlFolder, shapeDivContainer.Id + extensionName));
            }
            else
            {
                if (LogHelper.Logger.IsDebugEnabled)
                {
                    LogHelper.Logger.Error("shape.Image.FileName: " + shape.Image.FileName);
                }
            }

            //Added for audio support
            var sound = new Html5Creator.Audio { Value = string.Concat((char)160) };
            try
            {
                if (shape.Audio.FilePath != string.Empty)
                {
                    if (File.Exists(shape.Audio.FilePath))
                    {
                        if (OnMediaConversionStart != null)
                        {
                            OnMediaConversionStart( shape.Audio.FilePath);
                        }

                        MediaConverter mediaConverter = new MediaConverter(shape.Audio.FilePath,
                                                                           "as" + _slideNo + "s" + shape.Id);
                        mediaConverter.AudioConversion();

                        if (OnMediaConversionEnd != null)
                        {
                            OnMediaConversionEnd();
                        }


                        img.Style = "cursor:pointer;";
                        shapeDivContainer.Style = shapeDivContainer.Style + "cursor:pointer;";
                        shapeDivContainer.Onclick = "audio(this)";
                        shapeDivContainer.Onmouseover = "RListener(this)";
                        shapeDivContainer.Onmouseout = "AListener(this)";
                    }
                }
                else
                {
                    if (LogHelper.Logger.IsDebugEnabled)
                    {
                        LogHelper.Logger.Error("error in shape.Audio.FilePath");
                    }
                }
            }
            catch
            {
                if (LogHelper.Logger.IsDebugEnabled)
                {
                    LogHelper.Logger.Error("possible error in shape.Audio.FilePath: " );
                }
            }
            shapeDivContainer.Nodes.Add(img);
            shapeDivContainer.Nodes.Add(sound);
        }

        /// <summary>
        /// Lays out a shape whose effect covers both the shape and its text. All-at-once text
        /// becomes pre elements inside the shape's inner div. By-word and by-letter text becomes
        /// separate divs added to the slide div after the shape, one per word or per text field,
        /// each with an inner div named with the suffix c whose class sets its starting opacity.
        /// </summary>
        private void ProcessShapeTypeImageWithText(Html openHtml, Shape shape)
        {
            Div divResizer = (Div)openHtml.Body.GetNodeById("resizer");
            Div divRepeatedSlideDiv = (Div)divResizer.Nodes[_slideNo - 1]; //get current slide
            Div shapeDivContainer = (Div)divRepeatedSlideDiv.Nodes[divRepeatedSlideDiv.Nodes.Count - 1]; //get current shape

            Div shapeDiv = new Div { Id = shapeDivContainer.Id + "c" };
            Img img = new Img();
            shapeDiv.Nodes.Add(img);

            if (File.Exists(shape.Image.FileName))
            {
                string extensionName = Path.GetExtension(shape.Image.FileName);
                if ((extensionName != null) && extensionName.ToLower() == ".gif")
                {
                    img.Src = Address + "/" + shapeDivContainer.Id + extensionName;
                }
                CopyImage(shape.Image.FileName, Path.Combine(OutputHtmlFolder, shapeDivContainer.Id + extensionName));
            }
            else
            {
                if (LogHelper.Logger.IsDebugEnabled)
                {
                    LogHelper.Logger.Error("shape.Image.FileName: " + shape.Image.FileName);
                }
            }

            //Handle Text
            switch (shape.TextAnimation)
            {
                case TextAnimation.AllAtOnce:
                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        for (int j = 0; j < para.Words.Count; j++)
                        {
                            Word word = para.Words[j];
                            for (int k = 0; k < word.TextFields.Count; k++)
                            {
                                TextField textfield = word.TextFields[k];
                                // All-at-once text is placed relative to the shape image's corner.
                                // A text field at left 150 in an image at left 100 gets left:50px.
                                float topOfWord = textfield.Top - shape.Image.Top;
                                float leftOfWord = textfield.Left - shape.Image.Left;
                                Pre textLabel = new Pre
                                {
                                    Style = "left:" + leftOfWord + "px;top:" + topOfWord + "px;",
                                    Class = TextStyleClass(textfield.Format, textfield.RotationAngle)
                                };

                                if (!string.IsNullOrEmpty(textfield.HyperLink))
                                {
                                    if (textfield.Format.Underline)
                                        textLabel.Style = textLabel.Style + "cursor:pointer;";
                                    else
                                        textLabel.Style = textLabel.Style + "cursor:pointer;text-decoration:underline;";

                                    if (textfield.HyperLink[0] == '#')
                                        textLabel.Onclick = "hwr(this,0," + textfield.HyperLink.Substring(1) + ")";
                                    else
                                        textLabel.Onclick = "hwr(this,1,'" + textfield.HyperLink + "')";

                                    textLabel.Onmouseover = "RListener(this)";
                                    textLabel.Onmouseout = "AListener(this)";
                                }
                                textLabel.Value = processText(textfield.Text, textfield.Format.Font);
                                if (textfield.Format.Shadow != null)
                                {
                                    Pre shadowTextLabel = new Pre
                                    {
                                        Class = textLabel.Class,
                                        Value = textLabel.Value,
                                        Style = shadowStlyeCalculator(textfield.Format, topOfWord, leftOfWord) + "filter: progid:DXImageTransform.Microsoft.Blur(pixelradius=2)"
                                    };
                                    shapeDiv.Nodes.Add(shadowTextLabel);
                                }
                                shapeDiv.Nodes.Add(textLabel);
                            }
                        }
                    }
                    break;

                case TextAnimation.ByWord:
                    // The first pass adds one empty div per paragraph, with ids {shape}p1, p2 and
                    // so on. It gets opacity 0 unless the paragraph's PlaceFirst is False.
                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string isAppear = (para.PlaceFirst == SolvanexTriState.False) ? "" : "opacity:0;";

                        Div newParaDiv = new Div
                                         {
                                             Style =
                                                 "top:" + para.Top + "px;left:" + para.Left + "px;" +
                                                 isAppear,
                                             Id = shapeDivContainer.Id + "p" + (i + 1),
                                             Value = string.Concat((char)160)
                                         };
                        divRepeatedSlideDiv.Nodes.Add(newParaDiv);
                    }

                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        // Word numbers restart at 1 in every paragraph, giving ids such as
                        // "s2s7p2b3" for the third word of paragraph 2.
                        int wordnum = 1;
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string dciName = (para.PlaceFirst == SolvanexTriState.False) ? "DC1" : "DC0";
                        for (int j = 0; j < para.Words.Count; j++)
                        {
                            Word word = para.Words[j];
                            Div paradiv = new Div
                                          {
                                              Id = shapeDivContainer.Id + "p" + (i + 1) + "b" + (wordnum++),
                                              Style = "top:" + word.Top + "px;left:" + word.Left + "px;"
                                          };


                            Div dci = new Div
                                      {
                                          Id = paradiv.Id + "c",
                                          Class = dciName
                                      };
                            for (int k = 0; k < word.TextFields.Count; k++)
                            {
                                TextField textfield = word.TextFields[k];
                                float topOftextfield = textfield.Top - word.Top;
                                float leftOftextfield = textfield.Left - word.Left;
                                Pre textLabel = new Pre
                                {
                                    Style = "left:" + leftOftextfield + "px;top:" + topOftextfield + "px;",
                                    Class = TextStyleClass(textfield.Format, textfield.RotationAngle)
                                };

                                if (!string.IsNullOrEmpty(textfield.HyperLink))
                                {
                                    if (textfield.Format.Underline)
                                        textLabel.Style = textLabel.Style + "cursor:pointer;";
                                    else
                                        textLabel.Style = textLabel.Style + "cursor:pointer;text-decoration:underline;";

                                    if (textfield.HyperLink[0] == '#')
                                        textLabel.Onclick = "hwr(this,0," + textfield.HyperLink.Substring(1) + ")";
                                    else
                                        textLabel.Onclick = "hwr(this,1,'" + textfield.HyperLink + "')";

                                    textLabel.Onmouseover = "RListener(this)";
                                    textLabel.Onmouseout = "AListener(this)";
                                }
                                textLabel.Value = processText(textfield.Text, textfield.Format.Font);
                                if (textfield.Format.Shadow != null)
                                {
                                    Pre shadowTextLabel = new Pre
                                    {
                                        Class = textLabel.Class,
                                        Value = textLabel.Value,
                                        Style = shadowStlyeCalculator(textfield.Format, topOftextfield, leftOftextfield) + "filter: progid:DXImageTransform.Microsoft.Blur(pixelradius=2)"
                                    };
                                    dci.Nodes.Add(shadowTextLabel);
                                }
                                dci.Nodes.Add(textLabel);
                            }
                            // A word without text fields gets a non-breaking space so that its
                            // inner div is not empty.
                            if (dci.Nodes.Count == 0)
                            {
                                dci.Value = string.Concat((char)160);
                            }
                            paradiv.Nodes.Add(dci);
                            divRepeatedSlideDiv.Nodes.Add(paradiv);
                        }
                    }

                    break;

                case TextAnimation.ByLetter:
                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string isAppear = (para.PlaceFirst == SolvanexTriState.False) ? "" : "opacity:0;";
                        Div paragraphDiv = new Div
                                           {
                                               Id = shapeDivContainer.Id + "p" + (i + 1),
                                               Style = "top:" + para.Top + "px;left:" + para.Left + "px;" + isAppear,
                                               Value = string.Concat((char)160)
                                           };
                        divRepeatedSlideDiv.Nodes.Add(paragraphDiv);
                    }

                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        int wordnum = 1;
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string dciName = (para.PlaceFirst == SolvanexTriState.False) ? "DC1" : "DC0";
                        for (int j = 0; j < para.Words.Count; j++)
                        {
                            Word word = para.Words[j];
                            // By letter, every text field gets its own numbered div at the field's
                            // own position, with the text at 0,0 inside it. The "b" number
                            // therefore counts text fields, not words.
                            for (int k = 0; k < word.TextFields.Count; k++)
                            {
                                TextField textfield = word.TextFields[k];
                                Div wordDiv = new Div
                                              {
                                                  Id =
                                                      shapeDivContainer.Id + "p" + (i + 1) + "b" + (wordnum++),
                                                  Style = "top:" + textfield.Top + "px;left:" + textfield.Left +
                                                          "px;"
                                              };
                                Div letterDci = new Div
                                                {
                                                    Id = wordDiv.Id + "c",
                                                    Class = dciName
                                                };
                                Pre textLabel = new Pre
                                {
                                    Style = "left:" + 0 + "px;top:" + 0 + "px;",
                                    Class = TextStyleClass(textfield.Format, textfield.RotationAngle)
                                };

                                if (!string.IsNullOrEmpty(textfield.HyperLink))
                                {
                                    if (textfield.Format.Underline)
                                        textLabel.Style = textLabel.Style + "cursor:pointer;";
                                    else
                                        textLabel.Style = textLabel.Style + "cursor:pointer;text-decoration:underline;";

                                    if (textfield.HyperLink[0] == '#')
                                        textLabel.Onclick = "hwr(this,0," + textfield.HyperLink.Substring(1) + ")";
                                    else
                                        textLabel.Onclick = "hwr(this,1,'" + textfield.HyperLink + "')";

                                    textLabel.Onmouseover = "RListener(this)";
                                    textLabel.Onmouseout = "AListener(this)";
                                }
                                textLabel.Value = processText(textfield.Text, textfield.Format.Font);
                                if (textfield.Format.Shadow != null)
                                {
                                    Pre shadowTextLabel = new Pre
                                    {
                                        Class = textLabel.Class,
                                        Value = textLabel.Value,
                                        Style = shadowStlyeCalculator(textfield.Format, 0, 0) + "filter: progid:DXImageTransform.Microsoft.Blur(pixelradius=2)"
                                    };
                                    letterDci.Nodes.Add(shadowTextLabel);
                                }
                                letterDci.Nodes.Add(textLabel);
                                wordDiv.Nodes.Add(letterDci);
                                divRepeatedSlideDiv.Nodes.Add(wordDiv);
                            }
                        }
                    }

                    break;
            }
            //shape appeared finally
            AnimType animType = shape.FirstAnimType;
            // Same None handling as for plain images. With an animation, the starting class
            // follows the shape's PlaceFirst: DC1 when it is False, DC0 otherwise.
            switch (animType)
            {
                case AnimType.None:
                    shapeDivContainer.Nodes = shapeDiv.Nodes;

                    break;
                default:
                    //set class for first paragraph(masking effect)
                    shapeDiv.Class = (shape.PlaceFirst == SolvanexTriState.False) ? "DC1" : "DC0";
                    shapeDivContainer.Nodes.Add(shapeDiv);
                    break;
            }
        }

        /// <summary>
        /// Lays out a shape whose effect targets only the shape or only its text. The shape image
        /// always keeps its wrapper. All-at-once text goes into a separate div with id {shape}p1,
        /// the element whole-text effects target. That div is added only when it holds some text.
        /// </summary>
        private void ProcessShapeTypeImageWithTextEffectOnShapeOrText(Html openHtml, Shape shape)
        {
            Div divResizer = (Div)openHtml.Body.GetNodeById("resizer");
            Div divRepeatedSlideDiv = (Div)divResizer.Nodes[_slideNo - 1]; //get current slide
            Div shapeDivContainer = (Div)divRepeatedSlideDiv.Nodes[divRepeatedSlideDiv.Nodes.Count - 1]; //get current shape

            Div shapeDiv = new Div { Id = shapeDivContainer.Id + "c" };
            Img img = new Img();
            shapeDiv.Nodes.Add(img);

            if (File.Exists(shape.Image.FileName))
            {
                string extensionName = Path.GetExtension(shape.Image.FileName);
                if ((extensionName != null) && extensionName.ToLower() == ".gif")
                {
                    img.Src = Address + "/" + shapeDivContainer.Id + extensionName;
                }
                CopyImage(shape.Image.FileName, Path.Combine(OutputHtmlFolder, shapeDivContainer.Id + extensionName));
            }
            else
            {
                if (LogHelper.Logger.IsDebugEnabled)
                {
                    LogHelper.Logger.Error("shape.Image.FileName: " + shape.Image.FileName);
                }
            }

            Div shapeOnlyDiv = new Div
                              {
                                  Style =
                                      "top:" + shape.Top + "px;left:" + shape.Left + "px;height:" + shape.Height +
                                      "px;width:" + shape.Width + "px;",
                                  Id = shapeDivContainer.Id + "p1"
                              };
            Div newDci = new Div { Id = shapeOnlyDiv.Id + "c" };
            if (shape.TextFrame.TextRange.Paragraphs.Count > 0)
            {
                // The shared text div starts hidden or shown according to the first paragraph.
                // Without paragraphs it uses DC1.
                newDci.Class = shape.TextFrame.TextRange.Paragraphs[0].PlaceFirst == SolvanexTriState.False ? "DC1" : "DC0";
            }
            else
            {
                newDci.Class = "DC1";
            }
            //Handle Text
            switch (shape.TextAnimation)
            {
                case TextAnimation.AllAtOnce:
                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        for (int j = 0; j < para.Words.Count; j++)
                        {
                            Word word = para.Words[j];
                            for (int k = 0; k < word.TextFields.Count; k++)
                            {
                                TextField textfield = word.TextFields[k];
                                float leftOfWord = textfield.Left - shape.Image.Left;
                                float topOfWord = textfield.Top - shape.Image.Top;
                                Pre textLabel = new Pre
                                {
                                    Style = "left:" + leftOfWord + "px;top:" + topOfWord + "px;",
                                    Class = TextStyleClass(textfield.Format, textfield.RotationAngle)
                                };
                                if (!string.IsNullOrEmpty(textfield.HyperLink))
                                {
                                    if (textfield.Format.Underline)
                                        textLabel.Style = textLabel.Style + "cursor:pointer;";
                                    else
                                        textLabel.Style = textLabel.Style + "cursor:pointer;text-decoration:underline;";

                                    if (textfield.HyperLink[0] == '#')
                                        textLabel.Onclick = "hwr(this,0," + textfield.HyperLink.Substring(1) + ")";
                                    else
                                        textLabel.Onclick = "hwr(this,1,'" + textfield.HyperLink + "')";

                                    textLabel.Onmouseover = "RListener(this)";
                                    textLabel.Onmouseout = "AListener(this)";
                                }
                                textLabel.Value = processText(textfield.Text, textfield.Format.Font);
                                if (textfield.Format.Shadow != null)
                                {
                                    Pre shadowTextLabel = new Pre
                                    {
                                        Class = textLabel.Class,
                                        Value = textLabel.Value,
                                        Style = shadowStlyeCalculator(textfield.Format, topOfWord, leftOfWord) + "filter: progid:DXImageTransform.Microsoft.Blur(pixelradius=2)"
                                    };
                                    newDci.Nodes.Add(shadowTextLabel);
                                }

                                newDci.Nodes.Add(textLabel);
                            }
                        }
                    }
                    break;
                case TextAnimation.ByWord:
                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string isAppear = (para.PlaceFirst == SolvanexTriState.False) ? "" : "opacity:0;";
                        Div paragraphDiv = new Div
                                           {
                                               Id = shapeDivContainer.Id + "p" + (i + 1),
                                               Style = "top:" + para.Top + "px;left:" + para.Left + "px;" + isAppear,
                                               Value = string.Concat((char)160)
                                           };
                        divRepeatedSlideDiv.Nodes.Add(paragraphDiv);
                    }

                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        int wordNumber = 1;
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string dciName = (para.PlaceFirst == SolvanexTriState.False) ? "DC1" : "DC0";
                        for (int j = 0; j < para.Words.Count; j++)
                        {
                            Word word = para.Words[j];
                            Div paradiv = new Div
                                          {
                                              Id = shapeDivContainer.Id + "p" + (i + 1) + "b" + (wordNumber++),
                                              Style =
                                                  "top:" + word.Top + "px;left:" + word.Left + "px;"
                                          };
                            Div dci = new Div { Id = paradiv.Id + "c", Class = dciName };

                            for (int k = 0; k < word.TextFields.Count; k++)
                            {
                                TextField textfield = word.TextFields[k];
                                float topOftextfield = textfield.Top - word.Top;
                                float leftOftextfield = textfield.Left - word.Left;
                                Pre textLabel = new Pre
                                {
                                    Style =
                                        "left:" + leftOftextfield + "px;top:" + topOftextfield + "px;",
                                    Class = TextStyleClass(textfield.Format, textfield.RotationAngle)
                                };
                                if (!string.IsNullOrEmpty(textfield.HyperLink))
                                {
                                    if (textfield.Format.Underline)
                                        textLabel.Style = textLabel.Style + "cursor:pointer;";
                                    else
                                        textLabel.Style = textLabel.Style + "cursor:pointer;text-decoration:underline;";

                                    if (textfield.HyperLink[0] == '#')
                                        textLabel.Onclick = "hwr(this,0," + textfield.HyperLink.Substring(1) + ")";
                                    else
                                        textLabel.Onclick = "hwr(this,1,'" + textfield.HyperLink + "')";

                                    textLabel.Onmouseover = "RListener(this)";
                                    textLabel.Onmouseout = "AListener(this)";
                                }
                                textLabel.Value = processText(textfield.Text, textfield.Format.Font);

                                if (textfield.Format.Shadow != null)
                                {
                                    Pre shadowTextLabel = new Pre
                                    {
                                        Class = textLabel.Class,
                                        Value = textLabel.Value,
                                        Style = shadowStlyeCalculator(textfield.Format, topOftextfield, leftOftextfield) + "filter: progid:DXImageTransform.Microsoft.Blur(pixelradius=2)"
                                    };
                                    dci.Nodes.Add(shadowTextLabel);
                                }
                                dci.Nodes.Add(textLabel);
                            }
                            if (dci.Nodes.Count == 0)
                            {
                                dci.Value = string.Concat((char)160);
                            }
                            paradiv.Nodes.Add(dci);
                            divRepeatedSlideDiv.Nodes.Add(paradiv);
                        }
                    }
                    break;
                case TextAnimation.ByLetter:
                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string isAppear = (para.PlaceFirst == SolvanexTriState.False) ? "" : "opacity:0;";
                        Div paragraphDiv = new Div
                                           {
                                               Id = shapeDivContainer.Id + "p" + (i + 1),
                                               Style = "top:" + para.Top + "px;left:" + para.Left + "px;" + isAppear,
                                               Value = string.Concat((char)160)
                                           };
                        divRepeatedSlideDiv.Nodes.Add(paragraphDiv);
                    }
                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        int wordNumber = 1;
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string dciName = (para.PlaceFirst == SolvanexTriState.False) ? "DC1" : "DC0";
                        for (int j = 0; j < para.Words.Count; j++)
                        {
                            Word word = para.Words[j];
                            for (int k = 0; k < word.TextFields.Count; k++)
                            {
                                TextField textfield = word.TextFields[k];
                                Div wordDiv = new Div
                                              {
                                                  Id =
                                                      shapeDivContainer.Id + "p" + (i + 1) + "b" + (wordNumber++),
                                                  Style =
                                                      "top:" + textfield.Top + "px;left:" + textfield.Left + "px;"
                                              };
                                Div letterdci = new Div
                                                {
                                                    Id = wordDiv.Id + "c",
                                                    Class = dciName
                                                };
                                Pre textLabel = new Pre
                                {
                                    Style = "left:" + 0 + "px;top:" + 0 + "px;",
                                    Class = TextStyleClass(textfield.Format, textfield.RotationAngle)
                                };
                                if (!string.IsNullOrEmpty(textfield.HyperLink))
                                {
                                    if (textfield.Format.Underline)
                                        textLabel.Style = textLabel.Style + "cursor:pointer;";
                                    else
                                        textLabel.Style = textLabel.Style + "cursor:pointer;text-decoration:underline;";

                                    if (textfield.HyperLink[0] == '#')
                                        textLabel.Onclick = "hwr(this,0," + textfield.HyperLink.Substring(1) + ")";
                                    else
                                        textLabel.Onclick = "hwr(this,1,'" + textfield.HyperLink + "')";

                                    textLabel.Onmouseover = "RListener(this)";
                                    textLabel.Onmouseout = "AListener(this)";
                                }
                                textLabel.Value = processText(textfield.Text, textfield.Format.Font);
                                if (textfield.Format.Shadow != null)
                                {
                                    Pre shadowTextLabel = new Pre
                                    {
                                        Class = textLabel.Class,
                                        Value = textLabel.Value,
                                        Style = shadowStlyeCalculator(textfield.Format, 0, 0) + "filter: progid:DXImageTransform.Microsoft.Blur(pixelradius=2)"
                                    };
                                    letterdci.Nodes.Add(shadowTextLabel);
                                }
                                letterdci.Nodes.Add(textLabel);
                                wordDiv.Nodes.Add(letterdci);
                                divRepeatedSlideDiv.Nodes.Add(wordDiv);
                            }
                        }
                    }

                    break;
            }

            //set class for first paragraph(masking effect)
            shapeDiv.Class = (shape.PlaceFirst == SolvanexTriState.False) ? "DC1" : "DC0";
            shapeDivContainer.Nodes.Add(shapeDiv);
            if (newDci.Nodes.Count != 0)
            {
                shapeOnlyDiv.Nodes.Add(newDci);
                divRepeatedSlideDiv.Nodes.Add(shapeOnlyDiv);
            }
        }

        /// <summary>
        /// Lays out a shape whose effects target single paragraphs. The image is handled as in the
        /// other helpers. All-at-once text gets one div per paragraph, with ids {shape}p1, p2 and
        /// so on, matching the e3 ids written for paragraph effects. Each holds text placed
        /// relative to the paragraph's corner.
        /// </summary>
        private void ProcessShapeTypeImageWithTextEffectOnParagraphText(Html openHtml, Shape shape)
        {
            Div divResizer = (Div)openHtml.Body.GetNodeById("resizer");
            Div divRepeatedSlideDiv = (Div)divResizer.Nodes[_slideNo - 1]; //get current slide
            Div shapeDivContainer = (Div)divRepeatedSlideDiv.Nodes[divRepeatedSlideDiv.Nodes.Count - 1]; //get current shape

            Div shapeDiv = new Div { Id = shapeDivContainer.Id + "c" };
            Img img = new Img();
            shapeDiv.Nodes.Add(img);

            if (File.Exists(shape.Image.FileName))
            {
                string extensionName = Path.GetExtension(shape.Image.FileName);
                if ((extensionName != null) && extensionName.ToLower() == ".gif")
                {
                    img.Src = Address + "/" + shapeDivContainer.Id + extensionName;
                }
                CopyImage(shape.Image.FileName, Path.Combine(OutputHtmlFolder, shapeDivContainer.Id + extensionName));
            }
            else
            {
                if (LogHelper.Logger.IsDebugEnabled)
                {
                    LogHelper.Logger.Error("shape.Image.FileName: " + shape.Image.FileName);
                }
            }
            //set class for first paragraph(masking effect)
            AnimType animType = shape.FirstAnimType;
            switch (animType)
            {
                case AnimType.None:
                    shapeDivContainer.Nodes = shapeDiv.Nodes;
                    break;
                default:
                    shapeDiv.Class = (shape.PlaceFirst == SolvanexTriState.False) ? "DC1" : "DC0";
                    shapeDivContainer.Nodes.Add(shapeDiv);
                    break;
            }

            //Handle Text
            switch (shape.TextAnimation)
            {
                case TextAnimation.AllAtOnce:
                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string dciName = (para.PlaceFirst == SolvanexTriState.False) ? "DC1" : "DC0";

                        Div paragraphDiv = new Div
                                           {
                                               Style = "top:" + para.Top + "px;left:" + para.Left + "px;"
                                           };
                        paragraphDiv.Id = shapeDivContainer.Id + "p" + (i + 1);
                        Div dci = new Div
                                  {
                                      Id = paragraphDiv.Id + 'c',
                                      Class = dciName
                                  };

                        for (int j = 0; j < para.Words.Count; j++)
                        {
                            Word word = para.Words[j];
                            for (int k = 0; k < word.TextFields.Count; k++)
                            {
                                TextField textfield = word.TextFields[k];
                                // Text is placed relative to its paragraph, so a field at top 220
                                // in a paragraph at top 200 gets top:20px.
                                float topOfWord = textfield.Top - para.Top;
                                float leftOfWord = textfield.Left - para.Left;
                                Pre textLabel = new Pre
                                {
                                    Style =
                                        "left:" + leftOfWord + "px;top:" +
                                        topOfWord + "px;",
                                    Class = TextStyleClass(textfield.Format, textfield.RotationAngle)
                                };

                                if (!string.IsNullOrEmpty(textfield.HyperLink))
                                {
                                    if (textfield.Format.Underline)
                                        textLabel.Style = textLabel.Style + "cursor:pointer;";
                                    else
                                        textLabel.Style = textLabel.Style + "cursor:pointer;text-decoration:underline;";

                                    if (textfield.HyperLink[0] == '#')
                                        textLabel.Onclick = "hwr(this,0," + textfield.HyperLink.Substring(1) + ")";
                                    else
                                        textLabel.Onclick = "hwr(this,1,'" + textfield.HyperLink + "')";

                                    textLabel.Onmouseover = "RListener(this)";
                                    textLabel.Onmouseout = "AListener(this)";
                                }
                                textLabel.Value = processText(textfield.Text, textfield.Format.Font);

                                if (textfield.Format.Shadow != null)
                                {
                                    Pre shadowTextLabel = new Pre
                                    {
                                        Class = textLabel.Class,
                                        Value = textLabel.Value,
                                        Style = shadowStlyeCalculator(textfield.Format, topOfWord, leftOfWord) + "filter: progid:DXImageTransform.Microsoft.Blur(pixelradius=2)"
                                    };
                                    dci.Nodes.Add(shadowTextLabel);
                                }
                                dci.Nodes.Add(textLabel);
                            }
                        }
                        // An empty paragraph still gets a non-breaking space, so its inner div is
                        // never empty.
                        if (dci.Nodes.Count == 0)
                        {
                            dci.Value = string.Concat((char)160);
                        }
                        paragraphDiv.Nodes.Add(dci);
                        divRepeatedSlideDiv.Nodes.Add(paragraphDiv);
                    }
                    break;

                case TextAnimation.ByWord:
                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string isAppeard = (para.PlaceFirst == SolvanexTriState.False) ? "" : "opacity:0;";
                        Div paragraphDiv = new Div
                                           {
                                               Id = shapeDivContainer.Id + "p" + (i + 1),
                                               Style = "top:" + para.Top + "px;left:" + para.Left + "px;" + isAppeard,
                                               Value = string.Concat((char)160)
                                           };
                        divRepeatedSlideDiv.Nodes.Add(paragraphDiv);
                    }

                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        int wordNumber = 1;
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string dciName = (para.PlaceFirst == SolvanexTriState.False) ? "DC1" : "DC0";
                        for (int j = 0; j < para.Words.Count; j++)
                        {
                            Word word = para.Words[j];
                            Div wordDiv = new Div
                                          {
                                              Id = shapeDivContainer.Id + "p" + (i + 1) + "b" + (wordNumber++),
                                              Style = "top:" + word.Top + "px;left:" + word.Left + "px;"
                                          };
                            Div dci = new Div
                                      {
                                          Id = wordDiv.Id + 'c',
                                          Class = dciName
                                      };


                            for (int k = 0; k < word.TextFields.Count; k++)
                            {
                                TextField textfield = word.TextFields[k];
                                float topOftextfield = textfield.Top - word.Top;
                                float leftOftextfield = textfield.Left - word.Left;
                                Pre textLabel = new Pre
                                {
                                    Style =
                                        "left:" + leftOftextfield + "px;top:" +
                                        topOftextfield + "px;",
                                    Class = TextStyleClass(textfield.Format, textfield.RotationAngle)
                                };
                                if (!string.IsNullOrEmpty(textfield.HyperLink))
                                {
                                    if (textfield.Format.Underline)
                                        textLabel.Style = textLabel.Style + "cursor:pointer;";
                                    else
                                        textLabel.Style = textLabel.Style + "cursor:pointer;text-decoration:underline;";

                                    if (textfield.HyperLink[0] == '#')
                                        textLabel.Onclick = "hwr(this,0," + textfield.HyperLink.Substring(1) + ")";
                                    else
                                        textLabel.Onclick = "hwr(this,1,'" + textfield.HyperLink + "')";

                                    textLabel.Onmouseover = "RListener(this)";
                                    textLabel.Onmouseout = "AListener(this)";
                                }
                                textLabel.Value = processText(textfield.Text, textfield.Format.Font);

                                if (textfield.Format.Shadow != null)
                                {
                                    Pre shadowTextLabel = new Pre
                                    {
                                        Class = textLabel.Class,
                                        Value = textLabel.Value,
                                        Style = shadowStlyeCalculator(textfield.Format, topOftextfield, leftOftextfield) + "filter: progid:DXImageTransform.Microsoft.Blur(pixelradius=2)"
                                    };
                                    dci.Nodes.Add(shadowTextLabel);
                                }
                                dci.Nodes.Add(textLabel);
                            }
                            if (dci.Nodes.Count == 0)
                            {
                                dci.Value = string.Concat((char)160);
                            }
                            wordDiv.Nodes.Add(dci);
                            divRepeatedSlideDiv.Nodes.Add(wordDiv);
                        }
                    }

                    break;

                case TextAnimation.ByLetter:
                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string isAppears = (para.PlaceFirst == SolvanexTriState.False) ? "" : "opacity:0;";
                        Div paragraphDiv = new Div
                                           {
                                               Id = shapeDivContainer.Id + "p" + (i + 1),
                                               Style = "top:" + para.Top + "px;left:" + para.Left + "px;" + isAppears,
                                               Value = string.Concat((char)160)
                                           };
                        divRepeatedSlideDiv.Nodes.Add(paragraphDiv);
                    }

                    for (int i = 0; i < shape.TextFrame.TextRange.Paragraphs.Count; i++)
                    {
                        int wordNumber = 1;
                        Paragraph para = shape.TextFrame.TextRange.Paragraphs[i];
                        string dciName = (para.PlaceFirst == SolvanexTriState.False) ? "DC1" : "DC0";
                        for (int j = 0; j < para.Words.Count; j++)
                        {
                            Word word = para.Words[j];
                            for (int k = 0; k < word.TextFields.Count; k++)
                            {
                                TextField textfield = word.TextFields[k];
                                Div wordDiv = new Div
                                              {
                                                  Id =
                                                      shapeDivContainer.Id + "p" + (i + 1) + "b" + (wordNumber++),
                                                  Style =
                                                      "top:" + textfield.Top + "px;left:" + textfield.Left + "px;"
                                              };
                                Div dci = new Div
                                          {
                                              Id = wordDiv.Id + 'c',
                                              Class = dciName
                                          };
                                Pre textLabel = new Pre
                                {
                                    Style = "left:" + 0 + "px;top:" + 0 + "px;",
                                    Class = TextStyleClass(textfield.Format, textfield.RotationAngle)
                                };
                                if (!string.IsNullOrEmpty(textfield.HyperLink))
                                {
                                    if (textfield.Format.Underline)
                                        textLabel.Style = textLabel.Style + "cursor:pointer;";
                                    else
                                        textLabel.Style = textLabel.Style + "cursor:pointer;text-decoration:underline;";

                                    if (textfield.HyperLink[0] == '#')
                                        textLabel.Onclick = "hwr(this,0," + textfield.HyperLink.Substring(1) + ")";
                                    else
                                        textLabel.Onclick = "hwr(this,1,'" + textfield.HyperLink + "')";

                                    textLabel.Onmouseover = "RListener(this)";
                                    textLabel.Onmouseout = "AListener(this)";
                                }

                                textLabel.Value = processText(textfield.Text, textfield.Format.Font);
                                if (textfield.Format.Shadow != null)
                                {
                                    Pre shadowTextLabel = new Pre
                                    {
                                        Class = textLabel.Class,
                                        Value = textLabel.Value,
                                        Style = shadowStlyeCalculator(textfield.Format, 0, 0) + "filter: progid:DXImageTransform.Microsoft.Blur(pixelradius=2)"
                                    };
                                    dci.Nodes.Add(shadowTextLabel);
                                }
                                dci.Nodes.Add(textLabel);
                                wordDiv.Nodes.Add(dci);
                                divRepeatedSlideDiv.Nodes.Add(wordDiv);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Does nothing, so a text-only shape keeps just the positioned, empty div made by
        /// ConvertSlide.
        /// </summary>
        private void ProcessShapeTypeTextOnly(Div shapeDiv, Shape shape)
        {
        }

        #endregion

    }
}
