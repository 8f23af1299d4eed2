/*
 * Reads and edits an XML settings document held by an XMLDocReader, working on one selected
 * section at a time: the "Current" or the "Default" element under the root. A file must be loaded
 * with LoadSettingsDoc before use. Until a section is selected, settingNode is null, and every
 * getter and setter returns its fallback or does nothing. Getters walk fixed child paths such as
 * General/BackColor/R and parse the inner text, while setters only overwrite the text of elements
 * that already exist and never add new ones. Edits stay in memory until SaveSettings writes the
 * whole document to a fixed per-user file.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using ZendaVik.Utils.Xml;

namespace ZendaVik.PowerFlashPointSdk.PowerPointToXmlConverter
{
	/// <summary>
	/// One instance owns one reader, and the section chosen by OperateOnCurrentSettings or
	/// OperateOnDefaultSettings applies to every later call until another selection or a reload.
	/// </summary>
	public class SettingsDoc
	{
		#region Tag Names
			/// <summary>
			/// Element name under Other, used by both GetShowSaveAsInfoDlg and
			/// SetShowSaveAsInfoDlg. It is public so other code can refer to the same tag.
			/// </summary>
			public const string NodeShowSaveAsInfoDlg = "ShowSaveAsInfoDlg";
		#endregion

		#region Member Variables
			/// <summary>
			/// Holds the loaded document and a current node, which is set to the selected section
			/// before the accessors' GetNode lookups run.
			/// </summary>
			private XMLDocReader settingsXmlDoc;
			/// <summary>
			/// Path of the last loaded file, or the per-user save path once SaveSettings has run.
			/// ReloadSettings re-reads this path, and SaveSettings only acts when it is non-null.
			/// </summary>
			private string settingsXMLDocFile;
			/// <summary>
			/// The selected section element. It is null before any selection or when the section
			/// lookup yields null, and each getter and setter tests it first.
			/// </summary>
			private XmlNode settingNode;
		#endregion

		#region Initialization

		/// <summary>
		/// Only creates the reader. No file is loaded and no section is selected, so accessors
		/// return fallbacks until LoadSettingsDoc is called.
		/// </summary>
		public SettingsDoc()
		{
			settingsXmlDoc = new XMLDocReader();
		}

		/// <summary>
		/// Loads the file, records its path for ReloadSettings and SaveSettings, then selects the
		/// Current section. If loading throws, the stored path and selected section keep their
		/// previous values.
		/// </summary>
		public void LoadSettingsDoc(string fileName)
		{
			settingsXmlDoc.LoadDocument(fileName);	
			settingsXMLDocFile = fileName;
			OperateOnCurrentSettings();
		}

		/// <summary>
		/// Re-reads the recorded file and reselects Current, so a switch to Default does not
		/// survive a reload. With a null or empty recorded path it throws instead of loading.
		/// </summary>
		public void ReloadSettings()
		{
			if (settingsXMLDocFile == "" || settingsXMLDocFile == null)
			{
				throw new Exception("Settings document path is empty.");
			}
			settingsXmlDoc.LoadDocument(settingsXMLDocFile);
			OperateOnCurrentSettings();
		}

		/// <summary>
		/// Resets the reader to the root, finds the Current child and makes it the current node.
		/// Resetting to the root first means the lookup starts from the root rather than from
		/// whichever section was selected before.
		/// </summary>
		public void OperateOnCurrentSettings()
		{
			settingsXmlDoc.SetRootAsCurrentNode();
			settingNode = settingsXmlDoc.GetNode("Current");
			settingsXmlDoc.CurrentNode = settingNode;
		}

		/// <summary>
		/// Returns null, not an empty string, when no section is selected or the Version element is
		/// absent.
		/// </summary>
		public string GetVersion()
		{
			string version = null;

			if (settingNode == null)
				return (version);
			
			XmlNode versionNode = settingsXmlDoc.GetNode("Version");
			if (versionNode != null)
			{
				version = versionNode.InnerText;
			}
			return (version);
		}

		/// <summary>
		/// Returns the raw text without parsing it, or null when there is no section or no
		/// Compressed element.
		/// </summary>
		public string GetCompressed()
		{
			string compressed = null;

			if (settingNode == null)
				return (compressed);
			
			XmlNode compressedNode = settingsXmlDoc.GetNode("Compressed");
			if (compressedNode != null)
			{
				compressed = compressedNode.InnerText;
			}
			return (compressed);
		}

		/// <summary>
		/// Same steps as OperateOnCurrentSettings but selects Default. Later reads and writes go to
		/// Default until another selection or a reload.
		/// </summary>
		public void OperateOnDefaultSettings()
		{
			settingsXmlDoc.SetRootAsCurrentNode();
			settingNode = settingsXmlDoc.GetNode("Default");
			settingsXmlDoc.CurrentNode = settingNode;
		}
		#endregion

		#region General Settings

		/// <summary>
		/// Walks General and then JpegQuality, returning the unparsed text, or null if either
		/// element is missing.
		/// </summary>
		public string GetJpegQuality()
		{
			string jpegQuality = null;
			
			if (settingNode == null)
				return (jpegQuality);
			
			XmlNode generalNode = settingsXmlDoc.GetNode("General");
			if (generalNode != null)
			{
				XmlNode jpegNode = XMLDocReader.GetChildNode(generalNode, "JpegQuality");
				if (jpegNode != null)
				{
					jpegQuality = jpegNode.InnerText;
				}
			}
			return (jpegQuality);
		}

		/// <summary>
		/// Reads General/FrameRate as text. This is a separate element from Video/FrameRate, which
		/// GetVideoFrameRate parses to an int.
		/// </summary>
		public string GetFlashMovieFrameRate()
		{
			string frameRate = null;
			
			if (settingNode == null)
				return (frameRate);

			XmlNode generalNode = settingsXmlDoc.GetNode("General");
			if (generalNode != null)
			{
				XmlNode frameNode = XMLDocReader.GetChildNode(generalNode, "FrameRate");
				if (frameNode != null)
				{
					frameRate = frameNode.InnerText;
				}
			}
			return (frameRate);
		}

		/// <summary>
		/// Fills only the outputs whose elements exist, so callers must preset defaults. For
		/// example, if BackColor has R and B but no G, green keeps the caller's value. All four
		/// values come back as unparsed text.
		/// </summary>
		public void GetBackColor(ref string red, ref string green, ref string blue, ref string name)
		{
			if (settingNode == null)
				return;
			XmlNode generalNode = settingsXmlDoc.GetNode("General");
			XmlNode colorNode = XMLDocReader.GetChildNode(generalNode, "BackColor");
			if (colorNode != null)
			{
				XmlNode rNode = XMLDocReader.GetChildNode(colorNode, "R");
				if (rNode != null)
				{
					red = rNode.InnerText;
				}
				rNode = XMLDocReader.GetChildNode(colorNode, "G");
				if (rNode != null)
				{
					green = rNode.InnerText;
				}
				rNode = XMLDocReader.GetChildNode(colorNode, "B");
				if (rNode != null)
				{
					blue = rNode.InnerText;
				}
				rNode = XMLDocReader.GetChildNode(colorNode, "Name");
				if (rNode != null)
				{
					name = rNode.InnerText;
				}
			}
		}

		/// <summary>
		/// Builds a color from General/BackColor. A component missing from the document stays "0",
		/// so with only R=255 present the result is FromArgb(255, 0, 0). With no section selected
		/// it returns Color.Empty. int.Parse throws on non-numeric text, and Color.FromArgb throws
		/// for values outside 0 to 255.
		/// </summary>
		public Color GetBackColor()
		{
			Color retColor = new Color();

			string val = "0";
			string red = val;
			string green = val;
			string blue = val;
		
			if (settingNode == null)
				return (retColor);
			
			XmlNode generalNode = settingsXmlDoc.GetNode("General");
			XmlNode colorNode = XMLDocReader.GetChildNode(generalNode, "BackColor");
			if (colorNode != null)
			{
				XmlNode rNode = XMLDocReader.GetChildNode(colorNode, "R");
				if (rNode != null)
				{
					red = rNode.InnerText;
				}
				rNode = XMLDocReader.GetChildNode(colorNode, "G");
				if (rNode != null)
				{
					green = rNode.InnerText;
				}
				rNode = XMLDocReader.GetChildNode(colorNode, "B");
				if (rNode != null)
				{
					blue = rNode.InnerText;
				}
			}
			// This FromArgb overload fixes alpha at 255, so the result is always opaque.
			retColor = Color.FromArgb(int.Parse(red), int.Parse(green), int.Parse(blue));
			return (retColor);
		}

		/// <summary>
		/// Copies the three stored flags into the ref arguments and leaves unchanged any whose
		/// element is missing. The IncludeHiddenSlides text goes straight into
		/// dontIncludeHiddenSlides, matching what SetSlideShowOptions writes. bool.Parse throws
		/// FormatException on text other than true or false, in any letter case.
		/// </summary>
		public void GetSlideShowOptions(ref bool dontIncludeHiddenSlides, ref bool showPoweredLink, ref bool includeSlideTran)
		{
			if (settingNode == null)
				return;
			
			XmlNode generalNode = settingsXmlDoc.GetNode("General");
			XmlNode optionNode = XMLDocReader.GetChildNode(generalNode, "SlideShowOption");
			if (optionNode != null)
			{
				XmlNode node = XMLDocReader.GetChildNode(optionNode, "IncludeHiddenSlides");
				if (node != null)
				{
					dontIncludeHiddenSlides = bool.Parse(node.InnerText);
				}
				node = XMLDocReader.GetChildNode(optionNode, "ShowPoweredLink");
				if (node != null)
				{
					showPoweredLink = bool.Parse(node.InnerText);
				}
				node = XMLDocReader.GetChildNode(optionNode, "IncludeTransition");
				if (node != null)
				{
					includeSlideTran = bool.Parse(node.InnerText);
				}
			}
		}

		/// <summary>
		/// Returns false when no section is selected, when SlideShowOption is missing, or when
		/// IncludeTransition is missing.
		/// </summary>
		public bool GetIncludeSlideTransition()
		{
			bool retVal = false;
			bool boolVal = false;
			
			if (settingNode == null)
				return (boolVal);
		
			XmlNode generalNode = settingsXmlDoc.GetNode("General");
			XmlNode optionNode = XMLDocReader.GetChildNode(generalNode, "SlideShowOption");
			if (optionNode != null)
			{
				XmlNode node = XMLDocReader.GetChildNode(optionNode, "IncludeTransition");
				if (node != null)
				{
					retVal = bool.Parse(node.InnerText);
				}
			}
			return (retVal);
		}

		/// <summary>
		/// Reads the ShowPoweredLink flag under General/SlideShowOption, not the one under Player
		/// that GetShowPoweredLogoInPlayer reads.
		/// </summary>
		public bool GetShowPoweredLinkInLastSlide()
		{
			bool retVal = false;
			
			if (settingNode == null)
				return (retVal);
		
			XmlNode generalNode = settingsXmlDoc.GetNode("General");
			XmlNode optionNode = XMLDocReader.GetChildNode(generalNode, "SlideShowOption");
			if (optionNode != null)
			{
				XmlNode node = XMLDocReader.GetChildNode(optionNode, "ShowPoweredLink");
				if (node != null)
				{
					retVal = bool.Parse(node.InnerText);
				}
			}
			return (retVal);
		}

		
		/// <summary>
		/// The IncludeHiddenSlides element holds the don't-include flag, so the stored value is
		/// inverted. Stored "true" returns false, and stored "false" returns true.
		/// </summary>
		public bool GetIncludeHiddenSlides()
		{
			if (settingNode == null)
				return false;
			
			XmlNode generalNode = settingsXmlDoc.GetNode("General");
			XmlNode optionNode = XMLDocReader.GetChildNode(generalNode, "SlideShowOption");
			bool hidden = false;

			if (optionNode != null)
			{
				XmlNode node = XMLDocReader.GetChildNode(optionNode, "IncludeHiddenSlides");
				if (node != null)
				{
					hidden = bool.Parse(node.InnerText);
				}
			}
			// A missing element leaves hidden false, so this returns true, whereas having no
			// selected section returns false.
			return (!hidden);
		}
		#endregion
		#region Audio Settings

		/// <summary>
		/// Parses BitRate to int and copies the SterioMode text. Each ref value stays as passed
		/// when its element is missing, and int.Parse throws on non-numeric text.
		/// </summary>
		public void GetAudioSettings(ref int bitRate, ref string mode)
		{
			if (settingNode == null)
				return;
			
			XmlNode audioNode = settingsXmlDoc.GetNode("Audio");
			XmlNode subNode = XMLDocReader.GetChildNode(audioNode, "BitRate");
			if (subNode != null)
			{
				bitRate = int.Parse(subNode.InnerText);
			}
			subNode = XMLDocReader.GetChildNode(audioNode, "SterioMode");
			if (subNode != null)
			{
				mode = subNode.InnerText;
			}
		}
		#endregion
		#region Video Settings

		/// <summary>
		/// Returns 0 both when no section is selected and when Video/FrameRate is missing, since
		/// the fallback text "0" is then parsed.
		/// </summary>
		public int GetVideoFrameRate()
		{
			string frameRate = "0";
			
			if (settingNode == null)
				return 0;
			
			XmlNode videoNode = settingsXmlDoc.GetNode("Video");
			XmlNode subNode = XMLDocReader.GetChildNode(videoNode, "FrameRate");
			if (subNode != null)
			{
				frameRate = subNode.InnerText;
			}
			return int.Parse(frameRate);
		}
		#endregion
		#region Player Settings
		/// <summary>
		/// Returns an empty string, not null, when the value is missing or no section is selected.
		/// </summary>
		public string GetPlayerSkin()
		{
			string retVal = "";
			if (settingNode == null)
				return (retVal);

			XmlNode playerNode = settingsXmlDoc.GetNode("Player");
			XmlNode subNode = XMLDocReader.GetChildNode(playerNode, "Skin");
			if (subNode != null)
			{
				retVal = subNode.InnerText;
			}
			return (retVal);
		}

		/// <summary>
		/// Overwrites Player/Skin only if that element exists. SetPlayerSettings writes the same
		/// element.
		/// </summary>
		public void SetPlayerSkin(string skinName)
		{
			if (settingNode == null)
				return;

			XmlNode playerNode = settingsXmlDoc.GetNode("Player");
			XmlNode subNode = XMLDocReader.GetChildNode(playerNode, "Skin");
			if (subNode != null)
			{
				subNode.InnerText = skinName;
			}
		}

		/// <summary>
		/// Reads the Player/ShowPoweredLink flag and returns false when it is absent.
		/// </summary>
		public bool GetShowPoweredLogoInPlayer()
		{
			if (settingNode == null)
				return false;

			XmlNode playerNode = settingsXmlDoc.GetNode("Player");
			XmlNode subNode = XMLDocReader.GetChildNode(playerNode, "ShowPoweredLink");
			bool logo = false;
			if (subNode != null)
			{
				logo = bool.Parse(subNode.InnerText);
			}
			return (logo);
		}

		/// <summary>
		/// Same ref contract as the other multi-value getters: an output whose element is missing
		/// keeps its passed-in value.
		/// </summary>
		public void GetPlayerSettings(ref bool promptForPlayer, ref bool showPoweredLink)
		{
			if (settingNode == null)
				return;

			XmlNode playerNode = settingsXmlDoc.GetNode("Player");
			XmlNode subNode = XMLDocReader.GetChildNode(playerNode, "Prompt");
			if (subNode != null)
			{
				promptForPlayer = bool.Parse(subNode.InnerText);
			}
			subNode = XMLDocReader.GetChildNode(playerNode, "ShowPoweredLink");
			if (subNode != null)
			{
				showPoweredLink = bool.Parse(subNode.InnerText);
			}
		}
		#endregion

		#region Output Settings

		#region Advance 

		/// <summary>
		/// Returns the Output/CustomAnimBehavior text as stored, or an empty string.
		/// </summary>
		public string GetCustomAnimationBehavior()
		{
			string retVal = "";
			if (settingNode == null)
				return (retVal);

			XmlNode outputNode = settingsXmlDoc.GetNode("Output");
			XmlNode behaviorNode = XMLDocReader.GetChildNode(outputNode, "CustomAnimBehavior");
			
			if (behaviorNode != null)
				retVal = behaviorNode.InnerText;
			
			return (retVal);
		}
		
		/// <summary>
		/// Reads Output/AdditionalFeatures/PromptForHTML, the same element that
		/// GetOutputAdditionalFeatures reports as promptForHTMLCreation.
		/// </summary>
		public bool GetPromptForHTMLCreationChecked()
		{
			bool retVal = false;
			if (settingNode == null)
				return (retVal);

			XmlNode outputNode = settingsXmlDoc.GetNode("Output");
			XmlNode additionalFeatureNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
			
			if (additionalFeatureNode != null)
			{
				XmlNode promptNode = XMLDocReader.GetChildNode(additionalFeatureNode, "PromptForHTML");
				if (promptNode != null)
				{
					retVal = bool.Parse(promptNode.InnerText);
				}
			}
			return (retVal);
		}

		public void SetPromptForHTMLCreationChecked(bool promptForHTMLCreation)
		{
			if (settingNode == null)
				return;

			XmlNode outputNode = settingsXmlDoc.GetNode("Output");
			XmlNode additionalFeatureNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
			
			if (additionalFeatureNode != null)
			{
				XmlNode promptNode = XMLDocReader.GetChildNode(additionalFeatureNode, "PromptForHTML");
				if (promptNode != null)
				{
					// Stored in lower case, the form every boolean setter here writes except
					// SetHideBackgroundButton.
					promptNode.InnerText = promptForHTMLCreation.ToString().ToLower();
				}
			}
		}

		#endregion

		#region Additional

		/// <summary>
		/// Reads four flags from Output/AdditionalFeatures. If that element is missing, none of the
		/// ref arguments are assigned.
		/// </summary>
		public void GetOutputAdditionalFeatures(ref bool hideBgButton, ref bool createSingleSWFperSlide, ref bool createCDPackage, ref bool promptForHTMLCreation)
		{
			if (settingNode == null)
				return;
			
			XmlNode outputNode = settingsXmlDoc.GetNode("Output");
			XmlNode additionalFeatureNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
			
			if (additionalFeatureNode != null)
			{
				XmlNode hidebgNode = XMLDocReader.GetChildNode(additionalFeatureNode, "HideBgButton");
				if (hidebgNode != null)
				{
					hideBgButton = bool.Parse(hidebgNode.InnerText);
				}
				
				XmlNode singleNode = XMLDocReader.GetChildNode(additionalFeatureNode, "SingleSWFperSlide");
				if (singleNode != null)
				{
					createSingleSWFperSlide = bool.Parse(singleNode.InnerText);
				}

				XmlNode packageNode = XMLDocReader.GetChildNode(additionalFeatureNode, "PackageForCD");
				if (packageNode != null)
				{
					createCDPackage = bool.Parse(packageNode.InnerText);
				}

				XmlNode promptNode = XMLDocReader.GetChildNode(additionalFeatureNode, "PromptForHTML");
				if (promptNode != null)
				{
					promptForHTMLCreation = bool.Parse(promptNode.InnerText);
				}
			}
		}

		/// <summary>
		/// Returns false when no section is selected or when either AdditionalFeatures or
		/// PackageForCD is missing.
		/// </summary>
		public bool GetCreatePackageForCD()
		{
			bool retVal = false;
			if (settingNode == null)
				return (retVal);

			XmlNode outputNode = settingsXmlDoc.GetNode("Output");
			XmlNode additionalFeatureNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
			
			if (additionalFeatureNode != null)
			{
				XmlNode packageNode = XMLDocReader.GetChildNode(additionalFeatureNode, "PackageForCD");
				if (packageNode != null)
				{
					retVal = bool.Parse(packageNode.InnerText);
				}
			}
			return (retVal);
		}

		/// <summary>
		/// Same lookup as GetCreatePackageForCD, but for the SingleSWFperSlide element.
		/// </summary>
		public bool GetCreateSingleSWFPerSlide()
		{
			bool retVal = false;
			if (settingNode == null)
				return (retVal);

			XmlNode outputNode = settingsXmlDoc.GetNode("Output");
			XmlNode additionalFeatureNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
			
			if (additionalFeatureNode != null)
			{
				XmlNode singleSWFNode = XMLDocReader.GetChildNode(additionalFeatureNode, "SingleSWFperSlide");
				if (singleSWFNode != null)
				{
					retVal = bool.Parse(singleSWFNode.InnerText);
				}
			}
			return (retVal);
		}

		/// <summary>
		/// Same lookup, but for HideBgButton, which SetHideBackgroundButton and
		/// SetOutputAdditionalFeatures both write.
		/// </summary>
		public bool GetHideBackgroundButton()
		{
			bool retVal = false;
			if (settingNode == null)
				return (retVal);

			XmlNode outputNode = settingsXmlDoc.GetNode("Output");
			XmlNode additionalFeatureNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
			
			if (additionalFeatureNode != null)
			{
				XmlNode hidebgNode = XMLDocReader.GetChildNode(additionalFeatureNode, "HideBgButton");
				if (hidebgNode != null)
				{
					retVal = bool.Parse(hidebgNode.InnerText);
				}
			}
			return (retVal);
		}

		public void SetHideBackgroundButton(bool hideBgButton)
		{
			if (settingNode == null)
				return;

			XmlNode outputNode = settingsXmlDoc.GetNode("Output");
			XmlNode additionalFeatureNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
			
			if (additionalFeatureNode != null)
			{
				XmlNode hidebgNode = XMLDocReader.GetChildNode(additionalFeatureNode, "HideBgButton");
				if (hidebgNode != null)
				{
					// bool.ToString gives "True" or "False" here. The getters still read it,
					// because bool.Parse ignores case.
					hidebgNode.InnerText = hideBgButton.ToString();
				}
			}
		}
		#endregion
		#endregion

		#region Save Settings

		/// <summary>
		/// Stores the text without checking it, and GetFlashMovieFrameRate returns it exactly as
		/// written.
		/// </summary>
		public void SetFlashMovieFrameRate(string frameRate)
		{
			if (settingNode == null)
				return;
			
			XmlNode generalNode = settingsXmlDoc.GetNode("General");
			if (generalNode != null)
			{
				XmlNode frameNode = XMLDocReader.GetChildNode(generalNode, "FrameRate");
				if (frameNode != null)
				{
					frameNode.InnerText = frameRate;
				}
			}
		}

		/// <summary>
		/// Writes the given text as is. No number or range check happens here.
		/// </summary>
		public void SetJpegQuality(string jpegQuality)
		{
			if (settingNode == null)
				return;
			
			XmlNode generalNode = settingsXmlDoc.GetNode("General");
			if (generalNode != null)
			{
				XmlNode jpegNode = XMLDocReader.GetChildNode(generalNode, "JpegQuality");
				if (jpegNode != null)
				{
					jpegNode.InnerText = jpegQuality;
				}
			}
		}

		/// <summary>
		/// Writes each component only where its element exists. GetBackColor() later parses R, G
		/// and B with int.Parse, so non-numeric text written here makes that call throw.
		/// </summary>
		public void SetBackColor(string red, string green, string blue, string name)
		{
			if (settingNode == null)
				return;
			
			XmlNode generalNode = settingsXmlDoc.GetNode("General");
			XmlNode colorNode = XMLDocReader.GetChildNode(generalNode, "BackColor");
			if (colorNode != null)
			{
				XmlNode rNode = XMLDocReader.GetChildNode(colorNode, "R");
				if (rNode != null)
				{
					rNode.InnerText = red;
				}
				rNode = XMLDocReader.GetChildNode(colorNode, "G");
				if (rNode != null)
				{
					rNode.InnerText = green;
				}
				rNode = XMLDocReader.GetChildNode(colorNode, "B");
				if (rNode != null)
				{
					rNode.InnerText = blue;
				}
				rNode = XMLDocReader.GetChildNode(colorNode, "Name");
				if (rNode != null)
				{
					rNode.InnerText = name;
				}
			}
		}

		/// <summary>
		/// Writes dontIncludeHiddenSlides into IncludeHiddenSlides, which GetIncludeHiddenSlides
		/// then inverts when reading.
		/// </summary>
		public void SetSlideShowOptions(bool dontIncludeHiddenSlides, bool showPoweredLink, bool includeSlideTran)
		{
			if (settingNode == null)
				return;
			
			XmlNode generalNode = settingsXmlDoc.GetNode("General");
			XmlNode optionNode = XMLDocReader.GetChildNode(generalNode, "SlideShowOption");
			if (optionNode != null)
			{
				XmlNode node = XMLDocReader.GetChildNode(optionNode, "IncludeHiddenSlides");
				if (node != null)
				{
					node.InnerText = dontIncludeHiddenSlides.ToString().ToLower();
				}
				node = XMLDocReader.GetChildNode(optionNode, "ShowPoweredLink");
				if (node != null)
				{
					node.InnerText = showPoweredLink.ToString().ToLower();
				}
				node = XMLDocReader.GetChildNode(optionNode, "IncludeTransition");
				if (node != null)
				{
					node.InnerText = includeSlideTran.ToString().ToLower();
				}
			}
		}

		/// <summary>
		/// BitRate is formatted with the invariant culture, so the stored digits do not depend on
		/// the user's locale.
		/// </summary>
		public void SetAudioSettings(int bitRate, string mode)
		{
			if (settingNode == null)
				return;
			
			XmlNode audioNode = settingsXmlDoc.GetNode("Audio");
			XmlNode subNode = XMLDocReader.GetChildNode(audioNode, "BitRate");
			if (subNode != null)
			{
				subNode.InnerText = bitRate.ToString(CultureInfo.InvariantCulture);
			}
			subNode = XMLDocReader.GetChildNode(audioNode, "SterioMode");
			if (subNode != null)
			{
				subNode.InnerText = mode;
			}
		}

		public void SetVideoFrameRate(int frameRate)
		{
			if (settingNode == null)
				return;
			
			XmlNode videoNode = settingsXmlDoc.GetNode("Video");
			XmlNode subNode = XMLDocReader.GetChildNode(videoNode, "FrameRate");
			if (subNode != null)
			{
				subNode.InnerText = frameRate.ToString(CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Writes Prompt, ShowPoweredLink and Skin under Player in one call. Each write is skipped
		/// if its element is absent.
		/// </summary>
		public void SetPlayerSettings(bool promptForPlayer, bool showPoweredLink, string skinName)
		{
			if (settingNode == null)
				return;

			XmlNode playerNode = settingsXmlDoc.GetNode("Player");
			XmlNode subNode = XMLDocReader.GetChildNode(playerNode, "Prompt");
			if (subNode != null)
			{
				subNode.InnerText = promptForPlayer.ToString().ToLower();
			}
			subNode = XMLDocReader.GetChildNode(playerNode, "ShowPoweredLink");
			if (subNode != null)
			{
				subNode.InnerText = showPoweredLink.ToString().ToLower();
			}
			subNode = XMLDocReader.GetChildNode(playerNode, "Skin");
			if (subNode != null)
			{
				subNode.InnerText = skinName;
			}
		}

		public void SetPlayerPromptOption(bool promptForPlayer)
		{
			if (settingNode == null)
				return;

			XmlNode playerNode = settingsXmlDoc.GetNode("Player");
			XmlNode subNode = XMLDocReader.GetChildNode(playerNode, "Prompt");
			if (subNode != null)
			{
				subNode.InnerText = promptForPlayer.ToString().ToLower();
			}
		}
		#region Advance

		/// <summary>
		/// Overwrites Output/CustomAnimBehavior with the given text, unchecked, if the element
		/// exists.
		/// </summary>
		public void SetCustomAnimationBehavior(string behaviour)
		{
			if (settingNode == null)
				return;

			XmlNode outputNode = settingsXmlDoc.GetNode("Output");
			XmlNode behaviorNode = XMLDocReader.GetChildNode(outputNode, "CustomAnimBehavior");
			if (behaviorNode != null)
			{
				behaviorNode.InnerText = behaviour;
			}
		}

		#endregion

		#region Additional

		/// <summary>
		/// Counterpart of GetOutputAdditionalFeatures. Unlike SetHideBackgroundButton, this writes
		/// HideBgButton in lower case.
		/// </summary>
		public void SetOutputAdditionalFeatures(bool hideBgButton, bool createSingleSWFperSlide, bool createCDPackage, bool promptForHTMLCreation)
		{
			if (settingNode == null)
				return;
			
			XmlNode outputNode = settingsXmlDoc.GetNode("Output");
			XmlNode additionalFeatureNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
			
			if (additionalFeatureNode != null)
			{
				XmlNode singleNode = XMLDocReader.GetChildNode(additionalFeatureNode, "SingleSWFperSlide");
				if (singleNode != null)
				{
					singleNode.InnerText = createSingleSWFperSlide.ToString().ToLower();
				}

				XmlNode packageNode = XMLDocReader.GetChildNode(additionalFeatureNode, "PackageForCD");
				if (packageNode != null)
				{
					packageNode.InnerText = createCDPackage.ToString().ToLower();
				}

				XmlNode promptNode = XMLDocReader.GetChildNode(additionalFeatureNode, "PromptForHTML");
				if (promptNode != null)
				{
					promptNode.InnerText = promptForHTMLCreation.ToString().ToLower();
				}

				XmlNode hidebgNode = XMLDocReader.GetChildNode(additionalFeatureNode, "HideBgButton");
				if (hidebgNode != null)
				{
					hidebgNode.InnerText = hideBgButton.ToString().ToLower();
				}
			}
		}
		#endregion
		#endregion

		#region Others

		/// <summary>
		/// Returns -1 when no section is selected but 0 when PresentationType is missing, so
		/// callers can tell those cases apart. int.Parse throws on non-numeric text.
		/// </summary>
		public int GetPresentationType()
		{
			int ppsType = 0;
			if (settingNode == null)
				return (-1);
			
			XmlNode otherNode = settingsXmlDoc.GetNode("Other");
			XmlNode subNode = XMLDocReader.GetChildNode(otherNode, "PresentationType");
			
			if (subNode != null)
			{
				ppsType = int.Parse(subNode.InnerText);
			}
			return ppsType;

		}
		public void SetPresentationType(int presType)
		{
			if (settingNode == null)
				return;

			XmlNode otherNode = settingsXmlDoc.GetNode("Other");
			XmlNode subNode = XMLDocReader.GetChildNode(otherNode, "PresentationType");

			if (subNode != null)
			{
				subNode.InnerText = presType.ToString(CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Returns false when no section is selected or Other/CreateHTML is missing.
		/// </summary>
		public bool GetCreateHTML()
		{
			bool retVal = false;
			if (settingNode == null)
				return (retVal);
			
			XmlNode otherNode = settingsXmlDoc.GetNode("Other");
			XmlNode subNode = XMLDocReader.GetChildNode(otherNode, "CreateHTML");

			if (subNode != null)
			{
				retVal = bool.Parse(subNode.InnerText);
			}
			return (retVal);
		}

		public void SetCreateHTML(bool createHTML)
		{
			if (settingNode == null)
				return;
			XmlNode otherNode = settingsXmlDoc.GetNode("Other");
			XmlNode subNode = XMLDocReader.GetChildNode(otherNode, "CreateHTML");

			if (subNode != null)
			{
				subNode.InnerText = createHTML.ToString().ToLower();
			}
		}

		/// <summary>
		/// Returns false when no section is selected or Other/ShowNavigationButton is missing.
		/// </summary>
		public bool GetShowNavigationButton()
		{
			bool retVal = false;
			if (settingNode == null)
				return (retVal);
			
			XmlNode otherNode = settingsXmlDoc.GetNode("Other");
			XmlNode subNode = XMLDocReader.GetChildNode(otherNode, "ShowNavigationButton");

			if (subNode != null)
			{
				retVal = bool.Parse(subNode.InnerText);
			}
			return (retVal);
		}

		public void SetShowNavigationButton(bool show)
		{
			if (settingNode == null)
				return;

			XmlNode otherNode = settingsXmlDoc.GetNode("Other");
			XmlNode subNode = XMLDocReader.GetChildNode(otherNode, "ShowNavigationButton");

			if (subNode != null)
			{
				subNode.InnerText = show.ToString().ToLower();
			}
		}

		/// <summary>
		/// Unlike the other Other-section getters, this one checks for a missing Other element and
		/// returns false in that case.
		/// </summary>
		public bool GetShowSaveAsInfoDlg()
		{
			bool show = false;
			if (settingNode == null)
				return (show);
			
			XmlNode otherNode = settingsXmlDoc.GetNode("Other");
			if (otherNode == null)
				return show;

			XmlNode subNode = XMLDocReader.GetChildNode(otherNode, NodeShowSaveAsInfoDlg);

			if (subNode != null)
			{
				show = bool.Parse(subNode.InnerText);
			}
			return (show);
		}

		public void SetShowSaveAsInfoDlg(bool show)
		{
			if (settingNode == null)
				return;

			XmlNode otherNode = settingsXmlDoc.GetNode("Other");
			XmlNode subNode = XMLDocReader.GetChildNode(otherNode, NodeShowSaveAsInfoDlg);

			if (subNode != null)
			{
				subNode.InnerText = show.ToString().ToLower();
			}
		}
		#endregion

		#region Registration
		/// <summary>
		/// Returns false when no section is selected or Registration/Registrade is missing.
		/// </summary>
		public bool GetRegistrade()
		{
			bool retVal = false;
			if (settingNode == null)
				return (retVal);
			
			XmlNode regNode = settingsXmlDoc.GetNode("Registration");
			XmlNode subNode = XMLDocReader.GetChildNode(regNode, "Registrade");

			if (subNode != null)
			{
				retVal = bool.Parse(subNode.InnerText);
			}
			return (retVal);
		}

		public void SetRegistrade(bool registrade)
		{
			if (settingNode == null)
				return;

			XmlNode regNode = settingsXmlDoc.GetNode("Registration");
			XmlNode subNode = XMLDocReader.GetChildNode(regNode, "Registrade");

			if (subNode != null)
			{
				subNode.InnerText = registrade.ToString().ToLower();
			}
		}

		/// <summary>
		/// Returns the FreeVerLicenseLink text, or an empty string if it is absent. This class has
		/// no setter for either link.
		/// </summary>
		public string GetFreeVerLicenseLink()
		{
			string retVal = "";
			if (settingNode == null)
				return (retVal);
			
			XmlNode regNode = settingsXmlDoc.GetNode("Registration");
			XmlNode subNode = XMLDocReader.GetChildNode(regNode, "FreeVerLicenseLink");

			if (subNode != null)
			{
				retVal = subNode.InnerText;
			}
			return (retVal);
		}
		public string GetFullVerLicenseLink()
		{
			string retVal = "";
			if (settingNode == null)
				return (retVal);
			
			XmlNode regNode = settingsXmlDoc.GetNode("Registration");
			XmlNode subNode = XMLDocReader.GetChildNode(regNode, "FullVerLicenseLink");

			if (subNode != null)
			{
				retVal = subNode.InnerText;
			}
			return (retVal);
		}

		#endregion
		/// <summary>
		/// Writes the whole document, every section, to settings.xml in a PowerFlashPoint folder
		/// under the user's application data directory rather than to the loaded path. It runs only
		/// if a file was loaded. CreateDirectory makes the folder first and does nothing if it
		/// already exists. Because the stored path is replaced, later ReloadSettings calls read
		/// this saved copy.
		/// </summary>
		public void SaveSettings()
		{
			if (settingsXMLDocFile != null)
			{
				settingsXMLDocFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+"\\PowerFlashPoint";
				System.IO.Directory.CreateDirectory(settingsXMLDocFile);
				settingsXMLDocFile += "\\settings.xml";
				settingsXmlDoc.SaveDocument(settingsXMLDocFile);
			}
		}
	}
}
