namespace ZendaVik.Html5Point.Interface
{
    public class GeneralConstants
    {
        #region Globals

        public static string MsgComfirmCancelling = "Are you sure you want to cancel conversion?";
        public static string MsgConversionCancelled = "Conversion has been cancelled.";
        public static string MsgConversionSuccess = "Conversion has been completed successfully.";
        public static string MsgUploadingCanceled = "Uploading has being aborted.";
        public static string MsgErrorInUploading = "An error occurred during uploading. ";
        public static string MsgUploadingFailedRetry = "Uploading failed. Do you want to retry?";
        public static string MsgConnectingFtp = "...Connecting FTP Server. Please wait";
        public static string MsgCheckingFilesOnServer = "...Checking files on server. Please wait";
        public static string MsgUploadAborted = "Do you want to abort uploading files to FTP server?";
        public static string MsgUploadingAbortingTitle = "Aborting uploading process. Please wait...";
        public static char PercentSymbol = '%';
        public static string MsgDeletionofPreviousConvertedFilesFailed =
            "The action cannot be completed because the folder or file in output is open or is used by another program. \n\nClose that program or folder and try again.";
        #endregion

        #region Constants
        public const string SettingsXml = "Settings.xml";
        public const string IconFolder = @"Icon\HTML5PointIcon.ico";
        public const string AutonRun = "AutoRun.inf";

        public const string PlayerSkinFolder = @"Templates\PlayerSkin";
        public const string PlayerSubFolder = @"Templates\PlayerSkin\_players";
        public const string PublishedTempOutput = "pres.swf";
        public const string SlideServeTempPath = "SlideServeFiles";
        public const string PlayerXml = "Players.xml";
       
        public const string ProductName = "HTML5Point";
        public const string DefaultOutputFolder = "HTML5Point Output";
        public const string PresentationName = "Presentation";

        public const string ExtPpt2003 = ".ppt";
        public const string ExtPpt2007UpperVer = ".pptx";
        public const string ExtSwfFile = ".swf";

        public const string WindowsExplorer = "explorer.exe";
        public const string LmsTempFolder = "PFP_LMS_Package";
        public const string ExtZipFile = ".zip";
        public const string ExtHtmFile = ".htm";

        public const string UploadFolderPath = "TempUploadFiles";
        public const string LmsCourseTypeAiccApi = "AICC [ API Binding]";
        public const string LmsCourseTypeScorm12 = "SCORM 1.2";
        public const string LmsCourseTypeScorm20042 = "SCORM 2004 [ 2nd Edition ]";
        public const string LmsCourseTypeScorm20043 = "SCORM 2004 [ 3rd Edition ]";
        public const string LmsCourseTypeScorm20044 = "SCORM 2004 [ 4th Edition ]";

        public const string MsgConversionCompleted = "Conversion has been completed successfully.";
        public const string MsgPresentationSave = "Do you want to save presentation before conversion?";
        public const string MsgSettingsXmlNotFound = "The file 'Settings.xml' not found.";
        public const string MsgCancelledConversion = "Conversion aborted by user.";
        public const string MsgCancelPrompt = "Do you want to cancel the conversion?";
        public const string DlgCancelTitle = "Cancelling... please wait. ";

        public const string LinkPfpCategoryList = "http://www.slideserve.com/PFPGetCategories.php";
        public const string LinkLoginPhpUrl = "http://www.slideserve.com/PFPlogin.php";
        public const string LinkCreateFolderPhpUrl = "http://www.slideserve.com/PFPCreateFolderUnderTmp.php";
        public const string LinkUpdateDbPhpUrl = "http://www.slideserve.com/PFPUpdateVideoTable.php";
        public const string LinkCategoryPhpUrl = "http://www.slideserve.com/PFPGetCategories.php";
        public const string LinkGuestPhpUrl = "http://www.slideserve.com/PFPguest.php";
        public const string LinkFtpInfoPhpUrl = "http://www.slideserve.com/PFPGetFTPInfo.php?uName=YOUR_FTP_INFO_USER&pass=YOUR_FTP_INFO_PASSWORD";
        public const string LinkSsPresentationPath = "http://www.slideserve.com/presentation";

        public const string TranscriptFileName = @"transcript.txt";
        public const string MsgErrorInCreatingFolder = "Failed to create folder on server";
        public const string TempOutPutFolder = "Output";
        public const string FirstSlideThumbnail = "FirstSlideThumb.swf";
        public const string UploadingFilesList = "pres.jpg,pres.swf,presBG.swf,transcript.txt";
        public const string TempFolder = "Temp";
        public const string ThumbnailJpeg = "pres.jpg";
        public const string ThumbnailJpegTemp = "SSThumb.jpg";

        public const string SsLoginError = "Login Failed.";
        public const string SsLoginStatus = "Login to SlideServe...";
        public const string SsConnectingToServerStatus = "Connecting to server. Please wait...";
        public const string SsUpdatingServerDataBase = "Updating SlideServe...";
        public const string SsCompletedUploadingStaus = "Uploading has been completed successfully.";
        public const string SsUpdatingCategoryList = "Loading SlideServe category list. Please wait...";
        public const string MsgConnectionIsuue = "Unable to connect to the server. Please check your Internet connection.";

        public const string LbPublishComputer = "Publish Presentation to My Computer";
        public const string LbPublishCd = "Publish Presentation to CD Package";
        public const string LbPublishLms = "Publish Presentation to LMS";
        public const string LbPublishSlideserve = "Publish Presentation to SlideServe Online";
        public const string LbPublishFtp = "Publish Presentation to FTP folder";

        public const string MsgEnterPresTitle = "Please enter presentation title.";
        public const string MsgEnterOutPutFileName = "Please enter the output file name.";
        public const string MsgEnterValidOutPut = "Please enter a valid output path.";
        public const string MsgCompleteLmsForm = "Please complete the LMS settings.";
        public const string MsgCompleteFtpForm = "Please complete the FTP details.";
        public const string MsgClosePres = "Please close PowerPoint and retry conversion.";
        #endregion
    }
}
