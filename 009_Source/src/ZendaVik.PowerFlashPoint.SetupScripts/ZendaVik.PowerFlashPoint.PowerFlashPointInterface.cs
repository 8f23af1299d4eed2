/*
 * Handles the event logic of a presentation-export dialog. It maps an output-target index to
 * OutPutType, shows or enables the course-metadata and login fields, and keeps paired checkboxes
 * on two tabs in step. For the upload path, StartUploadingToSlideServe first calls
 * CreateFilesToUpload. That method rebuilds a SlideServeFiles folder under _mSTempFolderPath,
 * writes a transcript of the active PowerPoint presentation, and copies conversion results from
 * the Output and Temp subfolders. The uploader dialog then gets that folder path and the form
 * values. CreateEmbeddingHtmlFileForLmsSupport separately writes an HTML page that embeds a SWF
 * and calls an LMS API wrapper script when the page unloads.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    public partial class FlashConverterForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Maps the selected output-target position to an OutPutType: 0 Computer, 1 Cd, 2 Lms, 3
        /// SlideServe, 4 Ftp. Any other value, including -1 for no selection, falls back to
        /// Computer.
        /// </summary>
        private OutPutType GetOutputType(int index)
        {
            OutPutType outType;
            var num = index;
            switch (num)
            {
                case 0:
                    outType = OutPutType.Computer;
                    break;
                case 1:
                    outType = OutPutType.Cd;
                    break;
                case 2:
                    outType = OutPutType.Lms;
                    break;
                case 3:
                    outType = OutPutType.SlideServe;
                    break;
                case 4:
                    outType = OutPutType.Ftp;
                    break;
                default:
                    outType = OutPutType.Computer;
                    break;
            }

            return outType;
        }

        /// <summary>
        /// Shows the identifier and creator fields (with labelX7 and lbCourseCreator) only when the
        /// course type text exactly matches the AICC API binding literal, case included. Any other
        /// course type shows lesson title and keyword instead.
        /// </summary>
        private void CmbCourseTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            if ("AICC [ API Binding]" == cmbCourseType.SelectedItem.ToString())
            {
                txtCourseIdentifier.Visible = true;
                txtCourseCreator.Visible = true;
                labelX7.Visible = true;
                lbCourseCreator.Visible = true;
                txtLessonTitle.Visible = false;
                txtKeyword.Visible = false;
                lbLessonTitle.Visible = false;
                lbKeyWord.Visible = false;
                // Returning here keeps the AICC layout from being overwritten by the default
                // layout below.
                return;
            }

            txtLessonTitle.Visible = true;
            txtKeyword.Visible = true;
            lbLessonTitle.Visible = true;
            lbKeyWord.Visible = true;
            txtCourseIdentifier.Visible = false;
            txtCourseCreator.Visible = false;
            labelX7.Visible = false;
            lbCourseCreator.Visible = false;
            txtCourseIdentifier.Visible = false;
            txtCourseCreator.Visible = false;
            labelX7.Visible = false;
            lbCourseCreator.Visible = false;
            txtCourseIdentifier.Visible = false;
            txtCourseCreator.Visible = false;
            labelX7.Visible = false;
            lbCourseCreator.Visible = false;
        }

        /// <summary>
        /// Setting DialogResult before Close lets a caller that opened this form with ShowDialog
        /// read Cancel.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Returns the working folder whose Output, Temp and SlideServeFiles subfolders the upload
        /// helpers read and write.
        /// </summary>
        public string GetTempPublishFolder()
        {
            return _mSTempFolderPath;
        }

        /// <summary>
        /// Trims the ID and replaces each space character with a hyphen, so " My Course " becomes
        /// "My-Course". An ID that is empty or all spaces becomes C001. Only ordinary spaces are
        /// replaced, so a tab inside the ID stays as it is.
        /// </summary>
        private string validateLMSID(string id)
        {
            var strResult = id;
            strResult = strResult.Trim();
            strResult = strResult.Replace(' ', '-');
            if (strResult == string.Empty)
            {
                strResult = "C001";
            }

            return strResult;
        }

        /// <summary>
        /// Writes an HTML page that loads {1}APIWrapper.js and embeds the SWF at full window size
        /// through both an OBJECT and an EMBED tag. {0} becomes swfFileNameOnly and {1} becomes the
        /// trimmed relativePath, which is glued directly before the script name, so "../" gives
        /// "../APIWrapper.js". An existing file at htmlFileNameWithPath is overwritten.
        /// </summary>
        private static void CreateEmbeddingHtmlFileForLmsSupport(string htmlFileNameWithPath, string swfFileNameOnly,
            string courseType, string relativePath)
        {
            // A null prefix is treated as empty, so the script is looked up beside the HTML page.
            if (relativePath == null)
            {
                relativePath = string.Empty;
            }

            relativePath = relativePath.Trim();
            string formatedHtml;
            // SCORM 1.2 and the AICC API binding get the cmi.core.exit element and the
            // doLMSSetValue/doLMSFinish calls on unload. Every other course type gets cmi.exit
            // with doSetValue/doTerminate, the SCORM 2004 style names. Both variants set exit to
            // suspend.
            if (courseType == "SCORM 1.2" || courseType == "AICC [ API Binding]")
            {
                formatedHtml =
                    "<HTML> <HEAD> <SCRIPT type=\"text/javascript\" src=\"{1}APIWrapper.js\"> </SCRIPT> <meta http-equiv=Content-Type content=\"text/html; charset=ISO-8859-1\"> <TITLE>PowerFlashPoint</TITLE> </HEAD> <BODY bgcolor=\"#FFFFFF\" bottommargin=0 leftmargin=0 rightmargin=0 topmargin=0 onUnload=\"javascript: doLMSSetValue('cmi.core.exit', 'suspend');doLMSFinish(); \"> <OBJECT classid=\"clsid:D27CDB6E-AE6D-11cf-96B8-444553540000\" codebase=\"http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,79,0\"  WIDTH=\"100%\" HEIGHT=\"100%\" id=\"SWFMovie\"> " +
                    "<PARAM NAME=movie VALUE=\"{0}\"> <PARAM NAME=quality VALUE=BEST> <PARAM NAME=\"allowScriptAccess\" value=\"always\"/> <EMBED src=\"{0}\" allowScriptAccess=\"always\" allowFullScreen=\"true\" quality=high WIDTH=\"100%\" HEIGHT=\"100%\" NAME=\"SWFMovie\" TYPE=\"application/x-shockwave-flash\" PLUGINSPAGE=\"http://www.macromedia.com/go/getflashplayer\\\"></EMBED> </OBJECT> </BODY> </HTML> ";
            }
            else
            {
                formatedHtml =
                    "<HTML> <HEAD> <SCRIPT type=\"text/javascript\" src=\"{1}APIWrapper.js\"> </SCRIPT> <meta http-equiv=Content-Type content=\"text/html; charset=ISO-8859-1\"> <TITLE>PowerFlashPoint</TITLE> </HEAD> <BODY bgcolor=\"#FFFFFF\" bottommargin=0 leftmargin=0 rightmargin=0 topmargin=0 onUnload=\"javascript: doSetValue('cmi.exit', 'suspend');doTerminate()\"> <OBJECT classid=\"clsid:D27CDB6E-AE6D-11cf-96B8-444553540000\" codebase=\"http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,79,0\"  WIDTH=\"100%\" HEIGHT=\"100%\" id=\"SWFMovie\"> " +
                    "<PARAM NAME=movie VALUE=\"{0}\"> <PARAM NAME=quality VALUE=BEST> <PARAM NAME=\"allowScriptAccess\" value=\"always\"/> <EMBED src=\"{0}\" allowScriptAccess=\"always\" allowFullScreen=\"true\" quality=high WIDTH=\"100%\" HEIGHT=\"100%\" NAME=\"SWFMovie\" TYPE=\"application/x-shockwave-flash\" PLUGINSPAGE=\"http://www.macromedia.com/go/getflashplayer\\\"></EMBED> </OBJECT> </BODY> </HTML> ";
            }

            // string.Format treats braces as placeholders, so the templates must hold no literal
            // braces other than {0} and {1}.
            var result = string.Format(formatedHtml, swfFileNameOnly, relativePath);
            File.WriteAllText(htmlFileNameWithPath, result);
        }

        /// <summary>
        /// Rebuilds the upload folder, copies login, visibility and metadata from the form controls
        /// onto _slideServeUploaderFrm, then shows it modally. The path it receives is the same
        /// SlideServeFiles folder that CreateFilesToUpload just rebuilt.
        /// </summary>
        public void StartUploadingToSlideServe()
        {
            CreateFilesToUpload();
            // Member uploads carry the typed credentials and follow the public checkbox, while
            // guest uploads are set to public.
            if (rbtnAsMember.Checked)
            {
                _slideServeUploaderFrm.GuestLogin = false;
                _slideServeUploaderFrm.LoginUserName = txtSlideServeUserName.Text;
                _slideServeUploaderFrm.LoginPassword = txtSlideServePassWord.Text;
                _slideServeUploaderFrm.ViewType = cbSlideServePublic.Checked ? "public" : "private";
            }
            else
            {
                _slideServeUploaderFrm.ViewType = "public";
                _slideServeUploaderFrm.GuestLogin = true;
            }

            _slideServeUploaderFrm.Title = txtSlideServeTitle.Text;
            _slideServeUploaderFrm.Tags = txtTags.Text;
            _slideServeUploaderFrm.Description = txtSlideServeDescription.Text;
            // With no category selected (-1), the first entry of CategoryTypes is used, so index 0
            // must exist.
            var mCategoryIndex = cmbSlideServeCategory.SelectedIndex;
            if (mCategoryIndex == -1)
            {
                mCategoryIndex = 0;
            }

            _slideServeUploaderFrm.CategoryType = CategoryTypes[mCategoryIndex];
            _slideServeUploaderFrm.SlideServeFilesPath = Path.Combine(_mSTempFolderPath, "SlideServeFiles");
            _slideServeUploaderFrm.ShowDialog();
        }

        /// <summary>
        /// Shows the FTP upload dialog modally; unlike the other upload path, no files are prepared
        /// here first.
        /// </summary>
        public void StartUploadingToFtpServer()
        {
            _ftpUploadFrm.ShowDialog();
        }

        /// <summary>
        /// Deletes and recreates SlideServeFiles so no file from an earlier upload remains. If the
        /// delete or create fails, the method returns silently without copying anything. A
        /// transcript failure is swallowed so the copy still runs. The copy step is outside any
        /// try, so a missing source file throws to the caller.
        /// </summary>
        private void CreateFilesToUpload()
        {
            string localFolderPathForSlideServe;
            try
            {
                localFolderPathForSlideServe = Path.Combine(_mSTempFolderPath, "SlideServeFiles");
                if (Directory.Exists(localFolderPathForSlideServe))
                {
                    DeleteRecursiveFolder(localFolderPathForSlideServe);
                }

                Directory.CreateDirectory(localFolderPathForSlideServe);
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                CreateTranscriptForSlideServe(localFolderPathForSlideServe);
            }
            catch (Exception)
            {
            }

            CopyConvertedFilesToSlideserveFolder(localFolderPathForSlideServe);
        }

        /// <summary>
        /// Copies three results of earlier conversion steps, overwriting existing copies.
        /// Output\pres.swf keeps its name, Output\FirstSlideThumb.swf becomes presBG.swf, and
        /// Temp\SSThumb.jpg becomes pres.jpg. A missing source makes File.Copy throw.
        /// </summary>
        private void CopyConvertedFilesToSlideserveFolder(string slideServeFolder)
        {
            var ouputDirectoryLocation = Path.Combine(_mSTempFolderPath, "Output");
            var getPresSwfFilePath = Path.Combine(ouputDirectoryLocation, "pres.swf");
            File.Copy(getPresSwfFilePath, Path.Combine(slideServeFolder, "pres.swf"), true);
            var getPresBgFileName = Path.Combine(ouputDirectoryLocation, "FirstSlideThumb.swf");
            File.Copy(getPresBgFileName, Path.Combine(slideServeFolder, "presBG.swf"), true);
            var localFolderPathForSlideThumb = Path.Combine(_mSTempFolderPath, "Temp");
            File.Copy(Path.Combine(localFolderPathForSlideThumb, "SSThumb.jpg"), Path.Combine(slideServeFolder, "pres.jpg"), true);
        }

        /// <summary>
        /// The transcript is written as transcript.txt in the given folder, though its content is
        /// HTML paragraphs.
        /// </summary>
        private static void CreateTranscriptForSlideServe(string sPath)
        {
            var transcriptPath = Path.Combine(sPath, "transcript.txt");
            CreateTranscript(transcriptPath);
        }

        private void FlashConverterFormShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Credentials can be edited only while member login is selected.
        /// </summary>
        private void RbtnAsMemberCheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAsMember.Checked)
            {
                txtSlideServeUserName.Enabled = true;
                txtSlideServePassWord.Enabled = true;
                return;
            }

            txtSlideServeUserName.Enabled = false;
            txtSlideServePassWord.Enabled = false;
        }

        /// <summary>
        /// The text box changes only when the user confirms a folder; cancelling keeps the previous
        /// path.
        /// </summary>
        private void BtnBrowseOutputPathClick(object sender, EventArgs e)
        {
            var mFolderBrowseDialog = new FolderBrowserDialog();
            if (mFolderBrowseDialog.ShowDialog() == DialogResult.OK)
            {
                txtOutputPath.Text = mFolderBrowseDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Passes the DemoVersion flag to the about form before showing it modally.
        /// </summary>
        public void ShowAboutBox()
        {
            var aboutBox = new PowerFlashPointAboutForm();
            aboutBox.DemoVersion = DemoVersion;
            aboutBox.ShowDialog();
        }

        /// <summary>
        /// Only members can choose public or private; StartUploadingToSlideServe sets guest uploads
        /// to public regardless.
        /// </summary>
        private void RbtnAsGuestCheckedChanged(object sender, EventArgs e)
        {
            cbSlideServePublic.Enabled = !rbtnAsGuest.Checked;
        }

        /// <summary>
        /// Clicking the colour swatch label opens the picker; bgColorPicker_SelectedColorChanged
        /// then paints the swatch with the chosen colour.
        /// </summary>
        private void LbColorClick(object sender, EventArgs e)
        {
            bgColorPicker.Expanded = true;
        }

        /// <summary>
        /// Starts the sign-up address from settings through shell execution rather than opening it
        /// inside the form.
        /// </summary>
        private void LblSignUpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(_pfpSettings.SlideServeSettings.SignUpLink);
        }

        private void TabCtrlMainButtonsItemClick1(object sender, EventArgs e)
        {
            ShowCtrlsInInterface();
        }

        private void LnkSlideserveLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(_pfpSettings.SlideServeSettings.SlideServeHelp);
        }

        /// <summary>
        /// Shows the slider value followed by the resource's percent-sign text, for example 80 and
        /// that sign. Invariant culture keeps the digits the same in every locale.
        /// </summary>
        private void TbrJpegQualityValueChanged(object sender, EventArgs e)
        {
            lbJpegQuality.Text = tbrJpegQuality.Value.ToString(CultureInfo.InvariantCulture) +
                                 Properties.Resources.CONST_PERCENTAGE_SIGN;
        }

        private void LnkSlideserveMouseHover(object sender, EventArgs e)
        {
            balloonTip1.SetBalloonText(lnkSlideserve, Properties.Resources.SLIDESERVE_DEFINITION_CONST);
            balloonTip1.ShowBalloon(lnkSlideserve);
        }

        private void PanelMyComputerPaint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Mirrors the HTML option between the MC and FTP tabs. When one handler sets the other
        /// box, the second handler finds both boxes already equal and stops, so the two never loop.
        /// </summary>
        private void CbxGenerateHtmlMcCheckedChanged(object sender, EventArgs e)
        {
            if (cbxGenerateHTML_FTP.Checked != cbxGenerateHTML_MC.Checked)
            {
                cbxGenerateHTML_FTP.Checked = cbxGenerateHTML_MC.Checked;
            }
        }

        private void CbxGenerateHtmlFtpCheckedChanged(object sender, EventArgs e)
        {
            if (cbxGenerateHTML_FTP.Checked != cbxGenerateHTML_MC.Checked)
            {
                cbxGenerateHTML_MC.Checked = cbxGenerateHTML_FTP.Checked;
            }
        }

        /// <summary>
        /// Mirrors the FTP single-SWF choice onto the MC tab. The MC handler then fires and also
        /// applies the rule against choosing EXE with single SWF.
        /// </summary>
        private void CbxSingleSwfFtpCheckedChanged(object sender, EventArgs e)
        {
            if (cbxSingleSWF_FTP.Checked != cbxSingleSWF_MC.Checked)
            {
                cbxSingleSWF_MC.Checked = cbxSingleSWF_FTP.Checked;
            }
        }

        /// <summary>
        /// On the MC tab, a stand-alone EXE and a single SWF exclude each other. Checking EXE
        /// clears single SWF, and CbxSingleSwfMcCheckedChanged does the reverse.
        /// </summary>
        private void CbxGenerateExeMcCheckedChanged(object sender, EventArgs e)
        {
            if (cbxGenerateEXE_MC.Checked && cbxSingleSWF_MC.Checked)
            {
                cbxSingleSWF_MC.Checked = false;
            }
        }

        /// <summary>
        /// Mirrors to the FTP tab first, then clears EXE if both are checked. A change made on the
        /// FTP tab reaches this handler through the mirror, so it clears EXE too.
        /// </summary>
        private void CbxSingleSwfMcCheckedChanged(object sender, EventArgs e)
        {
            if (cbxSingleSWF_FTP.Checked != cbxSingleSWF_MC.Checked)
            {
                cbxSingleSWF_FTP.Checked = cbxSingleSWF_MC.Checked;
            }

            if (cbxGenerateEXE_MC.Checked && cbxSingleSWF_MC.Checked)
            {
                cbxGenerateEXE_MC.Checked = false;
            }
        }

        private void bgColorPicker_SelectedColorChanged(object sender, EventArgs e)
        {
            lbColor.BackColor = bgColorPicker.SelectedColor;
        }

        /// <summary>
        /// Writes one HTML paragraph per slide of the active presentation. Each holds the slide
        /// number in bold, then the text of each slide placeholder that has a text frame followed
        /// by a space, then the body text of the notes page. The slide and shape collections are
        /// 1-based COM collections, hence loops from 1 to Count. StreamWriter replaces any existing
        /// file.
        /// </summary>
        public static void CreateTranscript(string sTranscriptName)
        {
            var sw = new StreamWriter(sTranscriptName);
            Slides slides = PowerPointApp.ActivePresentation.Slides;
            var slideCount = 0;
            for (var j = 1; j <= slides.Count; j++)
            {
                var transcript = "";
                // slideCount always equals j, so the bold label is the slide's position in the
                // deck.
                slideCount = slideCount + 1;
                var slide = slides._Index(j) as Slide;
                if (slide == null)
                {
                    return;
                }

                for (var h = 1; h <= slide.Shapes.Count; ++h)
                {
                    var shape = slide.Shapes[h];
                    if (shape.Type == MsoShapeType.msoPlaceholder && shape.HasTextFrame == MsoTriState.msoTrue)
                    {
                        var textFrame = shape.TextFrame;
                        var text = textFrame.TextRange;
                        transcript = transcript + text.Text + " ";
                        // Escaping runs again over the whole accumulated string. That is harmless,
                        // because an already escaped &lt; contains no angle bracket.
                        transcript = transcript.Replace("<", "&lt;");
                        transcript = transcript.Replace(">", "&gt;");
                    }
                }

                // Only body-type placeholders on the notes page contribute; any other placeholder
                // there is skipped.
                var noteSlide = slide.NotesPage;
                var pShapes = noteSlide.Shapes;
                var iPlaceHolderCount = pShapes.Placeholders.Count;
                var pShapeNumber = 1;
                // The count limits the loop while pShapeNumber walks the 1-based Placeholders
                // collection; with 3 placeholders, indices 1, 2 and 3 are read.
                while (iPlaceHolderCount > 0)
                {
                    var shape = pShapes.Placeholders._Index(pShapeNumber) as Shape;
                    if (shape.Type == MsoShapeType.msoPlaceholder)
                    {
                        var pPlaceholderFormat = shape.PlaceholderFormat;
                        if (pPlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderBody)
                        {
                            if (shape.HasTextFrame == MsoTriState.msoTrue)
                            {
                                var textFrame = shape.TextFrame;
                                var text = textFrame.TextRange;
                                transcript += text.Text;
                                transcript = transcript.Replace("<", "&lt;");
                                transcript = transcript.Replace(">", "&gt;");
                            }
                        }
                    }

                    iPlaceHolderCount = iPlaceHolderCount - 1;
                    pShapeNumber = pShapeNumber + 1;
                }

                // Notes text follows the slide text with no added separator. For example, slide 2
                // with title "Intro" and notes "Hi" is written as <p><b>2</b>Intro Hi</p>.
                var str = "<p><b>";
                str = str + slideCount.ToString(CultureInfo.InvariantCulture) + "</b>" + transcript + "</p>";
                sw.Write(str);
            }

            sw.Close();
        }

        /// <summary>
        /// Disposes the designer's components container only on an explicit Dispose, not from a
        /// finalizer, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
