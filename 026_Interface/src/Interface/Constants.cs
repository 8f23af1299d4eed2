using System.Collections.Generic;
using System.IO;

namespace ZendaVik.Html5Point.Interface
{
    public class Constants
    {
        #region Constants
        public const string MsgConversionSuccess = "Conversion has been completed successfully.";
        public const string MsgPreviewCreateFailed = "Preview counld not be created.";
        public const string MsgEmptyTitle = "Please provide a valid name for the course.";       
        public const string MsgConversionCancelled = "Conversion has been cancelled.";       
        public const string MsgNoPresentationInPowerPoint = "There is no presentation to be converted.";
        public const string MsgNoSlideInPowerPoint = "There is no slide in the presentation.";
        public const string MsgFileorFolderAlreadyExists = "The file or folder already exists.\nDo you want to replace it?";
        public const string MsgProvideNameforPresentation = "Please provide a name for the presentation.";
        public const string MsgDeletionofPreviousConvertedFilesFailed = "The action cannot be completed because the folder or file in output is open or is used by another program. \n\nClose that program or folder and try again.";
        public const string MsgOpenFoldertoSave = "Open a folder to save the converted presenation.";        
        public const string MsgEmptyPath = "Please provide a valid path for the course.";
        public const string MsgComfirmCancelling = "Are you sure you want to cancel conversion?";

        public const string SdkRegistryPath32Bit = @"SOFTWARE\ZendaVik\HTML5PointSDK";
        public const string SdkRegistryPath64Bit = @"SOFTWARE\Wow6432Node\ZendaVik\HTML5PointSDK";
        public const string SdkRegistryPath = "";

        public const string PlayerFolder = "Players";
        public const string PlayersXml = "Players.xml";
        public const string PlayerPreviewImage = "Preview.png";

        public const string ProductName = "HTML5Point";

        public const string ProductRegistryPath32Bit = @"SOFTWARE\ZendaVik\HTML5Point";
        public const string ProductRegistryPath64Bit = @"SOFTWARE\Wow6432Node\ZendaVik\HTML5Point";

        public static readonly string FileBuyNowUrlWithPath = Path.Combine("HTML5Point", "SupportFiles", "BuyNow.url");
        public const string FileHeadImgForActvateWindowWithPath = @"HTML5Point\SupportFiles\head.bmp";
        
        public const string TextTrialVersion = " (Trial version)";
        public const string DialogTitleSave = "Save";
        public const string DialogTitleSaveAs = "Save As";
        public const string FileExtensionPpt = ".ppt";

        public const string FileNameHead = "head.bmp";
        public const string FileNameBuyNow = "BuyNow.url";
        public const string BgSlideImage = "bgSlide.jpg";

        public const string FeedbackUrl = "http://www.slideserve.com/html5mail/sendhtml5feedback.php? name={0} & email={1} & msg='{2}'";

        public const string Html5PointHelpUrl  = "http://www.zendavik.com/powerpoint/powerpoint-to-html5-working.html";

        public const string MsgEnterYourName = "Please enter your name.";
        public const string MsgEnterYourEmail = "Please enter your email address.";
        public const string MsgEnterValidEmail = "Please enter a valid email address.";
        public const string MsgEnterFeedback = "Please enter your feedback.";
        public const string MsgFeedbackSentSuccessfully = "Your feedback has been sent successfully.";
        public const string MsgFeedbackSentError = "An error occurred in sending feedback.";

        public const string MsgWarningSave = "You need to save the presentation before publishing.\n Do you want to save this presentation?";
        public const string MsgWarningSaveAsPptOrPptx = "You need to save the presentation as ppt or pptx extension.\n Do you want to continue?";
        public const string MsgReadOnlyWarning = "{0} is read-only.\n Do you want to save changes to a different file name?";
        public const string MsgWarningFileCurrentlyInUse = "{0} is currently in use.\n Do you want to save to a different file name?";
        public const string MsgCannotBeModified = "{0} cannot be modified.";
        public const string MsgPasswordProtected = "HTML5Point cannot convert password protected presentation.";

        public static List<string> ShowPlayButtonToggles = new List<string> { "Show If Needed", "Never Show", "Always Show" };
        #endregion

        public enum PlayerName
        {
            Classic,
            WthoutControls,
        }

    }
}
