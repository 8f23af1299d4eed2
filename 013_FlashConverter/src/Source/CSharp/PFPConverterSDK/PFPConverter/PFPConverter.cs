using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using PFPPowerPointToXMLConverter=ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter;
using PFPFlashConverter = ZendaVik.FlashLib.FlashConverter;
using ATL_PPTAutomation;
using System.Reflection;
using System.Resources;

using XmlCreatorLibrary=ZendaVik.PowerFlashPointSdk.Common.PfpXmlGenerator;
using PFPXmlGenerator=ZendaVik.PowerFlashPointSDK.PFPXmlGenerator;
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.InteropServices;
using GeneralFunctions=ZendaVik.Utils.GeneralFunctions;

using PFPSoundInfoManip = ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip;
using PFPScoutLibSupport = ZendaVik.FlashLib.SwfScoutSupporter;


using PFPSoundInfoManip2007 = ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;

using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;

using System.Text.RegularExpressions;

namespace ZendaVik.PowerFlashPointSDK.PFPConverter
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8ABF13D8-88F8-3193-8A23-EEA616D802E2"),
	ProgId("ZendaVik.PowerFlashPointSDK.PFPConverter"),
    ComVisible(true), ComSourceInterfaces(typeof(IPFPConverterSDKEvents)), ComDefaultInterface(typeof(IPFPConverter))]
	public class PFPConverter : IPFPConverter
	{
        #region private fields
        /// <summary>
        /// Overlay SWF recorded by AddExternalSwf. InitLibrary empties its path, and a conversion
        /// uses it only when the library is initialized and the file still exists, placing it at
        /// the stored Left/Top.
        /// </summary>
        ExternalSwfInfo m_ExternalSwfInfo = new ExternalSwfInfo();
        /// <summary>
        /// Receives the text after the first 32 characters of an accepted registration key when
        /// that text starts with the custom-data marker; otherwise it stays empty.
        /// </summary>
        string m_CustomData = string.Empty;

		/// <summary>
		/// Cancellation flag for the whole conversion. CancelConversion resets it, and the slide
		/// loop and the progress helpers test it with a zero-timeout WaitOne. The same object is
		/// also given to the PowerPoint-to-XML converter. Because it starts signaled, a conversion
		/// runs unless something resets it.
		/// </summary>
		private System.Threading.ManualResetEvent m_EventContinueConversion = new System.Threading.ManualResetEvent(true); //true: set initial state to signaled (continue conversion)

        /// <summary>
        /// Slide size in whole points, truncated from PageSetup when a presentation is opened; read
        /// by the size properties and used to place the free logo.
        /// </summary>
        int m_iPresentationWidth;
		int m_iPresentationHeight;

		/// <summary>
		/// Set only by a successful InitLibrary. While false, AddExternalSwf refuses to run and a
		/// conversion stamps the built-in free logo onto the output instead of an external SWF.
		/// </summary>
		bool m_bInitialized;
        /// <summary>
        /// Replaced at the start of each conversion by the running PowerPoint's major version.
        /// Values of 12 and above choose the PPTX path (saved copy plus intermediate XML); lower
        /// values choose the HTML-publish path.
        /// </summary>
        int m_iPowerPointVersion = 10;
        /// <summary>
        /// Root folder for the PPTX path and the intermediate XML that sounds, transition sounds
        /// and custom animations are read from when the version is 12 or later.
        /// </summary>
        string m_sPFPTempFolder = "";
        string m_sPFPIntermediateXmlPath = "";

        /// <summary>
        /// Install folder read from the registry, ending in a separator; templates, support files
        /// and the preloader are found relative to it.
        /// </summary>
        string installFolder;
        /// <summary>
        /// Full path of the player skin SWF worked out by SetSettings; GetPlayerInfo uses it as the
        /// template for the skinned player.
        /// </summary>
        string m_playerFullPath;
        PFPPowerPointToXMLConverter.PPTtoXMLConversion pptToXMLConverter;
        PFPFlashConverter.XMLToFlashConverter xmlToFlashConverter;
        /// <summary>
        /// Static, so it applies to every instance. When true, the slide list gets an extra demo
        /// entry with a demo thumbnail and the player shows the powered-by logo.
        /// </summary>
        internal static bool demoVersion;
        /// <summary>
        /// Size used for every generated movie. It defaults to 720 by 540 and is then read from the
        /// first slide through automation.
        /// </summary>
        int slideWidth;
        int slideHeight;
        /// <summary>
        /// Set by CreateSlidesList when the first included slide has a transition name, then copied
        /// onto the XML converter before any slide is converted.
        /// </summary>
        bool transitionAppliedForFirstSlide;
        string sCustomAnimationXMLFilePath;
        /// <summary>
        /// PowerFlashPoint folder under the system temp path, ending in a separator; all
        /// intermediate XML and SWF files go below its Temp and Output subfolders.
        /// </summary>
        string tempFolderPath;
        string m_sSettingsXMLfile;
        /// <summary>
        /// Copy of the presentation saved for PowerPoint 12 and later. It is first written under a
        /// .zip name, and m_sPFPFilePath2007 keeps the .pptx name it is copied to.
        /// </summary>
        string m_sPFPFilePath;
        string m_sPFPFilePath2007;
        /// <summary>
        /// Media folder inside the extracted copy; transition sound file names from the
        /// intermediate XML are prefixed with it.
        /// </summary>
        string m_sPFPMediaPath;
        /// <summary>
        /// Destination passed to Convert; SaveOutPutFile takes the output folder, file name and
        /// bare name from it.
        /// </summary>
        string m_sPFPSwfFilePath;
        /// <summary>
        /// Number of the slide being converted, not its position in the loop; OnConversionProgress
        /// reports it.
        /// </summary>
        int m_iCurrentSlideIndex;
        /// <summary>
        /// Last shape index reported by the XML converter through OnConvertPPTToXML2; it is passed
        /// along with every per-slide status message.
        /// </summary>
        int m_iCurrentShapeIndex;
        /// <summary>
        /// When false, failures while building Pres.xml or the button strips are recorded in
        /// m_sPFPErrorMessage and the step returns or carries on; when true they are rethrown.
        /// </summary>
        bool m_bStandAloneMode;
        bool bConvertWithQuizSupport;

        #endregion

        #region public properties and methods

        /// <summary>
        /// OnConversionStart gets the slide count before work begins, OnConversionProgress gets
        /// status text with the current slide number, and OnConversionEnd fires after success or
        /// cancellation but not after a failure.
        /// </summary>
        public event OnConversionStartEvent_Delegate OnConversionStart;
        public event OnConversionProgressEvent_Delegate OnConversionProgress;
        public event OnConversionEndEvent_Delegate OnConversionEnd;

        /// <summary>
        /// Per-slide events: the shape count when a slide starts, status text with the current
        /// shape index, and the end of each slide. None of the three is raised once the cancel flag
        /// is reset.
        /// </summary>
        public event OnSlideConversionStartEvent_Delegate OnSlideConversionStart;
        public event OnSlideConversionProgressEvent_Delegate OnSlideConversionProgress;
        public event OnSlideConversionEndEvent_Delegate OnSlideConversionEnd;

		/// <summary>
		/// Resetting the flag does not stop work at once. The slide loop notices it before a slide
		/// or after that slide's XML is written, lets the SWFs already queued finish, and then the
		/// conversion returns -1 with "Conversion cancelled.".
		/// </summary>
		public void CancelConversion()
		{
			m_EventContinueConversion.Reset();
		}

		public int PresentationWidth
		{
			get
			{
                // Needs OpenPresentation or ConvertActivePresentation to have been called first;
                // otherwise the getter stores the message and throws.
                if (m_thePresentationOpened == null)
				{
                    m_sPFPErrorMessage = PFPExceptionMessages.PresNotOpened;
					throw new COMException(PFPExceptionMessages.PresNotOpened);
				}
				return (int)m_iPresentationWidth;
			}
		}

		public int PresentationHeight
		{
			get
			{
                if (m_thePresentationOpened == null)
				{
                    m_sPFPErrorMessage = PFPExceptionMessages.PresNotOpened;
					throw new COMException(PFPExceptionMessages.PresNotOpened);
				}
				return (int)m_iPresentationHeight;
			}
		}

        /// <summary>
        /// SetSettings rewrites Player.Skin on each Convert, so after a conversion the skin reads
        /// back as its bare name even if a full path was set.
        /// </summary>
        public Settings Settings
        {
            get
            {
                return m_settings;
            }
            set
            {
                m_settings = value;
            }
        }

        /// <summary>
        /// Each converter instance starts with its own default Settings; the setter replaces the
        /// whole object.
        /// </summary>
        private Settings m_settings = new Settings();


        public void OpenPresentation(string FileName)
        {
            // Presentations without a window are closed first, so one left open by an earlier
            // conversion does not remain in the PowerPoint session.
            CloseModifiedDotPptxUsingAutomation();	//Close premature opened PowerPoint Add-in changed presentation.

            if (!File.Exists(FileName))
            {
                m_sPFPErrorMessage = PFPExceptionMessages.FileNotFound;
                throw new COMException(PFPExceptionMessages.FileNotFound);
            }

            // Opens the file without a window and records its index in the collection. The index
            // is written to the registry until ConvertPresentation sets it back to 0.
            OpenPresentationUsingAutomation(FileName);
            OnSetPresentationIndex(m_iOpenedPresentationIndex);
        }

        public void Convert(string OutputFileName)
        {
            try
            {
                // Settings are checked before the presentation, so an invalid skin is reported
                // even when nothing is open.
                SetSettings();

                if (m_thePresentationOpened == null)
                {
                    m_sPFPErrorMessage = PFPExceptionMessages.PresNotOpened;
                    throw new COMException(PFPExceptionMessages.PresNotOpened);
                }

                if (OnConversionStart != null)
                {
                    OnConversionStart(m_iSlidesCount);      //Queries continue-status.
                    // Signaling the flag here undoes any CancelConversion made inside the
                    // OnConversionStart handler, so the conversion always starts; when no handler
                    // is attached the flag is left as it was.
                    m_EventContinueConversion.Set();        //Re-activated after OnConversionStart query.
                }

                // ConvertPresentation returns 1 on success, -1 on cancellation and 0 on failure.
                // Only 0 leads to an exception, so a cancelled conversion returns to the caller
                // without error.
                int issuccess = ConvertPresentation(OutputFileName);
                if (issuccess == 0)
                {
                    string sErrorMessage = string.Empty;
                    GetLastErrorMessage(ref sErrorMessage);

                    //-999: Only for avoid conflict since -1 is reserved by Premium version.
                    throw new COMException(sErrorMessage, -999);
                }
            }
            catch (System.Exception e)
            {
                // Every exception from the try block, including the one just thrown above, arrives
                // here and is rethrown as a COMException carrying the stored message; an empty
                // message is replaced by the UnknownError text.
                if (String.Empty == e.Message)
                {
                    m_sPFPErrorMessage = PFPExceptionMessages.UnknownError; //Unknown Error
                }
                else
                {
                    m_sPFPErrorMessage = e.Message;
                }

                throw new COMException(m_sPFPErrorMessage);
            }
        }

		public void AddExternalSwf(string FileName, int Left, int Top)
		{
            // Only records the file and position. The file is checked again when the conversion
            // runs, and the coordinates are passed on unchanged.
            if (!m_bInitialized)
            {
                m_sPFPErrorMessage = PFPExceptionMessages.InitBeforeThisOperation;
                throw new COMException(PFPExceptionMessages.InitBeforeThisOperation);
            }

            if (!File.Exists(FileName))
            {
                m_sPFPErrorMessage = PFPExceptionMessages.FileNotFound;
                throw new COMException(PFPExceptionMessages.FileNotFound);
            }

            m_ExternalSwfInfo.FilePath = FileName;
            m_ExternalSwfInfo.Left = Left;
            m_ExternalSwfInfo.Top = Top;
        }

		/// <summary>
		/// Accepts a user name of at least 5 characters and a key of at least 32. The user name
		/// chooses a slice of a repeated salt string, and the key's first 32 characters must equal
		/// the uppercase MD5 hex of the user name followed by that slice.
		/// </summary>
		public void InitLibrary(string UserName, string RegistrationKey)
		{
            string key = "REGISTRATION_SALT_PLACEHOLDER";

			if (UserName == null || UserName.Length < 5 || RegistrationKey == null || RegistrationKey.Length < 32)
			{
                m_sPFPErrorMessage = PFPExceptionMessages.InvalidRegistration;
				throw new COMException(PFPExceptionMessages.InvalidRegistration);
			}

			if (RegistrationKey.Length > 32)
			{
                // Anything past 32 characters is allowed only when it starts with the custom-data
                // marker. It is then cut off the key before the hash check and kept in
                // m_CustomData.
                string tmpData = RegistrationKey.Substring(32, RegistrationKey.Length - 32);

                if (tmpData.StartsWith("{data=custom"))
                {
                    RegistrationKey = RegistrationKey.Remove(32);
                    m_CustomData = tmpData;
                }
                else
                {
                    m_sPFPErrorMessage = PFPExceptionMessages.InvalidRegistration;
                    throw new COMException(PFPExceptionMessages.InvalidRegistration);
                }
            }

			int hashStringbyUsername = 0;

			// Sums the UTF-16 code units of the name; for "Alice" that is 65+108+105+99+101 = 478.
			foreach (char c in UserName.ToCharArray())
			{
				hashStringbyUsername += (int)c;
			}

			// The salt is doubled until it has at least 200 characters. The slice below starts at
			// most at 99 and is at most 99 long, so it always ends by character 198.
			while (key.Length < 200)
			{
				key += key;
			}

			// Folds a large sum by adding its last digit to the rest until no more than four
			// digits remain; 12345 becomes 1234+5 = 1239.
			while (hashStringbyUsername > 9999)
			{
				hashStringbyUsername = (int)hashStringbyUsername / 10 + hashStringbyUsername % 10;
			}

			// The high two digits give the start and the low two the length: 478 gives start 4 and
			// length 78, 1239 gives start 12 and length 39, and any sum below 100 starts at 0.
			string keyString = key.Substring(hashStringbyUsername / 100, hashStringbyUsername % 100);

			// GetHash returns lowercase hex, so it is uppercased. The compared key must therefore
			// be uppercase hex to match.
			if (GetHash(UserName + keyString).ToUpper() != RegistrationKey) 
			{
                m_sPFPErrorMessage = PFPExceptionMessages.InvalidRegistration;
                throw new COMException(PFPExceptionMessages.InvalidRegistration);
			}

			m_bInitialized = true;

			// Initializing clears any external SWF recorded earlier, so AddExternalSwf has to be
			// called again after InitLibrary.
			m_ExternalSwfInfo.FilePath = string.Empty;
		}

        // 010's IPFPConverter.ActivateLicense: the SDK's activation (product id 1021, 010's ProductLicense.SingleUser).
        public void ActivateLicense(string userName, string emailAdress, string licenseKey)
        {
            // Resolves the install folder through the shared helper and passes it, the product
            // name and identifier and the caller's details to the activator; nothing is stored on
            // this object.
            string activationPath = "";
            ZendaVik.PowerFlashPointSDK.PFPGeneralFunctions.PowerFlashPointGeneralClass.GetInstallFolder(ref activationPath);
            ZendaVik.Utils.ProductActivator.ProductActivator.DoActivation(activationPath, "PowerFlashPointSDK", "1021", userName, emailAdress, licenseKey, "");
        }

		#endregion

        #region private functions
        private bool SetSettings()
        {
            string skinFullPath = "";

            // The skin is either the path of an existing SWF, which is used directly and then cut
            // to its bare name, or a name looked up under the install folder; "Blue" becomes
            // Templates\PlayerSkin\Blue.swf there.
            skinFullPath = m_settings.Player.Skin;
            if (File.Exists(skinFullPath))
            {
                m_playerFullPath = skinFullPath;
                skinFullPath = Path.GetFileNameWithoutExtension(skinFullPath);
            }
            else
            {
                GetInstallFolder(ref m_playerFullPath);
                m_playerFullPath = Path.Combine(m_playerFullPath, "Templates", "PlayerSkin", skinFullPath + ".swf");
            }
            m_settings.Player.Skin = skinFullPath;

            // A null skin becomes the literal "null". Like "button", it needs no skin file; every
            // other name must resolve to an existing file, or InvalidSkin is thrown.
            if (m_settings.Player.Skin == null)
                m_settings.Player.Skin = "null";

            if (m_settings.Player.Skin != "null" && m_settings.Player.Skin != "button" &&
                File.Exists(m_playerFullPath) == false)
            {
                m_sPFPErrorMessage = PFPExceptionMessages.InvalidSkin;
                throw new COMException(PFPExceptionMessages.InvalidSkin);
            }

            return true;
        }

        /// <summary>
        /// Stores the index as the presIndex value under the current user's software key, creating
        /// it if needed; the method always returns false.
        /// </summary>
        private bool OnSetPresentationIndex(int index)
        {
            bool retValue = false;
            Registry.SetValue("HKEY_CURRENT_USER\\SOFTWARE\\ZendaVik", "presIndex", index);
            return retValue;
        }

        #region actual process of converting powerpoint to flash file

        /// <summary>
        /// This function will convert the PowerPoint file to a Flash presentation and will save this file in destination folder.
        /// First it will load the file in PowerPoint object and then publish the PowerPoint. Then it will use the published files for 
        /// loading the presentation and will execture all the macros and save the details to XML file. Then it will convert this XML to 
        /// the Flash presentation using Flash Library.
        /// </summary>
        /// <param name="sOutputFilePath">destination file name with full path</param>
        private int ConvertPresentation(string sOutputFilePath)
        {
            // Stays 0 if ConvertPowerPointToFlash throws, so any escaped exception counts as a
            // failure.
            int iResult = 0;

            try
            {
                m_sPFPSwfFilePath = sOutputFilePath;

                iResult = ConvertPowerPointToFlash();
            }
            catch (Exception e)
            {
                // The exception is appended to log.txt in the temp folder, and windowless
                // presentations, such as one left open partway through, are closed.
                LogException(e);
                CloseModifiedDotPptxUsingAutomation();	//Close premature opened PowerPoint Add-in changed presentation.

                m_sPFPErrorMessage = e.Message;
            }

            // Runs after success, cancellation and failure alike.
            OnSetPresentationIndex(0);	//Set presIndex 0 to behave default until next conversion is called.

            return iResult;
        }

        public void ConvertActivePresentation(string OutputFileName)
        {
            // An empty file name attaches to the presentation PowerPoint has active, which fails
            // if PowerPoint is not running. Because m_bActivePres is then set, this object never
            // closes that presentation or quits PowerPoint.
            OpenPresentationUsingAutomation(string.Empty); //Current opended presentation.
            OnSetPresentationIndex(m_iOpenedPresentationIndex);
            Convert(OutputFileName);
        }

        private void CallOnInitEvent()
        {
            if (OnConversionStart != null)
            {
                // Counts slides through its own automation object rather than using m_iSlidesCount
                // taken when the presentation was opened.
                SlideMgmtClass theSlideMgmtObj = new SlideMgmtClass();
                theSlideMgmtObj.StartAutomation();

                int nSlideCount = theSlideMgmtObj.TotalSlidesCount;
                OnConversionStart(nSlideCount);
            }
        }

        public void GetLastErrorMessage(ref string sErrorMsg)
        {
            // The message stays until something overwrites it; a new conversion does not clear it
            // first.
            sErrorMsg = m_sPFPErrorMessage;
        }
        private void UpdatePresentationStatus(string sMessage)
        {
            // WaitOne(0) tests the cancel flag without blocking; once cancellation starts, no more
            // progress is reported. Handlers run on the converting thread.
            if (m_EventContinueConversion.WaitOne(0, false) == false)
                return;

            if (OnConversionProgress != null)
            {
                OnConversionProgress(sMessage, m_iCurrentSlideIndex);						//Queries continue-status.
            }
        }
        private void UpdateSlideShapeCount(int iShapeCount)
        {
            if (m_EventContinueConversion.WaitOne(0, false) == false)
                return;

            if (OnSlideConversionStart != null)
            {
                OnSlideConversionStart(iShapeCount);
            }
        }

        private void CallSlideConversionEnd()
        {
            if (m_EventContinueConversion.WaitOne(0, false) == false)
                return;

            if (OnSlideConversionEnd != null)
            {
                OnSlideConversionEnd();
            }
        }
        private void UpdateSlideStatus(string msg, int index)
        {
            if (m_EventContinueConversion.WaitOne(0, false) == false)
                return;

            if (OnSlideConversionProgress != null)
            {
                OnSlideConversionProgress(msg, index);
            }
        }
        private void CallConversionEnd()
        {
            // Unlike the other helpers it ignores the cancel flag, so OnConversionEnd also fires
            // after a cancelled run.
            if (OnConversionEnd != null)
            {
                OnConversionEnd();
            }
        }

        private int ConvertPowerPointToFlash()
        {
            // Fresh converters are made for every run; the XML converter is given the shared
            // cancel flag.
            pptToXMLConverter = new ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter.PPTtoXMLConversion(m_EventContinueConversion);
            
            pptToXMLConverter.MadeAllUnicodesToImage = m_settings.UseImageForComplexFonts;

            xmlToFlashConverter = new PFPFlashConverter.XMLToFlashConverter();
            bConvertWithQuizSupport = m_settings.ConvertWithQuizSupport;
            
            string sSlideXMLFilePath, sFlashFilePath;
            string thumbsFolder = "";
            string offThumbs = "";

            // Fallback size, replaced just below by the first slide's size from automation.
            slideWidth = 720;
            slideHeight = 540;

			
            ATL_PPTAutomation.SlideMgmtClass theSlideMgmtObj = new ATL_PPTAutomation.SlideMgmtClass();
            theSlideMgmtObj.StartAutomation();
            theSlideMgmtObj.CurrentSlide = 1;
            slideWidth = (int)theSlideMgmtObj.SlideWidth;
            slideHeight = (int)theSlideMgmtObj.SlideHeight;


            // Converter callbacks: element messages become OnSlideConversionProgress events, and
            // shape indexes are stored for later messages.
            pptToXMLConverter.OnElementProcessing += new PowerPointToXMLConverter.ElementProcessing(OnConvertPPTToXML);
            pptToXMLConverter.OnShapeProcessing += new PowerPointToXMLConverter.ShapeProcessing(OnConvertPPTToXML2);

            tempFolderPath = System.IO.Path.GetTempPath();
            GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref tempFolderPath);
            // Gives a path like %TEMP%\PowerFlashPoint\; the custom animation XML path is built
            // beneath it.
            tempFolderPath = Path.Combine(tempFolderPath, "PowerFlashPoint") + Path.DirectorySeparatorChar;

            sCustomAnimationXMLFilePath = tempFolderPath;
            sCustomAnimationXMLFilePath = Path.Combine(sCustomAnimationXMLFilePath, "Temp", "CustomAnimationsXML.xml");

            m_sSettingsXMLfile = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData );
            m_sSettingsXMLfile += "\\PowerFlashPoint\\settings.xml";

            ATL_PPTAutomation.CommonClass objPWrException = new ATL_PPTAutomation.CommonClass();
            objPWrException.StartAutomation();
            // Read here on every run, because every later branch depends on it.
            m_iPowerPointVersion = objPWrException.PowerPointVersionNumber;

            try
            {
                GetInstallFolder(ref installFolder);
                pptToXMLConverter.pfpTargetFolder = installFolder;
                string sInstallationFolderWithoutLastSlash = installFolder;
                // Drops the trailing separator for the permission message. This needs
                // GetInstallFolder to have found the registry key, since otherwise installFolder
                // has no value.
                sInstallationFolderWithoutLastSlash = sInstallationFolderWithoutLastSlash.Remove(sInstallationFolderWithoutLastSlash.Length - 1);

                // If the temp folder cannot be created, the conversion stops with 0 and a message
                // asking for permission on the install folder.
                if (System.IO.Directory.Exists(tempFolderPath) == false)
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(tempFolderPath);
                    }
                    catch
                    {
                        m_sPFPErrorMessage = "You need to give full permission to the folder '" + sInstallationFolderWithoutLastSlash + "'. \nPlease contact your Adminstrator to set permissions for the folder.";
                        return 0;
                    }
                }

                //Clear old data
                ClearTempFolders();

                // Header values (size, colour, compression, frame rate, version, JPEG quality)
                // must be on the XML converter before any slide is processed.
                SetSlideXmlHeaderAndBackgroundInfo();

                PowerFlashPointSDK.PFPSoundInfoManip.SoundInfoManip soundInfoManip;					//ppt 2003.
                PowerFlashPointSDK.PFPSoundInfoManip2007.SoundInfoManip2007 soundInfoManip2007;		//ppt 2007.

                // Slides in slide-number order, and a map from each master key to the name of the
                // master SWF already generated for it.
                SortedList slideInfoList = new SortedList();
                SortedList swfCreatedMasterSldFilenameList = new SortedList();
                bool bomitBgGraphicsFromMaster = false;
                // First the Output folder created below, then reassigned to each slide's SWF path
                // inside the loop.
                sFlashFilePath = tempFolderPath + "Output";
                string sAllFlashFilePath;

                sAllFlashFilePath = tempFolderPath + "font.swf";
                try
                {
					// A handler that throws only leaves its message behind; the conversion carries
					// on.
					UpdatePresentationStatus("Retrieving presentation information, please wait...");
                }
                catch (Exception fex)
                {
                    m_sPFPErrorMessage = fex.Message;
                }
                float frameRate = 0.75f;
                // CreateSlidesList swallows its own errors, so a failure there shows up as an
                // empty list and the NoSlide error.
                CreateSlidesList(ref slideInfoList);

                pptToXMLConverter.transitionAppliedForFirstSlide = transitionAppliedForFirstSlide;
                if (slideInfoList.Count > 0)
                {
                    string sPresOutputFolderPath;
                    sPresOutputFolderPath = Path.GetDirectoryName(m_sPFPSwfFilePath);
                    System.IO.Directory.CreateDirectory(sPresOutputFolderPath);
                    // With thumbnails enabled, a Thumbnails folder is made next to the output
                    // file, and a SlideThumb scratch folder is made in temp.
                    if (m_settings.Output.CreateThumbnail)
                    {
                        thumbsFolder            = System.IO.Path.Combine(sPresOutputFolderPath, "Thumbnails");
                        offThumbs               = Path.Combine(tempFolderPath, "SlideThumb") + Path.DirectorySeparatorChar;
                        GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref thumbsFolder);

                        System.IO.Directory.CreateDirectory(thumbsFolder);
                        System.IO.Directory.CreateDirectory(offThumbs);
                    }

                    // Rebuilds the Temp and Output trees that the clearing step removed; later
                    // steps write into them without checking.
                    System.IO.Directory.CreateDirectory(tempFolderPath + "Temp");
                    System.IO.Directory.CreateDirectory(sFlashFilePath);
                    System.IO.Directory.CreateDirectory(Path.Combine(tempFolderPath, "Temp", "Slides"));
                    System.IO.Directory.CreateDirectory(Path.Combine(tempFolderPath, "Output", "Slides"));
                    System.IO.Directory.CreateDirectory(Path.Combine(tempFolderPath, "Temp", "Thumbnails"));
                    System.IO.Directory.CreateDirectory(Path.Combine(tempFolderPath, "Output", "SSWFPS"));
                    System.IO.Directory.CreateDirectory(Path.Combine(tempFolderPath, "Temp", "SSWFPS"));

                    System.IO.Directory.CreateDirectory(Path.Combine(tempFolderPath, "Temp", "Publish"));

                    if (frameRate < 0)
                        frameRate = 0.3f;

                    try
                    {
                        if(m_iPowerPointVersion >= 12)
                        {
                            //Save the active presentation as a PPTX...
                            UpdatePresentationStatus("Saving Presentation, please wait...");

                            //Get PFP Temp folder
                            ZendaVik.PowerFlashPointSDK.PFPGeneralFunctions.PowerFlashPointGeneralClass.GetPFPTempFolder(ref m_sPFPTempFolder);
                            // Whatever the helper returned is replaced by the system temp path, so
                            // the intermediate files land in the same PowerFlashPoint folder as
                            // tempFolderPath.
                            m_sPFPTempFolder = Path.GetTempPath();

                            //Proceed actual file saing.
                            m_sPFPIntermediateXmlPath  = Path.Combine(m_sPFPTempFolder, "PowerFlashPoint", "Temp", "IntermediateXMLPPTXDetails.xml");
                            m_sPFPFilePath             = Path.Combine(m_sPFPTempFolder, "PowerFlashPoint", "Temp", "Publish", "Modified.pptx");

                            ATL_PPTXAutomation.Common Common = new ATL_PPTXAutomation.CommonClass();
                            // The copy is saved under a .zip name, the intermediate XML is built
                            // from it, and it is then copied to the .pptx name and the .zip
                            // deleted; Publish\Modified.zip becomes Publish\Modified.pptx.
                            m_sPFPFilePath             = m_sPFPFilePath.Replace(".pptx", ".zip");
                            Common.StartAutomation();
                            Common.SaveCopyAsPPTX(m_sPFPFilePath);

                            if(File.Exists(m_sPFPFilePath) == true)
                            {
                                //Create intermedidate XML out of the active presentation...
                                UpdatePresentationStatus("Creating intermediate XML, please wait...");
                                ATL_PPTAutomation.CommonClass Common04 = new ATL_PPTAutomation.CommonClass();
                                Common04.CreateIntermediateXMLForPPT2007(m_sPFPFilePath, m_sPFPIntermediateXmlPath);
                               
                                //Rename zip Extract to pptx file
                                m_sPFPFilePath2007 = m_sPFPFilePath.Replace("zip", "pptx");
                                File.Copy(m_sPFPFilePath, m_sPFPFilePath.Replace("zip", "pptx"), true);
                                File.Delete(m_sPFPFilePath);

                                // Makes sure the media folder exists even when the copy has no
                                // media.
                                m_sPFPMediaPath = Path.Combine(m_sPFPTempFolder, "PowerFlashPoint", "Temp", "Publish", "Modified", "ppt", "media") + Path.DirectorySeparatorChar;
                                if(Directory.Exists(m_sPFPMediaPath) == false)
                                {
                                    System.IO.Directory.CreateDirectory(m_sPFPMediaPath);
                                }
                            }
                        }
                        else
                        {
                            //Call publish and get data into Publish folder
                            PublishCurrentPresentation();
                            // Publishes the presentation to Temp\Publish\Original.htm, whose
                            // Original_files folder later supplies sounds, custom animations and
                            // transition sounds, then hands the presentation's full path to the
                            // XML converter's copy step.
                            pptToXMLConverter.CopyTheOriginalPresentationToTempFolderInDifferentNameAndPublishTheSame(GetCurrentPresentationNameWithPath());
                        }
                    }
                    catch (Exception)
                    {
                        // A failure in either branch stops the conversion with 0 and asks the user
                        // to save and restart PowerPoint.
                        m_sPFPErrorMessage = "Unable to do the conversion process. Please save your current presentation, restart PowerPoint and try again to convert the presentation. ";
                        return 0;
                    }

                    //Load All Sounds into Memory
                    soundInfoManip          = new PFPSoundInfoManip.SoundInfoManip();
                    // Both sound readers are made, but only the one for the running version is
                    // loaded and given to the converter; the matching one is passed again when
                    // Pres.xml is built.
                    soundInfoManip2007      = new PFPSoundInfoManip2007.SoundInfoManip2007();

                    if (m_iPowerPointVersion >= 12)
                    {
                        UpdateSlideStatus("Loading Sound details, please wait...", m_iCurrentShapeIndex);
                        soundInfoManip2007.LoadAllSoundsInfoFromSlideIntermediateXML(m_sPFPIntermediateXmlPath);
                        pptToXMLConverter.SoundInfoManip2007obj = soundInfoManip2007;
                    }
                    else
                    {
                        soundInfoManip.LoadAllSoundsInfoFromSlideHTMLS(Path.Combine(tempFolderPath, "Temp", "Publish", "Original_files"));
                        pptToXMLConverter.SoundInfoManipObj = soundInfoManip;
                    }

                    UpdatePresentationStatus("Retrieving custom animation information...");
                    // Writes Temp\CustomAnimationsXML.xml before any slide is converted; the
                    // converter reads it by path.
                    CreateCustomAnimationInformationXML();
                    pptToXMLConverter.CustomAnimationsXMLFilePath = sCustomAnimationXMLFilePath;
                    
                    pptToXMLConverter.CreateSingleSWFPerSlide = m_settings.Output.CreateSingleSWFPerSlide;
                    pptToXMLConverter.ShowBgButton = m_settings.ShowBackgroundButton;
                    pptToXMLConverter.CustomAnimationBehavior = m_settings.m_CustomAnimationBehavior;

                    // The IncludeSlideTransition setting, kept in this local, both switches the
                    // converter flag and decides whether transition info is collected for each
                    // slide.
                    bomitBgGraphicsFromMaster = m_settings.IncludeSlideTransition;
                    pptToXMLConverter.IncludeSlideTransition = bomitBgGraphicsFromMaster;

                    // Without a successful InitLibrary, the embedded logo is written to
                    // Temp\thread.swf and placed 185 points in from the right and 50 up from the
                    // bottom; a 720 by 540 slide puts it at 535, 490.
                    if (m_bInitialized == false)
                    {
                        string tempOutputFolder = Path.Combine(tempFolderPath, "Temp", "thread.swf");
                        CreateFreeLogoSWFFromResource(tempOutputFolder);
                        int left = m_iPresentationWidth - 185;
                        int top = m_iPresentationHeight - 50;
                        pptToXMLConverter.SetFreeLogoInfo(tempOutputFolder, left, top);
                    }
                    else if (File.Exists(m_ExternalSwfInfo.FilePath))
                    {
                        pptToXMLConverter.SetFreeLogoInfo(m_ExternalSwfInfo.FilePath, m_ExternalSwfInfo.Left, m_ExternalSwfInfo.Top);
                    }

                    bool bCreateMultipleSWF = m_settings.Output.CreateSingleSWFPerSlide;
                    ATL_PPTAutomation.SlideMgmtClass theSlideMgmt = new ATL_PPTAutomation.SlideMgmtClass();
                    theSlideMgmt.StartAutomation();
                        
                    //clear  bookmark list if exists
                    XmlCreatorLibrary.SlideListXmlCreator slideListCreator = new XmlCreatorLibrary.SlideListXmlCreator();
                    // The slide list, transition and notes builders start empty; they are filled
                    // in the loop and saved after it.
                    slideListCreator.Create();
                    XmlCreatorLibrary.TransInfoXmlCreator transInfoCreator = new XmlCreatorLibrary.TransInfoXmlCreator();
                    transInfoCreator.Create();
                    XmlCreatorLibrary.SlideNotesXmlManip slideNotesCreator = new XmlCreatorLibrary.SlideNotesXmlManip();
                    slideNotesCreator.Create();

                    theSlideMgmt.SlideTransEffectNameFilePath = Path.Combine(installFolder, "SupportFiles", "transitionidtoeffectnames.txt");


                    // Attached before the loop and detached only after the worker thread has
                    // stopped.
                    pptToXMLConverter.AttachTempPPtoShapeObject();

                    // The worker thread starts before the loop. Each slide's XML is queued and
                    // turned into SWF in the background while the main thread reads the next
                    // slide.
                    XMLToFlashQueue m_Queue = new XMLToFlashQueue();
                    XMLtoFlashWorker imgWorker = new XMLtoFlashWorker(m_Queue);
                    Thread chngThread = new Thread(new ThreadStart(imgWorker.DoWork));
                    chngThread.Start();

                    for (int si = 0; si < slideInfoList.Count; si++)
                    {
                        // Cancellation is checked before each slide and again after its XML is
                        // written. Breaking skips the remaining slides, but slides already queued
                        // are still converted.
                        if (m_EventContinueConversion.WaitOne(0, false) == false)
                            break;

                        // GetByIndex follows key order, so si walks the included slides in
                        // slide-number order.
                        XmlCreatorLibrary.SlideInfo orgInfo = (XmlCreatorLibrary.SlideInfo)slideInfoList.GetByIndex(si);
                        int slideIndex = orgInfo.slideIndex;
                        m_iCurrentSlideIndex = slideIndex;
                        UpdatePresentationStatus("Converting slide " + (si + 1) + " of " + slideInfoList.Count);

                        UpdateSlideStatus("Retrieving slide information...", m_iCurrentShapeIndex);

                        // File names follow loop position, not slide number: slide 5 included
                        // third gives Slide3.xml and Slide3.swf, while notes and transitions use
                        // the number 5.
                        sSlideXMLFilePath = Path.Combine(tempFolderPath, "Temp", "Slides", "Slide" + (si + 1) +".xml");
                        sFlashFilePath = Path.Combine(tempFolderPath, "Output", "Slides", "Slide" + (si + 1) + ".swf");

                        theSlideMgmt.CurrentSlide = (short)slideIndex;
                        int slideAdvanceTime = 0;
                        // The advance time is read only for the last included slide.
                        if (si == slideInfoList.Count - 1)
                        {
                            slideAdvanceTime = (int)theSlideMgmt.AutomaticAdvanceTime;
                        }

                        int iSlideShapesCount = theSlideMgmt.TotalShapesCount;
                        UpdateSlideShapeCount(iSlideShapesCount);

                        // Player thumbnails are 175 by 132 in Temp\Thumbnails. Output thumbnails
                        // use the configured size and are copied to the user's Thumbnails folder,
                        // and the first slide also gets a 122 by 92 SSThumb.jpg.
                        if(m_settings.Player.IncludeThumbnail)
                        {
                            theSlideMgmt.ImgFileNameWithPath = Path.Combine(tempFolderPath, "Temp", "Thumbnails", "Slide" + (si + 1) + ".jpg");
                            UpdateSlideStatus("Creating slide thumbnail...", m_iCurrentShapeIndex);
                            theSlideMgmt.SaveAsEMFtoJPG(175, 132, 100);
                        }

                        if (m_settings.Output.CreateThumbnail)
                        {
                            string offThumb = offThumbs + "Slide" + (si + 1) + ".jpg";
                            theSlideMgmt.ImgFileNameWithPath = offThumb;
                            theSlideMgmt.SaveAsEMFtoJPG(m_settings.Output.ThumbnailWidth, m_settings.Output.ThumbnailHeight, 100);
                            string offThumb2 = thumbsFolder + "Slide" + (si + 1) + ".jpg";
                            File.Copy(theSlideMgmt.ImgFileNameWithPath, offThumb2, true);
                        }

                        if (si == 0)
                        {
                            theSlideMgmt.ImgFileNameWithPath = Path.Combine(tempFolderPath, "Temp", "SSThumb.jpg");
                            theSlideMgmt.SaveAsEMFtoJPG(122, 92, 100);
                        }

                        UpdateSlideStatus("Retrieving slide information...", m_iCurrentShapeIndex);
						Regex regEx = null;
						string sFilteredExtractedText = "";
						// Collapses any run of whitespace into one space, so "Intro\r\n  Text"
						// becomes "Intro Text". If reading the outline throws, the entry gets
						// empty text.
						regEx = new Regex("\\s+");
						try
						{
							string sSlideText = theSlideMgmt.SlideOutlineText;
							sFilteredExtractedText = regEx.Replace(theSlideMgmt.SlideOutlineText, " ");
						}
						catch{}

						// Slide list entries are keyed by one-based position as text, so they
						// match the SlideN file names.
						slideListCreator.AddSlideListInfo(sFilteredExtractedText, (si + 1).ToString());

                        if (bomitBgGraphicsFromMaster)
                        {
                            XmlCreatorLibrary.TransInfo transInfo = new XmlCreatorLibrary.TransInfo();
                            transInfo.SlideIndex = slideIndex.ToString();
                            transInfo.EffectName = theSlideMgmt.SlideTransitionName;
                            
                            try
                            {
                                // If the speed cannot be read, "3" is stored.
                                transInfo.Speed = theSlideMgmt.SlideTransEffefctSpeed.ToString();
                            }
                            catch
                            {
                                transInfo.Speed = "3";
                            }

                            theSlideMgmt.PublishedPresentationFolderPath = Path.Combine(tempFolderPath, "Temp", "Publish", "Original_files");
                            // The transition sound name comes from the published HTML, unless the
                            // version is exactly 12, when it is looked up in the intermediate XML
                            // and prefixed with the media path.
                            if (m_iPowerPointVersion != 12)
                                transInfo.SoundFileName = theSlideMgmt.SlideTransEffectSoundNameFromPublishedHTML;
                            else
                                transInfo.SoundFileName = m_sPFPMediaPath + theSlideMgmt.get_SlideTransEffectSoundNameFromIntermediateXML(m_sPFPIntermediateXmlPath, slideIndex.ToString());

                            transInfoCreator.AddTransInfo(transInfo);
                        }
                        string sNoteText = "";
                        try
                        {
                            // A slide whose notes cannot be read gets an empty note, keyed by
                            // slide number.
                            sNoteText = theSlideMgmt.SlideNotes;
                        }
                        catch
                        {}

                        slideNotesCreator.AddNote(slideIndex, sNoteText);                            

                        bool bCanEmbedFont = true;
                        if ((m_settings.Output.CreateSingleSWFPerSlide))
                            bCanEmbedFont = false;


                        UpdateSlideStatus("Processing slide items...", m_iCurrentShapeIndex);

                        // Writes this slide's flash XML, passing the slide number, the target
                        // file, the loop position and the intermediate XML path.
                        pptToXMLConverter.ConvertSlideIntoFlashXML(slideIndex, sSlideXMLFilePath, si, m_sPFPIntermediateXmlPath);

                        if (m_EventContinueConversion.WaitOne(0, false) == false)
                            break;

                        // Runs after the slide XML and synchronously on the main thread with the
                        // main converter; it may rewrite the slideInfoList entry at position si.
                        CheckAndCreateMasterSlideSWF(ref swfCreatedMasterSldFilenameList, ref slideInfoList, si);
                        
                        UpdateSlideStatus("Processing images", m_iCurrentShapeIndex);
                        // Recompresses every background JPEG in Temp\Slides before the slide is
                        // queued, because the worker reads those files later.
                        ChangeJpegQualityofSlideBgImage();

                        PFPScoutLibSupport.SWFScoutLibSupporter swfScoutLibSupport = new PFPScoutLibSupport.SWFScoutLibSupporter();

                        // Queues the slide's XML/SWF pair; the worker turns it into SWF on its own
                        // converter while this loop continues.
                        UpdateSlideStatus("Creating slide movie clip", m_iCurrentShapeIndex);

                        // Setup converter
                        m_Queue.AddToQueue(new XMLToFlashObject(sSlideXMLFilePath, sFlashFilePath));

                        try
                        {
                            // Removes the converter's PPTtoXML scratch folder after every slide
                            // and ignores a failure to delete it.
                            if (Directory.Exists(Path.Combine(tempFolderPath, "Temp", "PPTtoXML")))
                            {
                                Directory.Delete(Path.Combine(tempFolderPath, "Temp", "PPTtoXML"), true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        CallSlideConversionEnd();
                    }

                    // Waits until the worker finds the queue empty. It resets EvntContinue only
                    // after finishing its last job, so every queued slide is done when this loop
                    // ends.
                    while(m_Queue.EvntContinue.WaitOne(10, false)==true){
                        
                    }
                    // Asks the worker to leave, then waits until it resets EvntStop on its way
                    // out, which confirms it has exited.
                    m_Queue.EvntStop.Set();
                    while(m_Queue.EvntStop.WaitOne(10, false)==true){
                        
                    }

                    try
                    {
                        // The worker has already left DoWork at this point; any exception from
                        // Abort is ignored.
                        chngThread.Abort();
                    }
                    catch{
                        
                    }


                    pptToXMLConverter.DetachTempPPTFromShapeObject();

                    // A cancelled run stops here after the queued SWFs are done, fires
                    // OnConversionEnd and returns -1 without building the presentation.
                    if (m_EventContinueConversion.WaitOne(0, false) == false)	//continue-status
                    {
                        m_sPFPErrorMessage = "Conversion cancelled.";
                        CallConversionEnd(); //Even if cancelled, release objects.
                        return -1;
                    }

                    // Saved even when transitions were not collected, because Pres.xml generation
                    // reads it.
                    transInfoCreator.SaveFile(Path.Combine(tempFolderPath, "Temp", "TransInfo.xml"));
                    if (false != demoVersion)
                    {
                        // The demo entry takes the position after the last slide: with 12 slides
                        // it is 13, and the demo thumbnail is copied to
                        // Temp\Thumbnails\Slide13.jpg.
                        int Index = slideInfoList.Count + 1;
                        string text = "";
                        if (false != demoVersion)
                            text = "Demo Version";
                        else
                            text = "Powered link";

                        slideListCreator.AddSlideListInfo(text, Index.ToString());
                        CopyDemoSlideThumnailIntoThumbnailFolder(Index);
                    }
                    // Must be saved before CreateButtonStripSWFs, which reads
                    // Temp\SlideListInfo.xml.
                    slideListCreator.SaveFile(Path.Combine(tempFolderPath, "Temp", "SlideListInfo.xml"));
                    slideNotesCreator.SaveFile(Path.Combine(tempFolderPath, "Temp", "SlideNotes.xml"));
                    
                    // Thumbnail JPEGs are recompressed first, and then the thumbnail and
                    // slide-list strips are built.
                    ChangeJpegQualityofSlideThumbnails();
                    CreateButtonStripSWFs();

                    UpdatePresentationStatus("Preparing to create presentation movie clip");

                    UpdatePresentationStatus("Preparing to create presentation movie clip");

                    PFPXmlGenerator.PresentationXmlCreator pres = new PFPXmlGenerator.PresentationXmlCreator();
                    pres.bConvertWithQuizSupport = bConvertWithQuizSupport;

                    pres.SetLMSInfo(m_settings.m_LMSCourseType, installFolder, "00");
                    
                    pres.jpegQuality = m_settings.JpegQuality;
                    // Swf version and frame rate are parsed from their text form, so a version
                    // outside 0–255 throws and fails the conversion through the outer catch.
                    pres.SetInfo(slideWidth, slideHeight, slideInfoList.Count, byte.Parse(m_settings.SwfVersion.ToString()), float.Parse(m_settings.FrameRate.ToString()));

                    string bgR = "", bgG = "", bgB = "", bgA = "";
                    // The background colour comes back as strings and is parsed; text that is not
                    // a number throws and fails the conversion.
                    m_settings.GetBackColor(ref bgR, ref bgG, ref bgB, ref bgA);
                    pres.SetBackgroundColor(int.Parse(bgR), int.Parse(bgG), int.Parse(bgB));

                    //Preloader
                    XmlCreatorLibrary.PreloaderInfo preloaderInfo = new XmlCreatorLibrary.PreloaderInfo();
                    // Centers the preloader on the slide and sets its caption format.
                    SetPreloaderInfo(ref preloaderInfo, slideWidth, slideHeight, " %d loaded");
                    pres.demoVersion = demoVersion;

                    // With one SWF per slide, a loader Pres.xml in SSWFPS becomes
                    // Output\SSWFPS\Pres.swf, in addition to the full Pres.swf built below.
                    if (m_settings.Output.CreateSingleSWFPerSlide)
                    {
                        if (m_iPowerPointVersion < 12)
                        {
                            pres.CreateLoadslideOneByOnePresXml(Path.Combine(tempFolderPath, "Temp", "SSWFPS", "Pres.xml"), Path.Combine(tempFolderPath, "Temp", "SlideNotes.xml"), preloaderInfo, ref soundInfoManip);
                        }
                        else
                        {
                            pres.CreateLoadslideOneByOnePresXmlForPPT2007(Path.Combine(tempFolderPath, "Temp", "SSWFPS", "Pres.xml"), Path.Combine(tempFolderPath, "Temp", "SlideNotes.xml"), preloaderInfo, ref soundInfoManip2007);
                        }

                        xmlToFlashConverter.SetFileNames(Path.Combine(tempFolderPath, "Temp", "SSWFPS", "Pres.xml"), Path.Combine(tempFolderPath, "Output", "SSWFPS", "Pres.swf"));
                        xmlToFlashConverter.StartConversion();
                    }

                    try
                    {
                        // Built after the worker has stopped, from the transition file, the
                        // transition templates, Output\Slides, the notes and the sound reader,
                        // then turned into Output\Pres.swf and copied out by SaveOutPutFile.
                        if (m_iPowerPointVersion < 12)
                        {
                            pres.CreatePresXml(Path.Combine(tempFolderPath, "Temp", "TransInfo.xml"), Path.Combine(installFolder, "Templates", "Transitions"), Path.Combine(tempFolderPath, "Output", "Slides"),
                                Path.Combine(tempFolderPath, "Temp", "SlideNotes.xml"), ref soundInfoManip, ref preloaderInfo,
                                Path.Combine(tempFolderPath, "Temp", "Pres.xml"), "", ref slideInfoList, Path.Combine(tempFolderPath, "Output", "FirstSlideThumb.swf"));
                        }
                        else
                        {
                            pres.CreatePresXmlForPPT2007(Path.Combine(tempFolderPath, "Temp", "TransInfo.xml"), Path.Combine(installFolder, "Templates", "Transitions"), Path.Combine(tempFolderPath, "Output", "Slides"),
                                Path.Combine(tempFolderPath, "Temp", "SlideNotes.xml"), ref soundInfoManip2007, ref preloaderInfo,
                                Path.Combine(tempFolderPath, "Temp", "Pres.xml"), "", ref slideInfoList, Path.Combine(tempFolderPath, "Output", "FirstSlideThumb.swf"));
                        }
                        xmlToFlashConverter.SetFileNames(Path.Combine(tempFolderPath, "Temp", "Pres.xml"), Path.Combine(tempFolderPath, "Output", "Pres.swf"));
                        xmlToFlashConverter.StartConversion();

                        SaveOutPutFile();
                    }
                    catch (Exception e)
                    {
                        // When false, the error is recorded and 0 returned; when true, a new
                        // exception with the same message goes to the outer catch, which logs it
                        // and also returns 0.
                        if (m_bStandAloneMode == false)
                        {
                            m_sPFPErrorMessage = e.Message;
                            return 0;
                        }
                        else
                        {
                            System.Exception ex = new Exception(e.Message);
                            throw ex;
                        }
                    }
                }
                else
                {
                    // No included slides, including the case where CreateSlidesList failed.
                    m_sPFPErrorMessage = PFPExceptionMessages.NoSlide;
                    return 0;
                }

                try
                {
                    // Before version 12 the master slide text edit is undone; any error there is
                    // ignored and the conversion still counts as successful.
                    if (m_iPowerPointVersion < 12)
                    {
                        //Undo Master Slide Text Edit
                        UndoCopyMasterSlideShapesHavingTextIntoSlide();
                    }
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                // Any other failure is logged, windowless presentations are closed, and 0 is
                // returned without OnConversionEnd.
                LogException(e);
                CloseModifiedDotPptxUsingAutomation();	//Close premature opened PowerPoint Add-in changed presentation.

                m_sPFPErrorMessage = e.Message;
                return 0;
            }

            // Success is the only path that returns 1.
            CallConversionEnd();
            return 1;
        }

        /// <summary>
        /// Last error text; GetLastErrorMessage returns it and COM exceptions carry it.
        /// </summary>
        private string m_sPFPErrorMessage = "";

          private void GetFontInfoFromShape(ref ATL_PPTAutomation.ShapeMgmt theShapeMgmt, ref PFPFlashConverter.FontInfo theFontInfo,
            ref Color fontColor)
        {
            // Starts from black 20-point Tahoma and replaces it with the first character of the
            // first shape; if reading throws, the defaults stay.
            fontColor = Color.FromArgb(255, 0, 0, 0);
            theFontInfo.SetFontInfo("Tahoma", 20, true, false, true, true, 1);
            theFontInfo.CharsetValue = "sctNumberChars";

            theShapeMgmt.CurrentIndex = 1;
            theShapeMgmt.RetrieveFontInfoForTheCharacter(0);
            try
            {
                string fontName = theShapeMgmt.CharacterFontName;
                bool bBold = false, bItalic = false;
                if (theShapeMgmt.CharacterFontBoldStatus != 0)
                    bBold = true;
                if (theShapeMgmt.CharacterFontItalicStatus != 0)
                    bItalic = true;
                theFontInfo.SetFontInfo(fontName, (int)theShapeMgmt.CharacterFontSize, bBold, bItalic, true, false, 1);
                theFontInfo.CharsetValue = "sctNumberChars";

                Color col = Color.FromArgb(theShapeMgmt.CharacterFontColor);
                // Swaps the red and blue bytes of the automation colour, so an integer 0x0000FF
                // becomes pure red.
                fontColor = Color.FromArgb(255, col.B, col.G, col.R);
            }
            catch { }
        }

        private void SaveOutPutFile()
        {
            string xmlFile = "";
            string sourceSWF = "";
            string destPath = "";
            string destSWF = "";

            string theFileNameWithExtension = "";
            string theFileNameOnly = "";
            string templateName = "";
            
            sourceSWF = Path.Combine(tempFolderPath, "Output", "Pres.swf");
            // For an output of D:\Out\Talk.swf this gives "Talk.swf", the bare name "Talk", and
            // D:\Out\ as destPath.
            theFileNameWithExtension = theFileNameOnly = System.IO.Path.GetFileName(m_sPFPSwfFilePath);
            theFileNameOnly = System.IO.Path.GetFileNameWithoutExtension(m_sPFPSwfFilePath);

            destPath = System.IO.Path.GetDirectoryName(m_sPFPSwfFilePath);
            GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref destPath);

            templateName = m_settings.Player.Skin;
            templateName = templateName.ToLower();
            // The player (or frameless wrapper) is built first and written under the user's file
            // name.
            xmlFile = CreateFinalPlayerXML(false, templateName);

            xmlToFlashConverter.SetFileNames(xmlFile, destPath + theFileNameWithExtension);
            xmlToFlashConverter.StartConversion();


            // One SWF per slide: the loader is copied as Pres.swf and the slide SWFs into a Slides
            // folder; with the "null" skin only the Slides folder is copied.
            if (m_settings.Output.CreateSingleSWFPerSlide)
            {
                sourceSWF = Path.Combine(tempFolderPath, "Output", "SSWFPS", "Pres.swf");
                destSWF = destPath + "Pres.swf";
                if (templateName != "null")
                    File.Copy(sourceSWF, destSWF, true);
                CopySlideFolderintoThis(destPath);
            }
            else
            {
                // Single file: the presentation goes beside the player as Pres.swf, except for
                // "button" and "null". With "null" it also overwrites the user-named file just
                // produced, so that file is the bare presentation.
                sourceSWF = Path.Combine(tempFolderPath, "Output", "Pres.swf");
                destSWF = destPath + "Pres.swf";
                if (templateName != "button" & templateName != "null")
                    File.Copy(sourceSWF, destSWF, true);
                if (templateName == "null")
                {
                    destSWF = destPath + theFileNameWithExtension;
                    File.Copy(sourceSWF, destSWF, true);
                }
            }

            // The EXE uses a second player XML made with forEXE true, which embeds the
            // presentation. It is written to Temp\PresforExe.swf and wrapped with the standalone
            // player from SupportFiles; a failure is recorded, not thrown.
            if (m_settings.Output.GenerateEXE)
            {
                string playerSWFeXE = ""; 
                string myFileName = destPath +  theFileNameOnly + ".exe";
                playerSWFeXE = Path.Combine(tempFolderPath, "Temp", "PresforExe.swf");
                playerSWFeXE = Path.Combine(tempFolderPath, "Temp", "PresforExe.swf");
                xmlFile = CreateFinalPlayerXML(true, templateName);
                xmlToFlashConverter.SetFileNames(xmlFile, playerSWFeXE);
                xmlToFlashConverter.StartConversion();

                string swfSourceForExe = destPath + theFileNameOnly + ".exe";
                try
                {
                    PFPScoutLibSupport.SWFScoutLibSupporter.SavAsExe(playerSWFeXE, swfSourceForExe, Path.Combine(installFolder, "SupportFiles", "SAFlashPlayer.exe"));
                }
                catch (Exception e)
                {
                    m_sPFPErrorMessage = e.Message;
                }

                // The autorun file is written only when an EXE is generated.
                if (m_settings.Output.CreatePackageForCD)
                {
                    CreateAutoRunFile(destPath, theFileNameOnly);
                }
            }
        }

        private void CreateAndWriteToLogFile(string sData)
        {
            // Appends one line to a fixed file on drive C, creating the file first when it is
            // missing.
            string sLogFile = "c:\\MyTest.txt";

            StreamWriter sw;
            if (false == File.Exists(sLogFile))
            {
                sw = File.CreateText(sLogFile);
                sw.Close();
            }
            sw = File.AppendText(sLogFile);
            sw.WriteLine(sData);
            sw.Flush();
            sw.Close();

        }
        private string CreateFinalPlayerXML(bool forEXE, string presType)
        {
            string playerTemplateFileName = "";
            XmlCreatorLibrary.PlayerFlashXMLCreator playerXml = new XmlCreatorLibrary.PlayerFlashXMLCreator();
            XmlCreatorLibrary.PlayerInfo playerInfo = new XmlCreatorLibrary.PlayerInfo();

            // Both kinds of player are written to Temp\PlayerXML.xml, and the returned path points
            // at it.
            playerTemplateFileName = Path.Combine(tempFolderPath, "Temp", "PlayerXML.xml");

            //Set Jpeg Quality
            playerXml.jpegQuality = m_settings.JpegQuality;

            // Any skin other than "button" or "null" gets the full player; those two get the
            // frameless wrapper, with navigation buttons only for "button".
            if (presType != "button" & presType != "null")
            {
                playerInfo = GetPlayerInfo(forEXE, m_settings.Player.IncludeThumbnail);
                playerXml.CreateXML(playerTemplateFileName, ref playerInfo);
            }
            else
            {
                playerInfo = GetWithoutPlayerInfo(forEXE, (presType == "button"));
                playerXml.CreateWithoutPlayerXml(playerTemplateFileName, ref playerInfo);
            }

            return playerTemplateFileName;
        }

        private XmlCreatorLibrary.PlayerInfo GetPlayerInfo(bool forEXE, bool includeThumbs)
        {
            XmlCreatorLibrary.PlayerInfo playerInfo = new XmlCreatorLibrary.PlayerInfo();
            // The skinned player always uses this fixed background colour, not the one in the
            // settings.
            playerInfo.bgColor = Color.FromArgb(55, 92, 149);
            playerInfo.inculdeThumbStrip = includeThumbs;

            float frameRate = m_settings.FrameRate;
            byte swfVersion = byte.Parse(m_settings.SwfVersion.ToString());
            bool compressedSWF = m_settings.Compressed;

            // The player stage is fixed at 785 by 540 whatever the slide size; the slide size is
            // given separately below.
            playerInfo.movieAttributes.SetAttributes(0, 0, 785, 540, frameRate, swfVersion, compressedSWF, m_settings.JpegQuality);

            playerInfo.presentationSize.Width = this.slideWidth;
            playerInfo.presentationSize.Height = this.slideHeight;

            playerInfo.playerForEXE = forEXE;

            // Only the EXE player embeds the presentation SWF; otherwise it is found next to the
            // player as Pres.swf.
            if(forEXE)
                playerInfo.presentationSWFFileName = Path.Combine(tempFolderPath, "Output", "Pres.swf");

            if (includeThumbs)
                playerInfo.thumbStripSWFFileName = Path.Combine(tempFolderPath, "Output", "ThumbnailButtonStrip.swf");

            playerInfo.slideListStripSWFFileName = Path.Combine(tempFolderPath, "Output", "SlideListButtonStrip.swf");

            playerInfo.templateSWFFileName = m_playerFullPath;

            if (demoVersion == true)
                playerInfo.showPoweredLog = true;
            else
                playerInfo.showPoweredLog = false;

            try
            {
                // The caption is the output's bare name in double quotes, e.g. "Talk".
                playerInfo.presentationCaption = "\"" + System.IO.Path.GetFileNameWithoutExtension(m_sPFPSwfFilePath) + "\"";
            }
            catch (Exception e)
            {
                m_sPFPErrorMessage = e.Message;
            }

            SetPreloaderInfo(ref playerInfo.preloaderInfo, slideWidth, slideHeight, "Player %d loaded");
        
            return playerInfo;
        }

        private XmlCreatorLibrary.PlayerInfo GetWithoutPlayerInfo(bool forEXE, bool bShowNavigationButton)
        {
            XmlCreatorLibrary.PlayerInfo playerInfo = new XmlCreatorLibrary.PlayerInfo();

            // Each part starts as "0" before the settings overwrite it with the background colour.
            string r = "0", g, b, a = "0";
            g = b = a = r;
            m_settings.GetBackColor(ref r, ref g, ref b, ref a);

            playerInfo.bgColor = Color.FromArgb(int.Parse(r), int.Parse(g), int.Parse(b));

            float frameRate = m_settings.FrameRate;
            byte swfVersion = byte.Parse(m_settings.SwfVersion.ToString());
            bool compressedSWF = m_settings.Compressed;

            // The stage matches the slide size, and compression is always on here, whatever the
            // setting.
            playerInfo.movieAttributes.SetAttributes(0, 0, slideWidth, slideHeight, frameRate, swfVersion, true, m_settings.JpegQuality);

            playerInfo.templateSWFFileName = Path.Combine(installFolder, "Templates", "WithoutPlayerTemplate.swf");
            
            playerInfo.presentationSize.Width = this.slideWidth;
            playerInfo.presentationSize.Height = this.slideHeight;

            // The loader SWF is embedded only for one-SWF-per-slide output that is not an EXE; the
            // EXE always embeds the full Pres.swf.
            if (m_settings.Output.CreateSingleSWFPerSlide && forEXE == false)
                playerInfo.presentationSWFFileName = Path.Combine(tempFolderPath, "Output", "SSWFPS", "Pres.swf");
            else
                playerInfo.presentationSWFFileName = Path.Combine(tempFolderPath, "Output", "Pres.swf");

            playerInfo.showNavigationButtons = bShowNavigationButton;

            SetPreloaderInfo(ref playerInfo.preloaderInfo, slideWidth, slideHeight, " %d loaded");

            return playerInfo;
        }

        /// <summary>
        /// Copies every *.swf from Output\Slides into a Slides folder under the destination,
        /// overwriting files with the same name.
        /// </summary>
        private void CopySlideFolderintoThis(string destinationPath)
        {
            GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref destinationPath);
            string sourceSlideFolder = Path.Combine(tempFolderPath, "Output", "Slides");
            string destSlideFolder = destinationPath + "Slides";

            System.IO.Directory.CreateDirectory(destSlideFolder);
            string destFile;
            string[] sourceFile = System.IO.Directory.GetFiles(sourceSlideFolder, "*.swf");
            foreach (string sourcefilename in sourceFile)
            {
                destFile = Path.Combine(destSlideFolder, GeneralFunctions.GeneralFunctions.GetFileNameOnly(sourcefilename));
                System.IO.File.Copy(sourcefilename, destFile, true);
            }
        }

        private string GetCurrentPresentationNameWithPath()
        {
            // Asks a fresh automation object for the full path of the presentation it is working
            // on.
            ATL_PPTAutomation.Common theCommonObj = new ATL_PPTAutomation.CommonClass();
            theCommonObj.StartAutomation();
            return theCommonObj.PresentationNameWithFullPath;
        }

        private void CreateAutoRunFile(string destFolderPath, string exeFileName)
        {
            // Writes a two-line AutoRun.inf in the output folder, replacing any existing one;
            // open= gets the name exactly as passed.
            string stringFile = destFolderPath + "AutoRun.inf";
            string autoRunFile = "[autorun] open=" + exeFileName;
            System.IO.StreamWriter sw = System.IO.File.CreateText(stringFile);
            sw.WriteLine("[autorun]");
            sw.WriteLine("open=" + exeFileName);
            sw.Close();
        }

        #region publish

        private void PublishCurrentPresentation()
        {
            // The folder is made for every version, but publishing to Original.htm happens only
            // before version 12.
            System.IO.Directory.CreateDirectory(Path.Combine(tempFolderPath, "Temp", "Publish"));
            if (m_iPowerPointVersion < 12)
            {
                ATL_PPTAutomation.Common theCommonObj = new ATL_PPTAutomation.CommonClass();
                theCommonObj.StartAutomation();
                theCommonObj.PublishPresentationToThePath(Path.Combine(tempFolderPath, "Temp", "Publish", "Original.htm"));
            }
        }

        #endregion
        #endregion
        #endregion private functions

        #region fuctions to copy publish file into Temp location

        private void ClearTempFolders()
        {
            // Deletes the whole temp tree, including log.txt; if something is locked the error is
            // ignored and old files can remain.
            try
            {
                //delete all files and folders in temp folder.
                if (Directory.Exists(tempFolderPath))
                    Directory.Delete(tempFolderPath, true);
            }
            catch (Exception e)
            {
            }
        }
        #endregion



        private void SetSlideXmlHeaderAndBackgroundInfo()
        {
            // Values are converted to text for the converter's movie header; the background colour
            // uses the settings' string form.
            pptToXMLConverter.MovieWidth            = slideWidth.ToString();
            pptToXMLConverter.MovieHeight           = slideHeight.ToString();
            pptToXMLConverter.MovieBackgroundColor  = m_settings.GetBackColor();
            pptToXMLConverter.MovieCompressed       = m_settings.Compressed.ToString();
            pptToXMLConverter.MovieFrameRate        = m_settings.FrameRate.ToString();
            pptToXMLConverter.MovieVersion          = m_settings.SwfVersion.ToString();
            pptToXMLConverter.JpegCompression       = m_settings.JpegQuality.ToString();
        }

        private void CreateSlidesList(ref SortedList slideInfoList)
        {
            try
            {
                ATL_PPTAutomation.SlideMgmtClass theSlideMgmt = new ATL_PPTAutomation.SlideMgmtClass();


                //for setting transition effect name
                int totalSides = 0;
                // Hidden slides are skipped unless the settings include them.
                bool bIncludeHiddenSlides = m_settings.IncludeHiddenSlides;

                theSlideMgmt.StartAutomation();
                theSlideMgmt.SlideTransEffectNameFilePath = Path.Combine(installFolder, "SupportFiles", "transitionidtoeffectnames.txt");
                totalSides = theSlideMgmt.TotalSlidesCount;
                bool slideInfoAdded = false;
                // Slides are numbered from 1; with five slides and slide 3 hidden, the keys are 1,
                // 2, 4 and 5 at positions 0 to 3.
                for (int i = 1; i <= totalSides; i++)
                {
                    theSlideMgmt.CurrentSlide = (short)i;
                    if (bIncludeHiddenSlides || theSlideMgmt.IsHidden != 1)
                    {
                        // Only the first included slide sets transitionAppliedForFirstSlide.
                        if (false == slideInfoAdded)
                        {
                            if (theSlideMgmt.SlideTransitionName != null && theSlideMgmt.SlideTransitionName != "")
                            {
                                transitionAppliedForFirstSlide = true;
                            }
                            slideInfoAdded = true;
                        }
                        
                        XmlCreatorLibrary.SlideInfo orgInfo = new XmlCreatorLibrary.SlideInfo();
                        orgInfo.slideIndex = i;
                        orgInfo.designIndex = theSlideMgmt.DesignIndex;
                        orgInfo.designName = theSlideMgmt.DesignName;
                        orgInfo.masterName = theSlideMgmt.MasterName;
                        orgInfo.slideBgColor = theSlideMgmt.BackgroundColor;
                        orgInfo.followMasterbackground = theSlideMgmt.FollowMasterBackground;
                        orgInfo.omitBgGraphicsFromMaster = theSlideMgmt.OmitBgGraphicsFromMaster;

                        // From version 12 on, the custom layout index is read through the PPTX
                        // automation; if that fails, the field keeps its default.
                        if(m_iPowerPointVersion >= 12)
                        {
                            ATL_PPTXAutomation.SlideMgmtClass SlideMgmt = new ATL_PPTXAutomation.SlideMgmtClass();
                            SlideMgmt.StartAutomation();

                            try
                            {
                                SlideMgmt.CurrentSlide = (short)i;
                                orgInfo.customLayoutIndex = SlideMgmt.CustomLayoutIndex;
                            }
                            catch
                            {}
                        }

                        // Computes the key that CheckAndCreateMasterSlideSWF uses to share one
                        // master SWF between slides.
                        orgInfo.CreateFileNameForMasterSlide();
                        slideInfoList.Add(i, orgInfo);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        private void CreateCustomAnimationInformationXML()
        {
            ATL_PPTAutomation.CommonClass Common = new ATL_PPTAutomation.CommonClass();

            // Before version 12 the published HTML folder and an INI in SupportFiles drive the
            // custom animation XML; from 12 on, the intermediate XML does.
            string sPublishFolderPath = Path.Combine(tempFolderPath, "Temp", "Publish", "Original_files");
            string sMainSequenceINI = Path.Combine(installFolder, "SupportFiles", "PPT_CustomAnimations.ini");

            Common.StartAutomation();
            Common.PublishedPath = sPublishFolderPath;

            if(m_iPowerPointVersion < 12)
            {
                Common.CreateMainSequenceInfoXMLFile(sMainSequenceINI, sCustomAnimationXMLFilePath);
            }
            else
            {
                Common.CreateMainSequenceInfoXMLUsingIntermediateXML2007(sMainSequenceINI, sCustomAnimationXMLFilePath, m_sPFPIntermediateXmlPath);
            }
        }

        private void CheckAndCreateMasterSlideSWF(ref SortedList swfCreatedMasterSldFilenameList, ref SortedList slideInfoList, int index)
        {
            string sSlideXMLFilePath="", masterSwfFilePath="";
            string backgroundImageFile;
            XmlCreatorLibrary.MasterSlideXmlCreator masterXmlCreator = new XmlCreatorLibrary.MasterSlideXmlCreator();

            XmlCreatorLibrary.SlideInfo orgInfo = (XmlCreatorLibrary.SlideInfo)slideInfoList.GetByIndex(index);
            string tempMasterName;
            // Slides sharing a master key share one SWF. If slides 1, 2 and 4 share a key, slide 1
            // creates Master1.swf and slides 2 and 4 are given "Master1"; if slide 1 does not
            // follow the master background, slide 2 creates Master2 instead.
            if (swfCreatedMasterSldFilenameList.IndexOfKey(orgInfo.fileNameForMasterSlide) == -1)
            {
                if (orgInfo.followMasterbackground != 0)
                {
                    tempMasterName = "Master" + orgInfo.slideIndex;

                    orgInfo.languageIndependentFileNameForMaster = tempMasterName;

                    swfCreatedMasterSldFilenameList.Add(orgInfo.fileNameForMasterSlide, tempMasterName);

                    sSlideXMLFilePath = Path.Combine(tempFolderPath, "Temp", "Slides", orgInfo.languageIndependentFileNameForMaster + ".xml");
                    // The background image is looked up by slide number, e.g.
                    // Temp\Slides\1SlideBackgroundImag.jpg.
                    backgroundImageFile = Path.Combine(tempFolderPath, "Temp", "Slides", orgInfo.slideIndex.ToString() + "SlideBackgroundImag.jpg");

                    masterXmlCreator.SetInfo(slideWidth, slideHeight, byte.Parse(m_settings.SwfVersion.ToString()), m_settings.FrameRate, m_settings.JpegQuality);
                    
                    string r = "", g, b, a = "";
                    g = b = a = r;
                    m_settings.GetBackColor(ref r, ref g, ref b, ref a);
                    
                    masterXmlCreator.SetBackgroundColor(int.Parse(r), int.Parse(g), int.Parse(b));

                    masterXmlCreator.CreateFlashXML(sSlideXMLFilePath, backgroundImageFile);

                    masterSwfFilePath = Path.Combine(tempFolderPath, "Output", "Slides", orgInfo.languageIndependentFileNameForMaster + ".swf");

                    xmlToFlashConverter.SetFileNames(sSlideXMLFilePath, masterSwfFilePath);
                    xmlToFlashConverter.StartConversion();

                    // The updated entry is written back under the same slide-number key. Since
                    // keys are unique, it keeps its sorted position and the caller's index stays
                    // valid.
                    slideInfoList.RemoveAt(index);
                    slideInfoList.Add(orgInfo.slideIndex, orgInfo);
                }
            }
            else
            {
                int tempindex = swfCreatedMasterSldFilenameList.IndexOfKey(orgInfo.fileNameForMasterSlide);

                string tempMasterFileName = (string)swfCreatedMasterSldFilenameList.GetByIndex(tempindex);
                slideInfoList.RemoveAt(index);
                orgInfo.languageIndependentFileNameForMaster = tempMasterFileName;
                slideInfoList.Add(orgInfo.slideIndex, orgInfo);
            }
        }

        /// <summary>
        /// Leaves images alone at quality 100; otherwise it scales the setting to 60 percent with
        /// integer division: 80 gives 48, 50 gives 30, 1 gives 0.
        /// </summary>
        private void ChangeJpegQualityofSlideBgImage()
        {
            string fileFolder = Path.Combine(tempFolderPath, "Temp", "Slides");
            string jpegCompression = m_settings.JpegQuality.ToString();

            if (jpegCompression == "100")
                return;

            int jpegQuality = int.Parse(jpegCompression);
            jpegQuality = (60 * jpegQuality) / 100;

            // The image object is created by ProgID when it is registered, otherwise from the
            // interop type, and is called late-bound on the whole folder.
            Type imagetype = Type.GetTypeFromProgID("ImageLib.image") ?? typeof(IMAGELIBLib.image);
            object imageObj = Activator.CreateInstance(imagetype);

            object[] parameters = { fileFolder, jpegQuality };
            imagetype.InvokeMember("SetJepgQualityForAllFiles", BindingFlags.InvokeMethod, null, imageObj, parameters);
        }


        #region creating the movie clip as extenal for adding the movie in the main movie

        private void CreateFreeLogoSWFFromResource(string outputSWFFile)
        {
            // Reads the "freeLogo" byte array from the embedded demologo resources and writes it
            // to the given file, replacing any existing file.
            Assembly aspAssembly = Assembly.GetExecutingAssembly();
            const string baseName = "ZendaVik.PowerFlashPointSDK.PFPConverter.demologo";
            ResourceManager rm = new ResourceManager(baseName, aspAssembly);

            byte[] sourceBinary = (byte[])rm.GetObject("freeLogo");

            Stream theBinaryWriterStream = File.Create(outputSWFFile);
            System.IO.BinaryWriter binWriter = new BinaryWriter(theBinaryWriterStream);
            binWriter.Write(sourceBinary);
            binWriter.Close();
        }
        #endregion

        #region Conversion event handler functions

        private void OnConvertXMLToFlash(string s)
        {
            // In stand-alone mode the message is forwarded; in every mode, Windows Forms messages
            // are pumped during long SWF conversions.
            if (this.m_bStandAloneMode)
                CallOnPPTToFlashConversion(m_iCurrentSlideIndex, s);

            System.Windows.Forms.Application.DoEvents();
        }

        private void CallOnPPTToFlashConversion(int iSlideIndex, string sMessage)
        {
        }

        #endregion

        private void CopyDemoSlideThumnailIntoThumbnailFolder(int index)
        {
            // Copies the demo thumbnail into the numbered slot after the last slide so the
            // thumbnail strip shows it.
            string demoThumb = Path.Combine(installFolder, "SupportFiles", "demoThumbs.JPG");
            string destSlide = Path.Combine(tempFolderPath, "Temp", "Thumbnails", "Slide" + index + ".jpg");
            File.Copy(demoThumb, destSlide, true);
        }

        private void ChangeJpegQualityofSlideThumbnails()
        {
            // Same 60 percent scaling as for slide backgrounds, applied to Temp\Thumbnails.
            string fileFolder = Path.Combine(tempFolderPath, "Temp", "Thumbnails");
            string jpegCompression = m_settings.JpegQuality.ToString();

            if (jpegCompression == "100")
                return;

            int jpegQuality = int.Parse(jpegCompression);
            jpegQuality = (60 * jpegQuality) / 100;

            Type imagetype = Type.GetTypeFromProgID("ImageLib.image") ?? typeof(IMAGELIBLib.image);
            object imageObj = Activator.CreateInstance(imagetype);

            object[] parameters = { fileFolder, jpegQuality };
            imagetype.InvokeMember("SetJepgQualityForAllFiles", System.Reflection.BindingFlags.InvokeMethod, null, imageObj, parameters);
        }

        private void CreateButtonStripSWFs()
        {
            string xmlTemplateFile, resultFile;
            string buttonStripInfoTemplateXML;
            try
            {
                // The thumbnail strip XML is built from a SupportFiles template and turned into
                // Output\ThumbnailButtonStrip.swf.
                xmlTemplateFile = Path.Combine(tempFolderPath, "Temp", "ThumbnailButtonStrip.xml");
                buttonStripInfoTemplateXML = Path.Combine(installFolder, "SupportFiles", "ThumbnailButtonStripInfo.xml");
                resultFile = Path.Combine(tempFolderPath, "Output", "ThumbnailButtonStrip.swf");
                XmlCreatorLibrary.ThumbnailButtonStripFlashXmlCreator buttonStripCreator = new XmlCreatorLibrary.ThumbnailButtonStripFlashXmlCreator();

                buttonStripCreator.jpegCompression = m_settings.JpegQuality;

                buttonStripCreator.SetInstallPathFolder(installFolder);
                buttonStripCreator.LoadButtonStripInfo(buttonStripInfoTemplateXML);
                buttonStripCreator.CreateButtonStripXml(xmlTemplateFile);

                xmlToFlashConverter.SetFileNames(xmlTemplateFile, resultFile);
                if (!this.m_bStandAloneMode)
                    xmlToFlashConverter.OnObjectConversion += new PFPFlashConverter.ObjectConversion(OnConvertXMLToFlash);

                xmlToFlashConverter.StartConversion();

                // Removing a new delegate works because delegates compare equal by target and
                // method.
                xmlToFlashConverter.OnObjectConversion -= new PFPFlashConverter.ObjectConversion(OnConvertXMLToFlash);
            }
            catch (Exception e)
            {
                if (this.m_bStandAloneMode == false)
                {
                    m_sPFPErrorMessage = e.Message;
                }
                else
                {
                    throw (e);
                }
            }
            try
            {
                // The slide-list strip reads SlideListInfo.xml and uses Caption.swf as its
                // bookmark template.
                xmlTemplateFile = Path.Combine(tempFolderPath, "Temp", "SlideListButtonStrip.xml");
                buttonStripInfoTemplateXML = Path.Combine(installFolder, "SupportFiles", "SlideListButtonStripInfo.xml");
                resultFile = Path.Combine(tempFolderPath, "Output", "SlideListButtonStrip.swf");
                string slideListXmlFilePath = Path.Combine(tempFolderPath, "Temp", "SlideListInfo.xml");
                string bookmarkSwfPath = Path.Combine(installFolder, "Templates", "Caption.swf");
                XmlCreatorLibrary.SlideListButtonStripFlashXmlCreator slideButtonStripCreator = new XmlCreatorLibrary.SlideListButtonStripFlashXmlCreator();
                slideButtonStripCreator.jpegCompression = m_settings.JpegQuality;

                slideButtonStripCreator.SetSlideListXmlPath(slideListXmlFilePath);
                slideButtonStripCreator.LoadButtonStripSlideListInfo(buttonStripInfoTemplateXML);
                slideButtonStripCreator.CreateButtonStripSlideListXml(xmlTemplateFile);

                xmlToFlashConverter.SetFileNames(xmlTemplateFile, resultFile);
                if (!this.m_bStandAloneMode)
                    xmlToFlashConverter.OnObjectConversion += new PFPFlashConverter.ObjectConversion(OnConvertXMLToFlash);

                xmlToFlashConverter.StartConversion();


                xmlToFlashConverter.OnObjectConversion -= new PFPFlashConverter.ObjectConversion(OnConvertXMLToFlash);
            }
            catch (Exception e)
            {
                if (this.m_bStandAloneMode == false)
                {
                    // Outside stand-alone mode a slide-list strip failure is shown in a message
                    // box rather than recorded.
                    System.Windows.Forms.MessageBox.Show(e.Message);
                }
                else
                {
                    throw (e);
                }
            }
        }

        private void SetPreloaderInfo(ref XmlCreatorLibrary.PreloaderInfo preloaderInfo, int movieWidth, int movieHeight, string formatString)
        {
            preloaderInfo.preloaderSWFFile = Path.Combine(installFolder, "Templates", "preloader.swf");
            preloaderInfo.formatString = formatString;
            // Centers the preloader: a 720 by 540 slide gives left 252 and top 250.
            preloaderInfo.left = (movieWidth / 2) - 108;
            preloaderInfo.top = (movieHeight / 2) - 20;
        }


        #region call back events
        private void OnConvertPPTToXML(string message)
        {
            // Relays converter messages as slide progress, tagged with the last shape index
            // received.
            UpdateSlideStatus(message, m_iCurrentShapeIndex);
        }

        private void OnConvertPPTToXML2(int index)
        {
            // Only stores the index; the next status message reports it.
            m_iCurrentShapeIndex = index;
        }
        #endregion

        private static int GetInstallFolder(ref string installFolder)
		{
			int status = 0;

            // Reads InstallFolder from the machine registry and adds a trailing separator. If the
            // key is missing the reference is left unchanged; the return value is always 0.
            RegistryKey softKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ZendaVik\\PFConverter");
            if (softKey != null)
            {
                installFolder = (string)softKey.GetValue("InstallFolder");
                GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref installFolder);
            }

            return status;
        }
        private string GetHash(string input) 
		{
			// MD5 of the input's bytes in the system default encoding, as 32 lowercase hex digits.
			MD5 md5Hasher = MD5.Create();
			byte[] data = md5Hasher.ComputeHash(System.Text.Encoding.Default.GetBytes(input));

			StringBuilder sBuilder = new StringBuilder();

			for (int i = 0; i < data.Length; i++) 
			{
				sBuilder.Append (data[i].ToString("x2"));
			}

			return sBuilder.ToString();
		}

        private void LogException(Exception e)
        {
            try
            {
                // Appends message, source and stack trace to log.txt in the temp folder; errors
                // while logging are ignored.
                TextWriter tw = new StreamWriter( Path.Combine(tempFolderPath, "log.txt"), true);
                tw.WriteLine();
                tw.WriteLine("----------------------------------------------------");
                tw.WriteLine("Message: " + e.Message);
                tw.WriteLine("Source: " + e.Source);
                tw.WriteLine("Stack trace: " + e.StackTrace);
                tw.Close();
            }
            catch { }
        }


        private void InitPowerPntApp(bool GetActive)
        {
			// Reuses a running PowerPoint and notes that it was already open, so ClosePresentation
			// will not quit it. Without one, it starts a new instance, or throws
			// NoActivePresentation when an active one was required.
			if (m_theApp == null)
			{
				try
                {
					m_theApp = (Microsoft.Office.Interop.PowerPoint.Application)Marshal.GetActiveObject("PowerPoint.Application");
					m_bPPTAppIsAlreadyOpened = true;
				} 
				catch
				{
					if (!GetActive)
					{
						m_theApp = new ApplicationClass();
						m_bPPTAppIsAlreadyOpened = false;
					}
					else
					{
                        m_sPFPErrorMessage = PFPExceptionMessages.NoActivePresentation;
                        throw new COMException(PFPExceptionMessages.NoActivePresentation);
					}
				}
			}
		}

        #region PowerPoint open/close operation
        private bool OpenPresentationUsingAutomation(string fileName) //Open / close PowerPoint file.
        {
			// An empty file name means the active presentation, which requires PowerPoint to be
			// running already.
			InitPowerPntApp(string.Empty == fileName);

            //Close already opend presentation before initiating new presentation.
            try
            {
                if (m_thePresentationOpened != null && !m_bActivePres)
                {
                    // Marked as saved so that Close does not ask about unsaved changes; the active
                    // presentation is never closed here.
                    m_thePresentationOpened.Saved = Microsoft.Office.Core.MsoTriState.msoTrue;
                    m_thePresentationOpened.Close();
                }
            }
            catch{}

            Presentations thePresentations = m_theApp.Presentations;

            if (string.Empty == fileName)
            {
                m_thePresentationOpened = m_theApp.ActivePresentation;
                m_bActivePres = true;
                // Scans from the end of the collection for the presentation whose full name
                // matches the active one, and keeps its one-based index.
                for (int i = thePresentations.Count; i > 0; i--)
                {
                    Microsoft.Office.Interop.PowerPoint.Presentation thePresentation = thePresentations[i];
                    if (thePresentation.FullName == m_thePresentationOpened.FullName)
                    {
                        m_iOpenedPresentationIndex = i;
                        break;
                    }
                }
            }
            else
            {
                // Opened read-write, titled and without a window; the new presentation is taken to
                // be the last in the collection.
                m_thePresentationOpened = thePresentations.Open(fileName, Microsoft.Office.Core.MsoTriState.msoFalse,
                    Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                m_iOpenedPresentationIndex = thePresentations.Count;
            }
            
            Slides theSlides = m_thePresentationOpened.Slides;
            m_iSlidesCount = theSlides.Count;

            PageSetup thePageSetup = m_thePresentationOpened.PageSetup;
            m_iPresentationWidth = (int)thePageSetup.SlideWidth;
			m_iPresentationHeight = (int)thePageSetup.SlideHeight;
            
            // Only the helper COM objects are released; the presentation and application
            // references stay for later calls.
            if (Marshal.IsComObject(thePageSetup)) Marshal.ReleaseComObject(thePageSetup);
            if (Marshal.IsComObject(theSlides)) Marshal.ReleaseComObject(theSlides);
            if (Marshal.IsComObject(thePresentations)) Marshal.ReleaseComObject(thePresentations);

            return true;
        }

		public void ClosePresentation()
		{
			// Only a presentation this object opened itself is closed; an attached active one is
			// left alone.
			if (m_thePresentationOpened != null && !m_bActivePres)
			{
                m_thePresentationOpened.Close();
				if (Marshal.IsComObject(m_thePresentationOpened)) Marshal.ReleaseComObject(m_thePresentationOpened);
				m_thePresentationOpened = null;
			}

			// PowerPoint is quit only when this object started it. It then kills every process
			// returned for the given process name.
			if (m_theApp != null && !m_bPPTAppIsAlreadyOpened && !m_bActivePres)
			{
				m_theApp.Quit();
				m_theApp = null;

				foreach (Process p in System.Diagnostics.Process.GetProcessesByName("powerpnt.exe"))
				{
					p.Kill();
				}

			}

			// Releases the application wrapper while m_theApp is still set, i.e. when PowerPoint
			// was not quit above.
			if (m_theApp != null)
				if (Marshal.IsComObject(m_theApp)) Marshal.ReleaseComObject(m_theApp);               
        }

        /// <summary>
        /// This would happen if previously there was file with '.pptx' extension which modified by PowerPoint Add-in,
        /// and if one closed via GUI not via this API.
        /// This is kind of execptional case. No trial license covers this situation.
        /// </summary>
        private void CloseModifiedDotPptxUsingAutomation()
        {
            try
            {
                // Closes presentations that have no window. The scan restarts after each close
                // because indexes shift, and it stops when a full pass closes nothing; errors,
                // including PowerPoint not running, are ignored.
                InitPowerPntApp(true);
                Presentations thePresentations = m_theApp.Presentations;

                bool bContinue = true;

                while (bContinue)   //Verify until remained windows count become 0.
                {
                    bContinue = false;
                    for (int i = 1; i <= thePresentations.Count; i++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Presentation thePresentation = thePresentations[i];
                        if (0 == thePresentation.Windows.Count)
                        {
                            thePresentation.Close();
                            bContinue = true;
                            break;
                        }
                    }
                }
            }
            catch{}
        }

        #endregion

		#region member variables related to presentation and apllication objects often passed in function args.
		/// <summary>
		/// True once the converter has attached to the active presentation; it keeps that
		/// presentation and PowerPoint from being closed by this object.
		/// </summary>
		private bool m_bActivePres;
            
        /// <summary>
        /// Native entry points with ANSI string marshaling; the libraries are loaded when an entry
        /// is first called.
        /// </summary>
        [DllImport("PPTFontEmbedsResourceCreator.dll", CharSet = CharSet.Ansi)]
        static extern bool CreateFontEmbedsSWFforAllSlides(string swfFileName);

        [DllImport("PPTFontEmbedsResourceCreator.dll", CharSet = CharSet.Ansi)]
        static extern bool CreateFontEmbedsSWFforThisSlide(string swfFileName, int slideIndex);
        
        [DllImport("SlideServeUploader.dll", CharSet = CharSet.Ansi)]
        static extern void ShowUploadDlg(string[] s, int icount);

        [DllImport("MasterSlideTextClarityFixDll.dll", CharSet = CharSet.Ansi)]
        static extern void CopyMasterSlideShapesHavingTextIntoSlide();

        [DllImport("MasterSlideTextClarityFixDll.dll", CharSet = CharSet.Ansi)]
        static extern void UndoCopyMasterSlideShapesHavingTextIntoSlide();

        /// <summary>
        /// Application and presentation used by the automation calls; the presentation stays set
        /// until ClosePresentation releases it.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application m_theApp;
        private Microsoft.Office.Interop.PowerPoint._Presentation m_thePresentationOpened;
        private bool m_bPPTAppIsAlreadyOpened;
        /// <summary>
        /// Slide count taken when the presentation was opened and passed to OnConversionStart by
        /// Convert.
        /// </summary>
        int m_iSlidesCount;
        int m_iOpenedPresentationIndex;
		#endregion

        /// <summary>
        /// One unit of background work: the slide XML to read and the SWF to write.
        /// </summary>
        internal class XMLToFlashObject
        {
            public XMLToFlashObject()
            {
            }

            public XMLToFlashObject(string srcFile, string dstFile)
            { sourceXML = srcFile; destSWF = dstFile; }

            public string sourceXML;
            public string destSWF;
        }

        /// <summary>
        /// Queue shared by the main thread and the worker. The lock guards both the queue and
        /// EvntContinue, so that signal always matches the queue contents.
        /// </summary>
        internal class XMLToFlashQueue
        {
            private Object thisLock = new Object();

            /// <summary>
            /// Signals the worker after every add.
            /// </summary>
            public void AddToQueue(XMLToFlashObject obj)
            {
                lock (thisLock)
                {
                    m_Queue.Enqueue(obj);
                    EvntContinue.Set();
                }
            }

            /// <summary>
            /// After a successful take the signal stays on so the worker comes back for more; an
            /// empty queue resets it, which the main thread reads as all work done.
            /// </summary>
            public bool GetFromQueue(ref XMLToFlashObject obj)
            {
                lock (thisLock)
                {
                    if (m_Queue.Count > 0)
                    {
                        obj = (XMLToFlashObject)m_Queue.Dequeue();
                        EvntContinue.Set();
                        return true;
                    }
                    else
                        EvntContinue.Reset();

                    return false;
                }
            }

            private System.Collections.Generic.Queue<XMLToFlashObject> m_Queue = new System.Collections.Generic.Queue<XMLToFlashObject>() ;

            /// <summary>
            /// EvntContinue means work may be waiting. EvntStop is set by the main thread to
            /// request exit and reset by the worker when it leaves.
            /// </summary>
            public System.Threading.ManualResetEvent EvntContinue = new System.Threading.ManualResetEvent(false);
            public System.Threading.ManualResetEvent EvntStop = new System.Threading.ManualResetEvent(false);
        }

        /// <summary>
        /// Runs the background XML-to-SWF loop on its own thread.
        /// </summary>
        internal class XMLtoFlashWorker
        {
            public XMLtoFlashWorker( XMLToFlashQueue wrkQueue)
            {
                m_wrkQueue = wrkQueue;
            }

            // This method will be called when the thread is started.
            public void DoWork()
            {
                PFPFlashConverter.XMLToFlashConverter xml2flash;
                // Has its own converter, so it never shares the main thread's converter while both
                // are working.
                xml2flash = new PFPFlashConverter.XMLToFlashConverter();
                while (true)
                {
                    // Waits up to 100 ms for work. An empty take loops again, and only a wait that
                    // finds no work checks for the stop request.
                    if (m_wrkQueue.EvntContinue.WaitOne(100, false) == true)	//continue-status
                    {
                        XMLToFlashObject obj = new XMLToFlashObject();
                        if (m_wrkQueue.GetFromQueue(ref obj) == false)
                            continue;

                        xml2flash.SetFileNames(obj.sourceXML, obj.destSWF);
                        try
                        {
                            // A failed slide is skipped without error and leaves no SWF.
                            xml2flash.StartConversion();
                        }
                        catch { }
                    }
                    else if (m_wrkQueue.EvntStop.WaitOne(0, false) == true)		//stop-status
                        break;
                }

                // Resetting EvntStop tells the main thread the worker has exited.
                m_wrkQueue.EvntStop.Reset();
            }

            XMLToFlashQueue m_wrkQueue;
        }
	}
}
