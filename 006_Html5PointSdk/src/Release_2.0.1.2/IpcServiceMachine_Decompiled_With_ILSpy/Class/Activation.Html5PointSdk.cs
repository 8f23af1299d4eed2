/*
 * Holds the shared lookup data for the converter and its activation code: string values fetched by
 * integer key, fixed folder, file and extension names, and a data object that describes the
 * progress of a conversion. ConversionEventArgs is a plain mutable carrier whose fields a sender
 * fills in before handing it on. PlayerSettings builds its default file path when it is created,
 * by asking Activation.ProductActivationHelper for the install data folder and joining a looked-up
 * name to it. None of these types keeps state that depends on call order after construction.
 */
using System;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Reflection.Emit;
using ZendaVik.Html5PointSdk;
using ZendaVik.Log;
using ZendaVik.PowerPointToNordaVanXmlConverter;
using ZendaVik.WelteVo;

using ICSharpCode.SharpZipLib.Zip;
using ZendaVik.Utils;

namespace Activation
{
    /// <summary>
    /// Every field is static and is filled by Strings.Get with a fixed integer key when the type is
    /// first used, so the values are the same for every caller; the empty constructor adds nothing
    /// to them.
    /// </summary>
    internal class StringTable
	{
		public StringTable()
		{
		}

		public static string LookupValue1 = Strings.Get(20055);

		public static string LookupValue2 = Strings.Get(20094);

		public static string LookupValue3 = Strings.Get(20153);

		public static string LookupValue4 = Strings.Get(20220);

		public static string LookupValue5 = Strings.Get(20281);

		public static string LookupValue6 = Strings.Get(20392);

		public static string LookupValue7 = Strings.Get(20469);

		public static string LookupValue8 = Strings.Get(20584);

		public static string LookupValue9 = Strings.Get(20653);
	}

	/// <summary>
	/// Every property is a bare get/set pair with no checks, so any combination of values can be
	/// stored and the receiver sees exactly what the sender set.
	/// </summary>
	internal class ConversionEventArgs
	{
		/// <summary>
		/// The members take the numbers 0 to 4 in the order written, so inserting or reordering
		/// members changes the numeric value of any that follow.
		/// </summary>
		internal enum ConversionEventType
		{
			Started,

			Progress,

			SlideCompleted,

			ShapeCompleted,

			Finished
		}

		private ConversionStatus conversionStatus;

		private ConversionEventType eventType;

		/// <summary>
		/// No range is enforced here; the value is stored as given.
		/// </summary>
		private float writeProgress;

		/// <summary>
		/// With no initializer this starts at 0, which cannot be told apart from the first index
		/// unless the sender sets it.
		/// </summary>
		private int slideIndex;

		private int shapeIndex;

		private int totalShapesCount;

		/// <summary>
		/// Stays null until a sender assigns it.
		/// </summary>
		private string mediaName;

		public ConversionEventArgs()
		{
		}

		/// <summary>Get conversion status of media.</summary>
		public ConversionStatus ConversionStatus
		{
			get
			{
				return conversionStatus;
			}
			set
			{
				conversionStatus = value;
			}
		}

		/// <summary>Get type of the event. If OnConversionStatus get event it can be any one for this member because it get notify for each media but if get media broker event then it can be SlideCompleted or ShapeCompleted.</summary>
		public ConversionEventType EventType
		{
			get
			{
				return eventType;
			}
			set
			{
				eventType = value;
			}
		}

		/// <summary>Get write progress of the conversion.</summary>
		public float WriteProgress
		{
			get
			{
				return writeProgress;
			}
			set
			{
				writeProgress = value;
			}
		}

		/// <summary>Get ShapeIndex, SlideIndex and SlideIndex fo the current event status.</summary>
		public int SlideIndex
		{
			get
			{
				return slideIndex;
			}
			set
			{
				slideIndex = value;
			}
		}

		/// <summary>Get ShapeIndex, SlideIndex and SlideIndex fo the current event status.</summary>
		public int ShapeIndex
		{
			get
			{
				return shapeIndex;
			}
			set
			{
				shapeIndex = value;
			}
		}

		/// <summary>Get TotalShapesCount, TotalSlidesCount and MediaCount for all the event status.</summary>
		public int TotalShapesCount
		{
			get
			{
				return totalShapesCount;
			}
			set
			{
				totalShapesCount = value;
			}
		}

		/// <summary>Get name of the processed media.</summary>
		public string MediaName
		{
			get
			{
				return mediaName;
			}
			set
			{
				mediaName = value;
			}
		}
	}

	/// <summary>
	/// Public const values are copied into every assembly that uses them at build time, so changing
	/// one here requires rebuilding those assemblies as well.
	/// </summary>
	internal class ConverterConstants
	{
		public const string ProductFolder = "HTML5Point";

		public const string PowerXmlConverterName = "PPTToPowerXML";

		public const string SupportFilesFolder = "SupportFiles";

		public const string LogFolder = "Log";

		public const string LogConfigFileName = "LogConfigFile";

		public const string PlayerFolder = "player";

		public const string DataFolder = "data";

		public const string LmsFolder = "lms";

		public const string CommonFolder = "common";

		public const string HtmlExtension = ".html";

		public const string XmlExtension = ".xml";

		public const string PotExtension = ".pot";

		public const string PpsExtension = ".pps";

		public const string PptExtension = ".ppt";

		public const string OdpExtension = ".odp";

		public const string PpsxExtension = ".ppsx";

		public const string PpsmExtension = ".ppsm";

		public const string PotxExtension = ".potx";

		public const string PotmExtension = ".potm";

		public const string PptxExtension = ".pptx";

		public const string PptmExtension = ".pptm";

		public const string ConfigFileName = "config.config";

		public const string PlayerPageName = "player.html";

		public const string PresentationPageName = "pres.html";

		public const string TrialImageName = "trial.png";

		public const string ZipExtension = "zip";

		public const string SdkFolderName = "HTML5PointSDK";

		public const string HeadImageName = "head.bmp";

		public const string PurchaseLinkName = "purchase.url";

		/// <summary>
		/// Meant for string.Format; for example, the key "ABC" gives " (Product Key: ABC)", and the
		/// leading space lets it be appended directly after other text.
		/// </summary>
		public const string ProductKeySuffixFormat = " (Product Key: {0})";

		public const string GoogleSlidesFileName = "googleslides.pptx";

		public const string GoogleSlidesFolder = "googleslides";

		/// <summary>
		/// Each doubled backslash is an escape for a single one, and the trailing backslash lets a
		/// value or subkey name be appended directly.
		/// </summary>
		public const string RegistryRootPath = "SOFTWARE\\ZendaVik\\HTML5PointSDK\\";

		/// <summary>
		/// Wow6432Node is the registry view that 32-bit programs use on 64-bit Windows, so this
		/// path reaches the same keys when they are written from that view.
		/// </summary>
		public const string RegistryRootPathWow64 = "SOFTWARE\\Wow6432Node\\ZendaVik\\HTML5PointSDK\\";

		public const string InstallFolderValueName = "InstallFolder";

		/// <summary>
		/// A negative value, so it cannot be confused with a real zero-based index.
		/// </summary>
		public const int NoValueIndex = -1;

		public const float FullProgressPercent = 100f;

		public const string HelperExecutableName = "SolvanexPptHelper.exe";

		public const string SingleHtmlPerSlidePlayerName = "SingleHtmlPerSlidePlayer";

		public const string DefaultPlayerName = "DefaultPlayer";

		/// <summary>
		/// A relative path with Windows backslash separators; it only becomes usable once it is
		/// joined to a base folder.
		/// </summary>
		public const string AiccScriptPath = "HTML5Point\\SupportFiles\\SCORM\\AICC\\SCOScript.js";

		public const string Scorm12ScriptPath = "HTML5Point\\SupportFiles\\SCORM\\SCORM_1_2\\SCOScript.js";

		public const string Scorm2004ScriptPath = "HTML5Point\\SupportFiles\\SCORM\\SCORM_2004\\SCOScript.js";

		public const string CommonSupportPath = "HTML5Point\\SupportFiles\\common";

		public const string ScormPlayerPath = "HTML5Point\\SupportFiles\\SCORM\\Scorm Player";

		public const string ScormPlayerPagePath = "HTML5Point\\SupportFiles\\SCORM\\player.html";

		public const string LmsDataPath = "lms\\data";

		public const string ProductWebsiteUrl = "http://www.html5-converter-vendor.example/powerpoint/powerpoint-to-html5-converter.html";

		public const string ZenlerProductTag = "product='Zenler'";

		public const string QuizCreatorProductTag = "product='QuizCreator'";

		public const string Html5PointSdkProductTag = "product='Html5PointSdk'";

		internal const string MultiUserSaltText = "<MULTI_USER_LICENSE_SALT>";

		internal const string SingleUserSaltText = "<SINGLE_USER_LICENSE_SALT>";

		internal const string TrialVersionMessage = "This trial version has no limitation, except a watermark on the output content.";

		internal const string MissingAppDataMessage = "The current user does not have an %AppData% directory.";

		internal const string ActivationPermissionMessage = "Does not have permision to activate on the current user.";

		public const string FontHandlerRulesName = "FontHandlerRules";

		public const string FontHandlerRulesFileName = "FontHandlerRules.xml";
	}
}

namespace ZendaVik.Html5PointSdk
{
	/// <summary>
	/// Represents the player settings used to convert ppt to html5.
	/// <br />Setting Usecase:
	/// <br />Modifying player settings.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A748365B-880A-44ce-B9E4-55BD489A0320")]
	[ComDefaultInterface(typeof(IPlayerSettings))]
	public class PlayerSettings : IPlayerSettings
	{

		private string path;
		/// <summary>
		/// The default path is worked out once per instance, when the constructor runs; later
		/// changes to the install folder do not affect an instance that already exists.
		/// </summary>
		public PlayerSettings()
		{
			string installDataFolder = Activation.ProductActivationHelper.GetInstallDataFolder();
			// System.IO.Path is named in full because the class's own Path property would hide the
			// type name inside this class; the result is stored through the property setter.
			Path = System.IO.Path.Combine(installDataFolder, Activation.Strings.Get(20712));
		}

		/// <summary>Get or set the player settings file path.</summary>
		public string Path
		{
			get
			{
				return path;
			}
			// The setter stores any value, including null, and replaces the default path set in
			// the constructor.
			set
			{
				path = value;
			}
		}
	}
}
