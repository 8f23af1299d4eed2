/*
 * Collects the conversion settings from the tabbed form, saves them as XML, previews the chosen
 * player skin over the current slide, runs the conversion, and then finishes the result for the
 * chosen output type. That last step writes an HTML wrapper, copies CD files, uploads to FTP or
 * SlideServe, or builds an LMS zip. The methods share form fields: _pfpSettings, _arrPlayers,
 * _pfpPlayer, the slide size fields, _outPutType and _publishFolder. Order matters in three
 * places: UpdateOutputPlayers must fill _arrPlayers before a player index is used, LoadPlayer sets
 * _pfpPlayer before the slide is exported, and the slide export sets the slide size before
 * AlignSlideImageInPlayer reads it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using Microsoft.Win32;
using System.Drawing;

using ZendaVik.PowerFlashPoint.PowerFlashPointInterface.Properties;
using ZendaVik.PowerFlashPointSDK.LMSsupport;
using ZendaVik.PowerFlashPointSDK.PFPConverter;

namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
	public partial class FlashConverterForm
	{
		/// <summary>
		/// Copies the EXE, HTML and single-SWF flags into the settings passed by reference, reading
		/// the checkbox set that belongs to the selected main tab.
		/// </summary>
		private void SetOutPutSettingGpBox(ref PowerFlashPointSettings settings)
		{
			// Tabs 0, 1, 2 and 4 each have their own checkbox trio, suffixed _MC, _CD, _LMS and
			// _FTP; any other index leaves the switch without changes.
			switch (tabCtrlMainButtons.SelectedTabIndex)
			{
				case 0:
                    settings.Output.GenerateExe = cbxGenerateEXE_MC.Checked;
                    settings.Output.GenerateHtml = cbxGenerateHTML_MC.Checked;
                    settings.Output.SingleSwFperSlide = cbxSingleSWF_MC.Checked;
					break;
				case 1:
                    settings.Output.GenerateExe = cbxGenerateEXE_CD.Checked;
                    settings.Output.GenerateHtml = cbxGenerateHTML_CD.Checked;
                    settings.Output.SingleSwFperSlide = cbxSingleSWF_CD.Checked;
					break;
				case 2:
                    settings.Output.GenerateExe = cbxGenerateEXE_LMS.Checked;
                    settings.Output.GenerateHtml = cbxGenerateHTML_LMS.Checked;
                    settings.Output.SingleSwFperSlide = cbxSingleSWF_LMS.Checked;
					break;
                // Tab 3 has no output checkboxes, so all three output options are turned off for
                // it.
                case 3:
                    settings.Output.GenerateExe = false;
                    settings.Output.GenerateHtml = false;
                    settings.Output.SingleSwFperSlide = false;
                    break;
				case 4:
					settings.Output.GenerateExe = cbxGenerateEXE_FTP.Checked;
                    settings.Output.GenerateHtml = cbxGenerateHTML_FTP.Checked;
                    settings.Output.SingleSwFperSlide = cbxSingleSWF_FTP.Checked;
					break;
			}

            settings.Output.GenerateExe = cbxGenerateEXE_MC.Enabled && cbxGenerateEXE_MC.Checked;
            settings.Output.GenerateHtml = cbxGenerateHTML_MC.Enabled && cbxGenerateHTML_MC.Checked;
            settings.Output.SingleSwFperSlide = cbxSingleSWF_MC.Enabled && cbxSingleSWF_MC.Checked;
		}

		/// <summary>
		/// Gets all the settings values from the form, and updates the UserSettings File.
		/// Call this procedure to Save settings before closing the form.
		/// </summary>
		private void UpdateAndSaveSettings()
		{
			// Output flags go first, by reference, so the same _pfpSettings object that is
			// serialized below already holds them.
			SetOutPutSettingGpBox(ref _pfpSettings);
			
			// Getting Following Settings details from the settings view.
            _pfpSettings.General.SlideShowOption.IncludeHiddenSlides = cbxHiddenSlide.Checked;
            _pfpSettings.General.SlideShowOption.IncludeTransition = cbxSlideTransition.Checked;
			// The trackbar value is cast straight to a byte for the JPEG quality setting.
			_pfpSettings.General.JpegQuality = (byte)tbrJpegQuality.Value;
            // Only the R, G and B channels of the picked color are stored; alpha is not kept.
            _pfpSettings.General.BackColor.R = bgColorPicker.SelectedColor.R;
            _pfpSettings.General.BackColor.G = bgColorPicker.SelectedColor.G;
            _pfpSettings.General.BackColor.B = bgColorPicker.SelectedColor.B;
            _pfpSettings.Output.HideBgButton = cbxShowBackGroundButton.Checked;
			_pfpSettings.General.OutputFolder = txtOutputPath.Text;
			
			// Getting Following Settings details from the View_And_Publish.
			int indexOfPlayer = cmbPlayerType.SelectedIndex;
			// Combo index 0 is the "None" entry that UpdateOutputPlayers adds first, so a real
			// player at combo index i is file i-1 in _arrPlayers, and PlayerType stores that file
			// path.
			if (indexOfPlayer != 0)
			{
				object ob = _arrPlayers.GetValue(indexOfPlayer - 1);
				_pfpSettings.Output.PlayerType = ob.ToString();
			}
			else
			{
				_pfpSettings.Output.PlayerType = null;
			}
            // The LMS output overrides any player chosen in the combo with the fixed "button"
            // player type.
            if (GetOutputType(tabCtrlMainButtons.SelectedTabIndex) == OutPutType.Lms)
            {
                _pfpSettings.Output.PlayerType = "button";
            }
			
			// Getting Following Settings details from the Freeware Setting Panel
			_pfpSettings.SlideServeSettings.AsMember = rbtnAsMember.Checked;
			_pfpSettings.SlideServeSettings.UserName = txtSlideServeUserName.Text;			
			// The category is stored as the selected index in invariant-culture text, with "0"
			// when nothing is selected (-1).
			_pfpSettings.SlideServeSettings.Category = cmbSlideServeCategory.SelectedIndex == -1 ? "0" : cmbSlideServeCategory.SelectedIndex.ToString(CultureInfo.InvariantCulture);
			_pfpSettings.SlideServeSettings.Tags = txtTags.Text;			
			_pfpSettings.SlideServeSettings.Description = txtSlideServeDescription.Text;
			_pfpSettings.SlideServeSettings.ViewPublic = cbSlideServePublic.Checked;

			// Getting Following Settings details from the Advanced Settings Panel
			_pfpSettings.FtpSettings.HostName = txtFtpHostName.Text;
			_pfpSettings.FtpSettings.FolderName = txtFtpFolderName.Text;
			_pfpSettings.FtpSettings.UserName = txtFtpUserName.Text;

			// Getting LMS details from the LMS Tab.
			_pfpSettings.LmsSupport.CourseType = cmbCourseType.Items[cmbCourseType.SelectedIndex].ToString();
			_pfpSettings.LmsSupport.CourseTitle = txtCourseTitle.Text;
			_pfpSettings.LmsSupport.LessonTitle = txtLessonTitle.Text;
            _pfpSettings.LmsSupport.Description = txtCourseDescription.Text;
			_pfpSettings.LmsSupport.CourseCreator = txtCourseCreator.Text;
			_pfpSettings.LmsSupport.LessonDuration = cbxLessonDuration.Checked;
			// The duration is stored as text built from the picker's own CustomFormat, so the
			// saved string follows whatever format the control shows.
			_pfpSettings.LmsSupport.TimeAllowed = timeDuration.Value.ToString(timeDuration.CustomFormat);

			// Save all the settings to the settings XML file.
			XmlHandler.SerializeAndSaveAsXml(_mSSettingsXmlPath, _pfpSettings.GetType(), _pfpSettings);
		}

		/// <summary>
		/// Keeps the duration picker's enabled state in step with the lesson-duration checkbox.
		/// </summary>
		private void CbxLessonDurationCheckedChanged(object sender, EventArgs e)
		{
			// Enables or Disables the Duration TextBox.
			if (timeDuration != null)
			{
				// The null check lets this handler run before timeDuration has been created
				// without throwing.
				timeDuration.Enabled = cbxLessonDuration.Checked;
			}
		}

		/// <summary>
		/// Points the output path at a PowerFlashPoint folder under the user's Personal (Documents)
		/// folder, creating it first if needed so path validation passes.
		/// </summary>
		private void SetDefaultOutputPath()
		{
			// Set the Default Output Path in txtOutputPath, if it doesn't exist, create a new folder for PowerFlashPoint.
            string tempPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PowerFlashPoint");
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            txtOutputPath.Text = tempPath;
		}

		/// <summary>
		/// Uses the icon file in the install folder's icons subfolder only if it exists; otherwise
		/// the form keeps its current icon.
		/// </summary>
		private void SetPfpDialogIcon()
		{
			// Set the Saved Icon as the Icon of this dialog form.
			string iconFilePath = Path.Combine(InstallFolder, @"icons\PowerFlashPoint 2.0.ico");

			if (File.Exists(iconFilePath))
			{
				var icon = new Icon(iconFilePath);
				Icon = icon;
			}
		}

		/// <summary>
		/// Fills the player combo from the files in Templates\PlayerSkin and keeps their full paths
		/// in _arrPlayers for later lookups by index.
		/// </summary>
		private bool UpdateOutputPlayers()
		{
			// Fill the cmbPlayerType combo box with the player types list.
			
			// the below shows the files in the current folder.
			string folderPath = Path.Combine(InstallFolder, "Templates", "PlayerSkin");

			// When the skin folder is missing, the combo is left empty and false is returned, so
			// no "None" entry is added either.
			if (!Directory.Exists(folderPath))
			{
				return false;
			}
			
			_arrPlayers = Directory.GetFiles(folderPath);

			// "None" must be the first item, because LoadPlayer and UpdateAndSaveSettings both
			// subtract one from the combo index to reach the player list.
			cmbPlayerType.Items.Add("None");

			for (int i = 0; i < _arrPlayers.GetLength(0); i++)
			{
				// Only the bare file name is shown; the extension and folder are dropped, and the
				// full path stays in _arrPlayers.
				string fileName = Path.GetFileNameWithoutExtension(_arrPlayers.GetValue(i).ToString());
				if (fileName != null) cmbPlayerType.Items.Add(fileName);
			}
			return true;
		}

		private void CmbPlayerTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			// Loads the selected Player Preview.
			LoadPlayer(cmbPlayerType.SelectedIndex);
		}

		/// <summary>
		/// Index 0 shows the plain slide; any other index looks up the player entry and draws the
		/// slide inside that player's frame.
		/// </summary>
		private void LoadPlayer(int playerIndex)
		{
            if (playerIndex != 0)
			{
				string playerFolder = Path.Combine(InstallFolder, "Templates", "PlayerSkin", "_players");
				string pathPlayersXml = Path.Combine(playerFolder, "Players.xml");
				// If Players.xml is missing, the empty Players object is still indexed below.
				var playersSettings = new Players();
				if (File.Exists(pathPlayersXml))
				{
					playersSettings.Open(pathPlayersXml);
				}
				_pfpPlayer = new PlayersPlayer();
				// The combo index minus one indexes the entries of Players.xml, so the XML entries
				// must be in the same order as the files listed in the combo.
				_pfpPlayer = playersSettings[playerIndex - 1];
				// This must run after _pfpPlayer is set, because the export file name comes from
				// _pfpPlayer.OverImage; the call also sets the slide size that MergeImages uses.
				string overlayImage = GetCurrentSlideImageFromPresentation();
				MergeImages(Path.Combine(playerFolder, _pfpPlayer.BGImage), overlayImage, 
					_pfpPlayer.OverImageLeft, _pfpPlayer.OverImageTop, _pfpPlayer.OverImageWidth, _pfpPlayer.OverImageHeight);
			}
			else
			{
				AddSlideImageToPreview();
			}
		}

		/// <summary>
		/// Exports the selected slide at the slide master's size to bgSlide.jpg in the temp folder
		/// and shows it as the preview background.
		/// </summary>
		private void AddSlideImageToPreview()
		{
			// Save a slide as image and add it to the preview source.
			string imageSavePath = Path.Combine(_mSTempFolderPath,@"bgSlide.jpg");

		    try
		    {
                // Throws when there is no slide selection, for example when nothing is selected in
                // the window; the catch below then leaves the preview unchanged.
                int iCurrentSlide = PowerPointApp.ActiveWindow.Selection.SlideRange.SlideIndex;
		        _mISlideHeight = PowerPointApp.ActivePresentation.SlideMaster.Height;
		        _mISlideWidth = PowerPointApp.ActivePresentation.SlideMaster.Width;
                // Width and height are truncated to whole pixels for the export.
                PowerPointApp.ActivePresentation.Slides[iCurrentSlide].Export(imageSavePath, ".jpg", (int)_mISlideWidth, (int)(_mISlideHeight));
		        _mSPresentationTitle = PowerPointApp.ActivePresentation.Name;
		    }
		    catch (Exception)
		    {
		        return;
		    }

			// The "Save" function locks the File. This analogy "unlocks" the file.
			pbxPlayerImage.BackgroundImage = LoadImageFromFile(imageSavePath);
		}

		/// <summary>
		/// Reads the whole file into memory and builds the image from a MemoryStream, so the
		/// returned image does not hold the file open and the file can be overwritten or deleted
		/// later.
		/// </summary>
		public static Image LoadImageFromFile(string fileName)
		{
			byte[] data;
			Image retVal;
			//Read byte array from file
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				data = new byte[fs.Length];
				fs.Read(data, 0, data.Length);
				fs.Close();
				// The MemoryStream is not disposed here because an Image made with FromStream
				// needs its stream for as long as the image is in use.
				retVal = Image.FromStream(new MemoryStream(data));
			}
			//Release all protocols
			GC.Collect();

			return retVal;
		}

		/// <summary>
		/// This Procedure gets the current slides image from the Presentation.
		/// This image will be used as image a OverLay image for the selected HTML Player.
		/// </summary>
		/// <returns>returns the created bitmap file name in the temp folder.</returns>
		private string GetCurrentSlideImageFromPresentation()
		{
			// The export target is named by the current player's OverImage, so _pfpPlayer must
			// already be set.
			string imageSavePath = Path.Combine(_mSTempFolderPath, _pfpPlayer.OverImage);

		    try
		    {
		        int iCurrentSlide;
                // Save a slide as image and add it to the preview source.
		        try
		        {
                    // If there is no slide selection, the inner catch falls back to slide 1
                    // instead of giving up.
                    iCurrentSlide = PowerPointApp.ActiveWindow.Selection.SlideRange.SlideIndex;
		        }
		        catch (Exception)
		        {
		            iCurrentSlide = 1;
		        }
                _mISlideHeight = PowerPointApp.ActivePresentation.SlideMaster.Height;
                _mISlideWidth = PowerPointApp.ActivePresentation.SlideMaster.Width;
                PowerPointApp.ActivePresentation.Slides[iCurrentSlide].Export(imageSavePath, ".jpg", (int)_mISlideWidth, (int)_mISlideHeight);
                _mSPresentationTitle = PowerPointApp.ActivePresentation.Name;
		    }
            catch (Exception)
            {
                // Any failure in reading the sizes or exporting returns an empty string instead of
                // a path.
                return string.Empty;
            }
			return imageSavePath;
		}

		/// <summary>
		/// Merges the images together
		/// </summary>
		/// <param name="imageBack"></param>
		/// <param name="imageFore"></param>
		/// <param name="overLeft"></param>
		/// <param name="overTop"></param>
		/// <param name="overWidth"></param>
		/// <param name="overHeight"></param>
		private void MergeImages(string imageBack, string imageFore, int overLeft, int overTop, int overWidth, int overHeight)
		{
			// The player background is scaled to a fixed width of 460; the height keeps the aspect
			// ratio, e.g. a 920x600 image gives 460 / (920/600) = 300.
			var image = LoadImageFromFile(imageBack);

			float width = image.Width;
			float height = image.Height;
			const float better = 460;
			float newHeight = better / (width / height);

			var sourceImange = LoadImageFromFile(imageFore);

			// The composite is drawn onto the bgTemp resource image, and that image becomes the
			// preview.
			Image resultImage = Resources.bgTemp;
			
			Graphics graphics = Graphics.FromImage(resultImage);
			// Fits the slide into the player's overlay box before drawing, keeping the slide's
			// aspect ratio.
			AlignSlideImageInPlayer(ref overLeft, ref overTop, ref overWidth, ref overHeight);
			// The slide goes down first and the player background is drawn on top of it, so the
			// skin frames the slide.
			graphics.DrawImage(sourceImange, overLeft, overTop, overWidth, overHeight);
			graphics.DrawImage(image, 0, 0, better, newHeight);
			graphics.Save();

            pbxPlayerImage.BackgroundImage = resultImage;
			graphics.Dispose();
			image.Dispose();
			sourceImange.Dispose();
		}

		/// <summary>
		/// Align the image as given in the ContentSettings.Xml
		/// </summary>
		/// <param name="overLeft"></param>
		/// <param name="overTop"></param>
		/// <param name="overWidth"></param>
		/// <param name="overHeight"></param>
		private void AlignSlideImageInPlayer(ref int overLeft, ref int overTop, ref int overWidth, ref int overHeight)
		{
		    // Takes the smaller of the two scale factors so the whole slide fits the box. Example:
		    // a 400x400 box and an 800x600 slide give ratios 0.5 and 0.667, so zoom is 0.5.
		    var firstRatio = overWidth/_mISlideWidth;
		    var secondRatio = overHeight/_mISlideHeight;
		    var zoom = secondRatio < firstRatio ? secondRatio : firstRatio;

		    var widthCopy = overWidth;
		    var heightCopy = overHeight;
		    // With zoom 0.5 the slide becomes 400x300 pixels, truncated to whole pixels.
		    overWidth = (int) (_mISlideWidth*zoom);
		    overHeight = (int) (_mISlideHeight*zoom);
		    // The spare space is split evenly to center the slide: left moves by (400-400)/2 = 0
		    // and top by (400-300)/2 = 50.
		    overLeft = overLeft + (widthCopy - overWidth)/2;
		    overTop = overTop + (heightCopy - overHeight)/2;
		}

		/// <summary>
		/// Clears all the temp files in the temp folder created by this application.
		/// </summary>
		public void ClearTempFolders()
		{
            // The temp folder is deleted only when the install path is longer than 10 characters
            // and contains "PowerFlashPoint".
            if (InstallFolder.Length > 10 && InstallFolder.IndexOf("PowerFlashPoint", StringComparison.Ordinal) >= 0)
            {
                if (Directory.Exists(_mSTempFolderPath))
				{
					DeleteRecursiveFolder(_mSTempFolderPath);
				}
				// The temp folder is recreated empty at once, so later exports have a folder to
				// write into.
				Directory.CreateDirectory(_mSTempFolderPath);
			}
		}

		/// <summary>
		/// Deletes depth first: subfolders are emptied and removed before this folder's files,
		/// because the non-recursive Directory.Delete needs an empty folder.
		/// </summary>
		private void DeleteRecursiveFolder(string pFolderPath)
		{
			string[] folders = Directory.GetDirectories(pFolderPath);
			foreach (string folder in folders)
			{
				DeleteRecursiveFolder(folder);
			}

			string[] files = Directory.GetFiles(pFolderPath);
			foreach (string fil in files)
			{
				// Attributes are reset to Normal first so that read-only files can also be
				// deleted.
				File.SetAttributes(fil, FileAttributes.Normal);
				File.Delete(fil);
			}
			Directory.Delete(pFolderPath);
		}

        /// <summary>
        /// Interface used by COM to show this Form.
        /// </summary>
        public void ShowPowerPointToFlashConverterForm(string sOutPutPath)
        {
			// _publishFolder is set here, before conversion, because PackageForLms later writes
			// the LMS wrapper HTML there.
			_publishFolder = Path.Combine(Path.GetTempPath(), "PowerFlashPoint");
            // With an empty output file name, nothing is converted and no output is created.
            if (_outPutFileName != "")
            {
                DialogResult result;
                // When Is64BitOperatingSystem reports false, conversion runs in-process through
                // the PptToFlashConverter dialog; otherwise it is handed to the external converter
                // exe.
                if (!Is64BitOperatingSystem())
                {
                    var ptfcForm = new PptToFlashConverter
                        {
                            PresentationPath = PresentationPath,
                            PfpSettings = _pfpSettings,
                            OutputFileName = _outPutFileName,
                            OutputType = (PptToFlashConverter.OutPutType) GetOutputType(tabCtrlMainButtons.SelectedTabIndex),
                            DemoVersion = DemoVersion
                        };

                    ptfcForm.ShowDialog();
                    result = ptfcForm.DialogResult;
                }
                else
                {
                    // Launch .exe for Swf conversion
                    result = ShowExeConversionDialog();
                }

                // The presentation is marked as saved, so PowerPoint treats it as unchanged after
                // the conversion work.
                PowerPointApp.ActivePresentation.Saved = Microsoft.Office.Core.MsoTriState.msoTrue;

                // The output is finished only when the conversion reports OK; a cancel or failure
                // ends here.
                if (DialogResult.OK == result)
                {
                    CreateOutputFile(sOutPutPath);
                }
            }
        }

        /// <summary>
        /// Runs PowerFlashPoint.exe from the install folder's SupportFiles subfolder, blocks until
        /// it exits, and turns its exit code into a DialogResult.
        /// </summary>
        private DialogResult ShowExeConversionDialog()
        {
            var exeResult = DialogResult.Cancel;

            // Set the FileName for the 32 bit version 
            var pfpExeName = Path.Combine(GetInstallFolderPath(), "SupportFiles", "PowerFlashPoint.exe");  

            // Instantiate and set up the Process and StartInfo 
            var localProcess = new Process();
            localProcess.StartInfo.UseShellExecute = false;
            localProcess.StartInfo.RedirectStandardOutput = true;
            localProcess.StartInfo.FileName = pfpExeName;
            // Arguments are one string of '|'-separated fields with a leading '|': settings XML
            // path, presentation path, output file name, demo flag and output type, in that order.
            localProcess.StartInfo.Arguments = ("|" + _mSSettingsXmlPath + "|" + PresentationPath + "|" + _outPutFileName +
                "|" + DemoVersion.ToString(CultureInfo.InvariantCulture) + "|" + _outPutType);
            // Mono runs the exe through mono itself
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Under Mono the exe path, quoted, becomes the first argument and mono itself is
                // started.
                localProcess.StartInfo.Arguments = "\"" + pfpExeName + "\" " + localProcess.StartInfo.Arguments;
                localProcess.StartInfo.FileName = "mono";
            }

            // Start the Process 
            localProcess.Start();
            // Wait for the Application to Load before Completing the Function 
            localProcess.WaitForInputIdle();
            // Wait for the Application to Signal an Exit before Completing the Function 
            localProcess.WaitForExit();

            // Exit code 1 means the conversion completed
            if (localProcess.ExitCode == 1)
            { 
                // Only exit code 1 counts as success; every other code, including 0, gives Cancel.
                exeResult = DialogResult.OK;
            }
            else
            {
                exeResult = DialogResult.Cancel;
            }

            return exeResult;
        }

        /// <summary>
        /// Reads InstallFolder from the PowerFlashPoint key in HKLM; returns null when the key or
        /// value is missing.
        /// </summary>
        private static string GetInstallFolderPath()
        {
            string installFolder = null;
            // A 4-byte IntPtr means a 32-bit process, which reads the plain SOFTWARE path; a
            // 64-bit process reads the Wow6432Node view, where keys written in the 32-bit registry
            // view are stored.
            if (IntPtr.Size == 4)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ZendaVik\\PowerFlashPoint"))
                {
                    if (key != null)
                        installFolder = (string)key.GetValue("InstallFolder");
                }
            }
            else
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\ZendaVik\\PowerFlashPoint"))
                {
                    if (key != null)
                        installFolder = (string)key.GetValue("InstallFolder");
                }
            }

            return installFolder;
        }

		private bool Is64BitOperatingSystem()
		{
            // The result depends only on the OS major version: 6 or higher gives true.
            var is64BitOperatingSystem = Environment.OSVersion.Version.Major >= 6;
            return is64BitOperatingSystem;
		}

		/// <summary>
		/// Works out where the converter writes the SWF for the current output type, and separately
		/// which final file to check before overwriting. Example: for C:\Out\deck.swf as Computer
		/// output, C:\Out\deck is created and C:\Out\deck\deck.swf is returned.
		/// </summary>
		private string GetOutputFileName(string outputPath)
		{
			string saveFileFullPath = string.Empty;
			string tempPath = string.Empty;
			string directoryName = Path.GetDirectoryName(outputPath);
			string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(outputPath);
			string fileName = Path.GetFileName(outputPath);

            // LMS and SlideServe first write pres.swf into the temp folder; the file checked for
            // overwriting is the .zip beside the chosen path.
            if (_outPutType == OutPutType.Lms)
            {
                saveFileFullPath = Path.Combine(_mSTempFolderPath, "LMS", "pres.swf");
				tempPath = outputPath.Replace(".swf" , ".zip");
            }
            else if (_outPutType == OutPutType.SlideServe)
            {
                saveFileFullPath = Path.Combine(_mSTempFolderPath, Path.Combine("SlideServeFiles", "pres.swf"));
                tempPath = outputPath.Replace(".swf", ".zip");
            }
            else if (_outPutType == OutPutType.Cd)
            {
                // CD output is built in a fresh temp CD folder, while the existing-file check
                // targets the final exe, e.g. C:\Out\deck\deck.exe.
                saveFileFullPath = Path.Combine(_mSTempFolderPath, @"CD");
                // Recreates the CD folder in the temp folder
                if (Directory.Exists(saveFileFullPath))
                {
                    Directory.Delete(saveFileFullPath, true);
                }
                Directory.CreateDirectory(saveFileFullPath);
                if (fileName != null) saveFileFullPath = Path.Combine(saveFileFullPath, fileName);
                if (directoryName != null && fileNameWithoutExtension != null)
					tempPath = Path.Combine(directoryName, fileNameWithoutExtension);
				// Create the main folder in the location to manage the CD structure
				Directory.CreateDirectory(tempPath);
                // Set the .exe main as output file; Not the swf
                tempPath = Path.Combine(tempPath, Path.GetFileNameWithoutExtension(outputPath) + ".exe");
            }
            else
            {

                // Computer and FTP output go into a subfolder named after the file, created here,
                // with the SWF inside it.
                if (directoryName != null && fileNameWithoutExtension != null)
				saveFileFullPath = Path.Combine(directoryName, fileNameWithoutExtension);
                Directory.CreateDirectory(saveFileFullPath);
                if (fileName != null) saveFileFullPath = Path.Combine(saveFileFullPath, fileName);
                tempPath = saveFileFullPath;
            }

            // If the final file already exists the user is asked; answering No returns an empty
            // string in place of a path.
            if (File.Exists(tempPath))
            {
                string msgText = "Selected location is not empty:\n" + Path.GetDirectoryName(tempPath) + "\n\n" +
                                 "Publishing to this location may result in replacing of any existing files.\n" +
                                 "Do you wish to continue?";
                if (DialogResult.No == MessageBox.Show(msgText, "PowerFlashPoint", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
					return string.Empty;
                }
            }
            
            return saveFileFullPath;
		}

		/// <summary>
		/// Finishes a completed conversion according to _outPutType; a null path, or a path whose
		/// folder or name cannot be worked out, does nothing.
		/// </summary>
		private void CreateOutputFile(string outputPath)
		{
			if (outputPath != null)
			{
				string outputFolder = Path.GetDirectoryName(outputPath);
				string outputFileWithoutExtension = Path.GetFileNameWithoutExtension(outputPath);
				string outputfile = Path.GetFileName(outputPath);

				if (outputFolder != null && outputFileWithoutExtension != null)
				{
					string fileFullPath = Path.Combine(outputFolder, outputFileWithoutExtension);

					switch (_outPutType)
					{
						case OutPutType.Computer:
                            MessageBox.Show("Conversion has been completed successfully.", 
                                "PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Information);
							// Opens the per-output subfolder, e.g. C:\Out\deck for
							// C:\Out\deck.swf, which matches where GetOutputFileName put the SWF.
							OpenFolder(fileFullPath);
							if (_pfpSettings.Output.GenerateHtml)
							{
								// The HTML wrapper is written beside the SWF in that subfolder,
								// with the same name and .html as its extension, and is opened in
								// the browser.
								string showSwfFileName = Path.Combine(Path.Combine(outputFolder, outputFileWithoutExtension), outputfile);
								if (outputfile != null)
								{
									string tempFileName = showSwfFileName.Replace(".swf",".html");
									
									if (File.Exists(showSwfFileName))
									{
										HtmlFileWriter(tempFileName, Path.GetFileName(showSwfFileName), true);
									}
								}
                            }
                            break;
						case OutPutType.Cd:
			                string dUriPath = Path.Combine(outputFolder, outputFileWithoutExtension);
                            // Copies the autorun file and the exe from the temp CD build into the
                            // output subfolder.
                            AddFilesToOutPutCdPath(dUriPath, outputPath);
                            MessageBox.Show("Conversion has been completed successfully.",
                                "PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Information);
							OpenFolder(fileFullPath);
						    break;
						case OutPutType.Ftp:
							if (_pfpSettings.Output.GenerateHtml)
							{
                                // For FTP the wrapper page is written but not shown; it is written
                                // before the upload starts.
                                if (outputfile != null) outputfile = Path.Combine(Path.Combine(outputFolder, outputFileWithoutExtension), outputfile);
								if (outputfile != null)
								{
									string tempFile = outputfile.Replace(".swf", ".html");
									if (File.Exists(outputfile))
									{
										HtmlFileWriter(tempFile, Path.GetFileName(outputfile), false);
									}
								}
                            }
                            // Upload the published output folders to the ftp location
                            StartUploadingToFtpServer();
                            break;
                        case OutPutType.SlideServe:
                            // Upload the published output to SlideServe
                            StartUploadingToSlideServe();
                            break;
						case OutPutType.Lms:
							PackageForLms();
                            MessageBox.Show("Conversion has been completed successfully.",
                                "PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Information);
							// LMS output opens the configured output folder, because the zip is
							// written there rather than beside the chosen path.
							OpenFolder(_pfpSettings.General.OutputFolder);
						    break;
					}
				}
			}
		}

		/// <summary>
		/// Shows a folder in Explorer; a missing folder is skipped without any message.
		/// </summary>
		private static void OpenFolder(string folderPath)
		{
			var explorerProcess = new Process();
            if (!Directory.Exists(folderPath)) return;

			explorerProcess.StartInfo.FileName = "explorer.exe";
		    explorerProcess.StartInfo.Arguments = folderPath;
		    explorerProcess.StartInfo.CreateNoWindow = false;
		    try
		    {
		        explorerProcess.Start();
		    }
		    catch (System.ComponentModel.Win32Exception)
		    {
		        // no Windows Explorer (Linux)
		    }
		}

		/// <summary>
		/// Writes an HTML page that embeds the SWF with both object and embed tags, sized to fill
		/// the window, and opens it in the default handler if bShow is set.
		/// </summary>
		private void HtmlFileWriter(string htmlFileName, string sSwfFileName, bool bShow)
		{
			//delete alraedy exists file
			if (File.Exists(htmlFileName))
			{
				// An existing file is removed first, so the page is always written from scratch.
				File.Delete(htmlFileName);
			}

			// This is the embedding source from the vendor (Macromedia):
			string sPresentationName = Path.GetFileNameWithoutExtension(sSwfFileName);

			var f = new FileInfo(htmlFileName);
			var sWriter = f.CreateText();

			sWriter.WriteLine("{0}", "<!--<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">-->");
			sWriter.WriteLine("{0}", "<html xmlns=\"http://www.w3.org/1999/xhtml\" xml:lang=\"en\" lang=\"en\">");
			sWriter.WriteLine("{0}", "<head>");
			sWriter.WriteLine("{0}", "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\" />");
			sWriter.WriteLine("<title>{0}</title>", sPresentationName);
			sWriter.WriteLine("{0}", "</head>");
			sWriter.WriteLine("{0}", "<body topmargin=\"0\" leftmargin=\"0\" bgcolor=\"#ffffff\">");
			sWriter.WriteLine("{0}", "<!-- saved from url=(0013)about:internet -->");
			sWriter.WriteLine("{0}", "<table cellpadding=\"0\" cellspacing=\"0\" width=\"100%\" height=\"100%\">");
			sWriter.WriteLine("{0}", "<tr>");
			sWriter.WriteLine("{0}", "<td align=\"center\" valign=\"middle\">");
			sWriter.WriteLine("{0}", "<object id=\"" + sPresentationName + "\" width=\"100%\" height=\"100%\" classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\" codebase=\"http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=10,0,0,0\" align=\"middle\">");
			sWriter.WriteLine("{0}", "<param name=\"allowScriptAccess\" value=\"sameDomain\" />");
			// The movie is referenced by file name only, so the page works only when it sits in
			// the same folder as the SWF.
			sWriter.WriteLine("{0}", "<param name=\"movie\" value=\"" + sSwfFileName + "\" />");
			sWriter.WriteLine("{0}", "<param name=\"quality\" value=\"high\" />");
			sWriter.WriteLine("{0}", "<param name=\"bgcolor\" value=\"#ffffff\" />");
            sWriter.WriteLine("{0}", "<param name=\"allowFullScreen\" value=\"true\" />");   
            sWriter.WriteLine("{0}", "<embed src=\"" + sSwfFileName + "\" quality=\"high\" bgcolor=\"#ffffff\"  width=\"100%\" height=\"100%\" name=\"presentation\" align=\"middle\" allowScriptAccess=\"sameDomain\" type=\"application/x-shockwave-flash\" pluginspage=\"http://www.adobe.com/go/getflashplayer\" allowFullScreen=\"true\" />");
			sWriter.WriteLine("{0}", "</object>");
			sWriter.WriteLine("{0}", "</td>");
			sWriter.WriteLine("{0}", "</tr>");
			sWriter.WriteLine("{0}", "</table>");
			sWriter.WriteLine("{0}", "</body>");
			sWriter.WriteLine("{0}", "</html>");
			sWriter.Write(sWriter.NewLine);
			sWriter.Close();

			if (bShow)
			{
				// Display the file in Browser
				using (var webBrowserProcess = new Process ())
				{
					// Starting the HTML file path itself opens it with whatever program the shell
					// links to that file type.
					webBrowserProcess.StartInfo.FileName = htmlFileName;
					try
					{
						webBrowserProcess.Start();
					}
					catch (System.ComponentModel.Win32Exception)
					{
						// no shell to open the page with (Linux)
					}
				}
			}
		}

		/// <summary>
		/// Copies AutoRun.inf and the converted exe from the temp CD folder into the destination,
		/// overwriting files already there.
		/// </summary>
		private void AddFilesToOutPutCdPath(string destinationFolder, string outputPath)
		{
            if (outputPath != null)
            {
                string cdPathTemp = Path.Combine(GetTempPublishFolder(), "CD");
                string tempAutoRunPathName = Path.Combine(cdPathTemp, "AutoRun.inf");

                string dUriAutoRunPath = Path.Combine(destinationFolder, "AutoRun.inf");
                File.Copy(tempAutoRunPathName, dUriAutoRunPath, true);

                // The exe is named after the output file, so the deck.swf output gives deck.exe.
                string tempSwfPath = Path.Combine(cdPathTemp, Path.GetFileNameWithoutExtension(outputPath) + ".exe");
                string dUriSwfPath = Path.Combine(destinationFolder, Path.GetFileNameWithoutExtension(outputPath) + ".exe");

                File.Copy(tempSwfPath, dUriSwfPath, true);
            }
		}

		private void PackageForLms()
		{
			// Copies the swf file to the output folder; and packages it as scorm .zip
			var courseAuthor = new LMSCourseAuthor();
			courseAuthor.SetCourseType(CourseType.FromString(_pfpSettings.LmsSupport.CourseType));
			courseAuthor.SetDestinationPath(_publishFolder);
			courseAuthor.CourseTitle = _pfpSettings.LmsSupport.CourseTitle;
			courseAuthor.Description = _pfpSettings.LmsSupport.Description;

			// AICC courses get a creator and a validated course ID; every other course type gets
			// keywords instead.
			if (CourseType.Type.Aicc_API == CourseType.FromString(_pfpSettings.LmsSupport.CourseType))
			{
				courseAuthor.courseCreator = _pfpSettings.LmsSupport.CourseCreator;
                courseAuthor.courseID = validateLMSID(_pfpSettings.LmsSupport.CourseId);
			}
			else
			{
				courseAuthor.Keywords = _pfpSettings.LmsSupport.Keywords;
			}

			// Set the Course Details.
            var courseItemDetails = new LMSCourseItemDetails
                {
                    LessonTitle = _pfpSettings.LmsSupport.LessonTitle, 
                    MaxTimeAllowed = _pfpSettings.LmsSupport.TimeAllowed
                };
            courseAuthor.AddNewCourseItem(courseItemDetails);

			// Create the wrapper Html file.
		    if (PresentationPath != null)
		    {
                var htmlFileName = Path.GetFileNameWithoutExtension(PresentationPath);
                if (htmlFileName != null)
                {
                    // Spaces in the presentation name become underscores in the wrapper page name,
                    // which is written to _publishFolder.
                    string htmlFilePath = Path.Combine(_publishFolder, htmlFileName.Replace(' ', '_') + ".htm");
                    const string swfFileName = "pres.swf";
                    string tempFolderPath = Path.Combine(Path.GetTempPath(), "PowerFlashPoint", "LMS");
                    // The SWF is taken from the PowerFlashPoint\LMS folder under the system temp
                    // path, where it is named pres.swf.
                    string swfFilePath = Path.Combine(tempFolderPath, swfFileName);

                    // The wrapper page embeds pres.swf by name, so the SWF added as a course
                    // resource below keeps that name.
                    CreateEmbeddingHtmlFileForLmsSupport(htmlFilePath, swfFileName, _pfpSettings.LmsSupport.CourseType, string.Empty);

                    //Set the Actual Content as the html file created with the created swf file as the movie.
                    courseAuthor.SetMainResourse(htmlFilePath, string.Empty);
                    // Adds the supporting files such as the swf file and any pictures used.
                    courseAuthor.AddCourseResource(swfFilePath, string.Empty);
                }
            }
			// Finally create the LMS Course to be packaged in the output folder.
			// Course has the same name as the unpackaged .SWF file.
			string scormCourseName = Path.Combine(_pfpSettings.General.OutputFolder, txtOutputFileName.Text + ".zip");
			// The zip is named after the output-name text box and placed in the configured output
			// folder.
			courseAuthor.CreateCourse(scormCourseName);
		}

        /// <summary>
        /// Checks the form in order and stops at the first problem: it shows a warning, moves focus
        /// to the field at fault, and returns false.
        /// </summary>
        private bool ValidateControlValues()
        {
            if (txtOutputFileName.Text.Trim() == "" && txtOutputFileName.Visible)
            {
                MessageBox.Show("Please enter the output filename.", "PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtOutputFileName.Focus();
                return false;
            }
            // The output path is checked only while its box is visible and enabled.
            if (txtOutputPath.Visible && txtOutputPath.Enabled && !Directory.Exists(txtOutputPath.Text))
			{
                MessageBox.Show("Please enter a valid output path.", "PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtOutputPath.Focus();
                return false;
            }
            // LMS output needs a course title; the LMS panel is expanded so the empty field can be
            // seen.
            if (GetOutputType(tabCtrlMainButtons.SelectedTabIndex) == OutPutType.Lms)
            {
                if (txtCourseTitle.Text.Trim() == "")
                {
					MessageBox.Show("Please complete the LMS settings.", "PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    expandLMSPanel.Expanded = true;
                    txtCourseTitle.Focus();
                    return false;
                }    
            }
            else if (GetOutputType(tabCtrlMainButtons.SelectedTabIndex) == OutPutType.Ftp)
            {
                //when output type is FTP
                // Validate FTP Server Details
                if (txtFtpHostName.Text.Trim() == "" || txtFtpUserName.Text.Trim() == "" || txtFtpPassword.Text.Trim() == "")
                {
                        // All three FTP fields, host, user name and password, must be non-blank
                        // after trimming.
                        MessageBox.Show("Please complete the FTP details.", "PowerFlashPoint", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        expandFTPSettings.Expanded = true;
                        txtFtpHostName.Focus();
                        return false;
                }
            }
            return true;
        }
	}
}
