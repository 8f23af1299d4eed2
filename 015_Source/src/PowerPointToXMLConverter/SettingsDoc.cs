/*
 * Loads an XML settings file through XMLDocReader, picks either its "Current" or its "Default"
 * section as the working section, and offers typed getters and setters for elements under the
 * General, Audio, Video, Player, Output, Other and Registration groups of that section. The
 * working section is held twice, in settingNode and as the reader's CurrentNode, and every getter
 * and setter goes through that shared state. Callers must call LoadSettingsDoc first. They may
 * then switch sections with OperateOnDefaultSettings or OperateOnCurrentSettings, read or edit
 * values, and finally call SaveSettings. Setters change only the in-memory document and never
 * create missing elements. Getters fall back to defaults when nodes are absent, but those that
 * parse text throw on malformed values.
 */
using System;
using System.Xml;
using System.IO;
using System.Globalization;

using ZendaVik.Utils.XML;
using ZendaVik.Utils.ErrorTracker;
using ZendaVik.PowerFlashPointSDK.PFPGeneralFunctions;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip;
using ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007;
using ZendaVik.PowerFlashPointSDK.PFPXmlGenerator;
using System.Drawing;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{
    /// <summary>
    /// No locking is done, so the section chosen by one caller through OperateOnCurrentSettings or
    /// OperateOnDefaultSettings applies to every later call made on the same instance.
    /// </summary>
    public class SettingsDoc
    {
        /// <summary>
        /// The single reader that holds the loaded document. It is created once in the constructor
        /// and reused by every load, reload and save.
        /// </summary>
        XMLDocReader     settingsXmlDoc;
        /// <summary>
        /// Path of the file last loaded, or the AppData path after SaveSettings has run. It is null
        /// until LoadSettingsDoc succeeds, and ReloadSettings and SaveSettings both test it before
        /// acting.
        /// </summary>
        string           settingsXMLDocFile;

        /// <summary>
        /// Selected section node. It is null before any load, and each getter and setter returns
        /// its default or does nothing while it is null.
        /// </summary>
        System.Xml.XmlNode   settingNode;

        /// <summary>
        /// Only the reader is created here, with no document loaded, so all getters return their
        /// defaults until LoadSettingsDoc is called.
        /// </summary>
        public SettingsDoc()
        {
            settingsXmlDoc = new XMLDocReader();
        }

        /// <summary>
        /// Loads the file and then selects the "Current" section. Any earlier choice of the
        /// "Default" section is discarded.
        /// </summary>
        public void LoadSettingsDoc(string fileName)
        {
            settingsXmlDoc.LoadDocument(fileName);
            // The path is stored only after LoadDocument returns. If loading throws, the
            // previously stored path and section stay as they were.
            settingsXMLDocFile = fileName;
            OperateOnCurrentSettings();
        }

        public void ReloadSettings()
        {
            // Both null and the empty string count as "never loaded", which is the state a fresh
            // instance is in.
            if (settingsXMLDocFile == "" || settingsXMLDocFile == null)
                throw new Exception("Settings document path is empty.");

            // Reads again from the stored path, which after SaveSettings is the AppData copy and
            // not the file first loaded. The section then resets to "Current".
            settingsXmlDoc.LoadDocument(settingsXMLDocFile);
            OperateOnCurrentSettings();
        }

        /// <summary>
        /// Selects the "Current" section. The reader is moved back to the root first, so "Current"
        /// is found from the top of the document even when another section was selected before.
        /// </summary>
        public void OperateOnCurrentSettings()
        {
            settingsXmlDoc.SetRootAsCurrentNode();
            settingNode = settingsXmlDoc.GetNode("Current");
            // The field and the reader's CurrentNode must point at the same section. Getters test
            // the field but perform their lookups through the reader, which is why both are set
            // together.
            settingsXmlDoc.CurrentNode = settingNode;
        }

        /// <summary>
        /// Returns the Version element's text unparsed. The result is null when no section is
        /// selected or the element is missing.
        /// </summary>
        public string GetVersion()
        {
            string version = null;
            if (this.settingNode == null)
            {
                return version;
            }

            XmlNode node = this.settingsXmlDoc.GetNode("Version");
            if (node != null)
            {
                version = node.InnerText;
            }
            return version;
        }

        /// <summary>
        /// Reads the Compressed element directly under the selected section and returns its raw
        /// text, so the caller decides how to interpret it. The result is null when the section or
        /// element is missing.
        /// </summary>
        public string GetCompressed()
        {
            string compressed = null;
            if (this.settingNode == null)
            {
                return compressed;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Compressed");
            if (othersNode != null)
            {
                compressed = othersNode.InnerText;
            }
            return compressed;
        }

        /// <summary>
        /// Switches both the field and the reader to the "Default" section. From here on, getters
        /// read and setters write Default values until OperateOnCurrentSettings or a reload selects
        /// "Current" again.
        /// </summary>
        public void OperateOnDefaultSettings()
        {
            settingsXmlDoc.SetRootAsCurrentNode();
            settingNode = settingsXmlDoc.GetNode("Default");
            settingsXmlDoc.CurrentNode = settingNode;
        }

        /// <summary>
        /// Returns General/JpegQuality as raw text, for example "80" comes back as "80". The result
        /// is null if the section, General or the element is missing.
        /// </summary>
        public string GetJpegQuality()
        {
            string quality = null;
            if (this.settingNode == null)
            {
                return quality;
            }

            XmlNode generalNode = this.settingsXmlDoc.GetNode("General");
            if (generalNode != null)
            {
                XmlNode qNode = XMLDocReader.GetChildNode(generalNode, "JpegQuality");
                if (qNode != null)
                {
                    quality = qNode.InnerText;
                }
            }
            return quality;
        }

        /// <summary>
        /// Reads General/FrameRate as raw text. This element is separate from Video/FrameRate,
        /// which GetVideoFrameRate parses to an int.
        /// </summary>
        public string GetFlashMovieFrameRate()
        {
            string frameRate = null;
            if (this.settingNode == null)
            {
                return frameRate;
            }
            
            XmlNode generalNode = this.settingsXmlDoc.GetNode("General");
            if (generalNode != null)
            {
                XmlNode rateNode = XMLDocReader.GetChildNode(generalNode, "FrameRate");
                if (rateNode != null)
                {
                    frameRate = rateNode.InnerText;
                }
            }
            return frameRate;
        }

        /// <summary>
        /// Overwrites an output only when its element exists, so the values the caller passes in
        /// act as defaults. For example, if only R and G are present, blue and name keep the
        /// caller's values. Unlike the Color overload, this overload also reads Name.
        /// </summary>
        public void GetBackColor(ref string red, ref string green, ref string blue, ref string name)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode generalNode = this.settingsXmlDoc.GetNode("General");
            XmlNode backColorNode = XMLDocReader.GetChildNode(generalNode, "BackColor");
            
            if (backColorNode != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(backColorNode, "R");
                if (childNode != null)
                {
                    red = childNode.InnerText;
                }
                childNode = XMLDocReader.GetChildNode(backColorNode, "G");
                if (childNode != null)
                {
                    green = childNode.InnerText;
                }
                childNode = XMLDocReader.GetChildNode(backColorNode, "B");
                if (childNode != null)
                {
                    blue = childNode.InnerText;
                }
                childNode = XMLDocReader.GetChildNode(backColorNode, "Name");
                if (childNode != null)
                {
                    name = childNode.InnerText;
                }
            }
        }
        /// <summary>
        /// Each channel starts as "0", so a missing element contributes 0. For example, R=255, G
        /// missing and B=64 give FromArgb(255, 0, 64). Without a selected section, the default
        /// Color value is returned and nothing is parsed.
        /// </summary>
        public Color GetBackColor()
        {
            string red, green, blue;
            red  = green = blue = "0";

            Color color=new Color();
            if (this.settingNode == null)
            {
                return color;
            }

            XmlNode generalNode = this.settingsXmlDoc.GetNode("General");
            XmlNode backColorNode = XMLDocReader.GetChildNode(generalNode, "BackColor");

            if (backColorNode != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(backColorNode, "R");
                if (childNode != null)
                {
                    red = childNode.InnerText;
                }
                childNode = XMLDocReader.GetChildNode(backColorNode, "G");
                if (childNode != null)
                {
                    green = childNode.InnerText;
                }
                childNode = XMLDocReader.GetChildNode(backColorNode, "B");
                if (childNode != null)
                {
                    blue = childNode.InnerText;
                }
            }

            // int.Parse throws FormatException on non-numeric text, and FromArgb throws
            // ArgumentException for any channel outside 0 to 255. The three-argument form makes
            // the colour fully opaque (alpha 255).
            color = System.Drawing.Color.FromArgb(
                int.Parse(red), int.Parse(green), int.Parse(blue));

            return color;
        }
        /// <summary>
        /// The text of the IncludeHiddenSlides element is stored unchanged into
        /// dontIncludeHiddenSlides. In this code the element therefore carries the "don't include"
        /// meaning, which matches what SetSlideShowOptions writes. bool.Parse accepts "true" or
        /// "false" in any letter case and throws on anything else.
        /// </summary>
        public void GetSlideShowOptions(ref bool dontIncludeHiddenSlides, ref bool showPoweredLink, ref bool includeSlideTran)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode generalNode = this.settingsXmlDoc.GetNode("General");
            XmlNode slideShowOptionNode = XMLDocReader.GetChildNode(generalNode, "SlideShowOption");

            if (slideShowOptionNode != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(slideShowOptionNode, "IncludeHiddenSlides");
                if (childNode != null)
                {
                    dontIncludeHiddenSlides = bool.Parse(childNode.InnerText);
                }
                childNode = XMLDocReader.GetChildNode(slideShowOptionNode, "ShowPoweredLink");
                if (childNode != null)
                {
                    showPoweredLink = bool.Parse(childNode.InnerText);
                }
                childNode = XMLDocReader.GetChildNode(slideShowOptionNode, "IncludeTransition");
                if (childNode != null)
                {
                    includeSlideTran = bool.Parse(childNode.InnerText);
                }
            }
        }
        /// <summary>
        /// Returns General/SlideShowOption/IncludeTransition, or false when the section, the option
        /// group or the element is missing.
        /// </summary>
        public bool GetIncludeSlideTransition()
        {
            bool includeSlideTran = false;
            bool defaultValue = false;
            if (this.settingNode == null)
            {
                return defaultValue;
            }

            XmlNode generalNode = this.settingsXmlDoc.GetNode("General");
            XmlNode slideShowOptionNode = XMLDocReader.GetChildNode(generalNode, "SlideShowOption");

            if (slideShowOptionNode != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(slideShowOptionNode, "IncludeTransition");
                if (childNode != null)
                {
                    includeSlideTran = bool.Parse(childNode.InnerText);
                }
            }

            return includeSlideTran;
        }
        /// <summary>
        /// Reads General/SlideShowOption/ShowPoweredLink. This is a different element from
        /// Player/ShowPoweredLink, which GetShowPoweredLogoInPlayer reads.
        /// </summary>
        public bool GetShowPoweredLinkInLastSlide()
        {
            bool showPoweredLink = false;
            if (this.settingNode == null)
            {
                return showPoweredLink;
            }

            XmlNode generalNode = this.settingsXmlDoc.GetNode("General");
            XmlNode slideShowOptionNode = XMLDocReader.GetChildNode(generalNode, "SlideShowOption");

            if (slideShowOptionNode != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(slideShowOptionNode, "ShowPoweredLink");
                if (childNode != null)
                {
                    showPoweredLink = bool.Parse(childNode.InnerText);
                }
            }

            return showPoweredLink;
        }
        /// <summary>
        /// Reads the same IncludeHiddenSlides element as GetSlideShowOptions but returns its
        /// negation. Element "true" means don't include, so the method returns false. Element
        /// "false" or a missing element returns true.
        /// </summary>
        public bool GetIncludeHiddenSlides()
        {
            bool dontIncludeHiddenSlides = false;

            if (this.settingNode == null)
            {
                // With no section selected, this returns false directly without the negation
                // below. That is the opposite of what a missing element returns.
                return dontIncludeHiddenSlides;
            }

            XmlNode generalNode = this.settingsXmlDoc.GetNode("General");
            XmlNode slideShowOptionNode = XMLDocReader.GetChildNode(generalNode, "SlideShowOption");

            if (slideShowOptionNode != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(slideShowOptionNode, "IncludeHiddenSlides");
                if (childNode != null)
                {
                    dontIncludeHiddenSlides = bool.Parse(childNode.InnerText);
                }
            }

            // The negation turns the stored "don't include" flag into an "include" answer. For
            // example, SetSlideShowOptions(true, ...) followed by this call yields false.
            return !dontIncludeHiddenSlides;
        }

        /// <summary>
        /// Audio/BitRate is parsed with int.Parse, which throws on non-numeric text, and SterioMode
        /// is returned raw. A missing element leaves the caller's ref value unchanged.
        /// </summary>
        public void GetAudioSettings(ref int bitRate, ref string mode)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode audioNode = this.settingsXmlDoc.GetNode("Audio");
            XmlNode bitRateNode = XMLDocReader.GetChildNode(audioNode, "BitRate");
            if (bitRateNode != null)
            {
                bitRate = int.Parse(bitRateNode.InnerText);
            }
            // The same local variable is reused for the SterioMode element. Only the element name
            // changes between the two lookups.
            bitRateNode = XMLDocReader.GetChildNode(audioNode, "SterioMode");
            if (bitRateNode != null)
            {
                mode = bitRateNode.InnerText;
            }
        }

        /// <summary>
        /// Returns 0 both when no section is selected and when Video/FrameRate is missing, so
        /// callers cannot tell those cases apart from a stored "0".
        /// </summary>
        public int GetVideoFrameRate()
        {
            string vfr = "0";
            if (this.settingNode == null)
            {
                return 0;
            }
            XmlNode videoNode = this.settingsXmlDoc.GetNode("Video");
            XmlNode frameRateNode = XMLDocReader.GetChildNode(videoNode, "FrameRate");
            if (frameRateNode != null)
            {
                vfr = frameRateNode.InnerText;
            }
            return int.Parse(vfr); 
        }
    
        /// <summary>
        /// Returns Player/Skin. The fallback here is the empty string, unlike GetVersion and
        /// GetCompressed, which fall back to null.
        /// </summary>
        public string GetPlayerSkin()
        {
            string skin = "";
            if (this.settingNode == null)
            {
                return skin;
            }

            XmlNode playerNode = this.settingsXmlDoc.GetNode("Player");
            XmlNode posTextNode = XMLDocReader.GetChildNode(playerNode, "Skin");
            if (posTextNode != null)
            {
                skin = posTextNode.InnerText;
            }
            return skin;
        }

        /// <summary>
        /// Changes the Skin text in memory only. If the element is missing, nothing is added. The
        /// change reaches disk only through SaveSettings.
        /// </summary>
        public void SetPlayerSkin(string skinName)
        {
             if (this.settingNode == null)
            {
                return;
            }

            XmlNode playerNode = this.settingsXmlDoc.GetNode("Player");
            XmlNode posTextNode = XMLDocReader.GetChildNode(playerNode, "Skin");
            if (posTextNode != null)
            {
                posTextNode.InnerText = skinName;
            }
        }

        /// <summary>
        /// Reads Player/ShowPoweredLink, which is independent of the same-named element under
        /// General/SlideShowOption.
        /// </summary>
        public bool GetShowPoweredLogoInPlayer()
        {
            bool showLogo = false;
            if (this.settingNode == null)
            {
                return showLogo;
            }

            XmlNode playerNode = this.settingsXmlDoc.GetNode("Player");
            XmlNode logoNode = XMLDocReader.GetChildNode(playerNode, "ShowPoweredLink");
            if (logoNode != null)
            {
                showLogo = bool.Parse(logoNode.InnerText);
            }
            return showLogo;
        }

        /// <summary>
        /// Reads Player/Prompt and Player/ShowPoweredLink separately. Each ref value is overwritten
        /// only when its element exists, and bool.Parse throws on text other than true or false.
        /// </summary>
        public void GetPlayerSettings(ref bool promptForPlayer, ref bool showPoweredLink)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode playerNode = this.settingsXmlDoc.GetNode("Player");
            XmlNode pfpNode = XMLDocReader.GetChildNode(playerNode, "Prompt");
            if (pfpNode != null)
            {
                promptForPlayer = bool.Parse(pfpNode.InnerText);
            }

            pfpNode = XMLDocReader.GetChildNode(playerNode, "ShowPoweredLink");
            if (pfpNode != null)
            {
                showPoweredLink = bool.Parse(pfpNode.InnerText);
            }
        }

        /// <summary>
        /// Returns Output/CustomAnimBehavior as raw text, or the empty string when the section or
        /// element is missing.
        /// </summary>
        public string GetCustomAnimationBehavior()
        {
            string customAnimBehaviour="";
             if (this.settingNode == null)
            {
                return customAnimBehaviour;
            }

            XmlNode outputNode = this.settingsXmlDoc.GetNode("Output");
            XmlNode animation = XMLDocReader.GetChildNode(outputNode, "CustomAnimBehavior");
            if (animation != null)
            {
                customAnimBehaviour = animation.InnerText;
            }
            return customAnimBehaviour;
        }
    
        /// <summary>
        /// Reads Output/AdditionalFeatures/PromptForHTML, which is the same element that
        /// GetOutputAdditionalFeatures fills into its last ref argument.
        /// </summary>
        public bool GetPromptForHTMLCreationChecked()
        {
            bool promptForHTMLCreation = false;
            if (this.settingNode == null)
            {
                return promptForHTMLCreation;
            }

            XmlNode outputNode = this.settingsXmlDoc.GetNode("Output");
            XmlNode additionalFeatures = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (additionalFeatures != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(additionalFeatures, "PromptForHTML");
                if (childNode != null)
                {
                    promptForHTMLCreation = bool.Parse(childNode.InnerText); 
                }
            }
            return promptForHTMLCreation;
        }

        /// <summary>
        /// Writes lowercase "true" or "false". bool.ToString gives "True" or "False", and ToLower
        /// converts it. bool.Parse reads either form back.
        /// </summary>
        public void SetPromptForHTMLCreationChecked(bool promptForHTMLCreation)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode outputNode = this.settingsXmlDoc.GetNode("Output");
            XmlNode additionalFeatures = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (additionalFeatures != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(additionalFeatures, "PromptForHTML");
                if (childNode != null)
                {
                    childNode.InnerText = promptForHTMLCreation.ToString(CultureInfo.InvariantCulture).ToLower();
                }
            }
        }

        /// <summary>
        /// Fills four flags from Output/AdditionalFeatures. A missing element leaves the
        /// corresponding ref argument at the value the caller passed in.
        /// </summary>
        public void GetOutputAdditionalFeatures(ref bool hideBgButton, ref bool createSingleSWFperSlide, ref bool createCDPackage, ref bool promptForHTMLCreation)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode outputNode = this.settingsXmlDoc.GetNode("Output");
            XmlNode additionalFeatures = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (additionalFeatures != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(additionalFeatures, "HideBgButton");
                if (childNode != null)
                {
                    hideBgButton = bool.Parse(childNode.InnerText);
                }
                childNode = XMLDocReader.GetChildNode(additionalFeatures, "SingleSWFperSlide");
                if (childNode != null)
                {
                    createSingleSWFperSlide = bool.Parse(childNode.InnerText);
                }
                childNode = XMLDocReader.GetChildNode(additionalFeatures, "PackageForCD");
                if (childNode != null)
                {
                    createCDPackage = bool.Parse(childNode.InnerText);
                }
                childNode = XMLDocReader.GetChildNode(additionalFeatures, "PromptForHTML");
                if (childNode != null)
                {
                    promptForHTMLCreation = bool.Parse(childNode.InnerText);
                }
            }
        }

        /// <summary>
        /// Returns Output/AdditionalFeatures/PackageForCD, or false when any node on that path is
        /// missing.
        /// </summary>
        public bool GetCreatePackageForCD()
        {
            bool createCDPackage = false;
            if (this.settingNode == null)
            {
                return createCDPackage;
            }

            XmlNode outputNode = this.settingsXmlDoc.GetNode("Output");
            XmlNode additionalFeatures = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (additionalFeatures != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(additionalFeatures, "PackageForCD");
                if (childNode != null)
                {
                    createCDPackage = bool.Parse(childNode.InnerText);
                }
            }
            return createCDPackage;
        }

        /// <summary>
        /// Returns Output/AdditionalFeatures/SingleSWFperSlide, or false when any node on that path
        /// is missing.
        /// </summary>
        public bool GetCreateSingleSWFPerSlide()
        {
            bool createSingleSWF = false;
            if (this.settingNode == null)
            {
                return createSingleSWF;
            }

            XmlNode outputNode = this.settingsXmlDoc.GetNode("Output");
            XmlNode additionalFeatures = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (additionalFeatures != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(additionalFeatures, "SingleSWFperSlide");
                if (childNode != null)
                {
                    createSingleSWF = bool.Parse(childNode.InnerText);
                }
            }
            return createSingleSWF;
        }

        /// <summary>
        /// Returns Output/AdditionalFeatures/HideBgButton, or false when any node on that path is
        /// missing.
        /// </summary>
        public bool GetHideBackgroundButton()
        {
            bool hideBgButton = false;
            if (this.settingNode == null)
            {
                return hideBgButton;
            }

            XmlNode outputNode = this.settingsXmlDoc.GetNode("Output");
            XmlNode additionalFeatures = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (additionalFeatures != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(additionalFeatures, "HideBgButton");
                if (childNode != null)
                {
                    hideBgButton = bool.Parse(childNode.InnerText);
                }
            }
            return hideBgButton;
        }

        /// <summary>
        /// Writes "True" or "False" without lowercasing, while SetOutputAdditionalFeatures writes
        /// the lowercase form to the same element. Both read back correctly because bool.Parse
        /// ignores case.
        /// </summary>
        public void SetHideBackgroundButton(bool hideBgButton)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode outputNode = this.settingsXmlDoc.GetNode("Output");
            XmlNode additionalFeatures = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (additionalFeatures != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(additionalFeatures, "HideBgButton");
                if (childNode != null)
                {
                    childNode.InnerText = hideBgButton.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        #region Setters

        /// <summary>
        /// Stores the given string verbatim with no validation. GetFlashMovieFrameRate hands back
        /// exactly this text.
        /// </summary>
        public void SetFlashMovieFrameRate(string frameRate)
        {
            if (this.settingNode == null)
            {
                return;
            }
            
            XmlNode generalNode = this.settingsXmlDoc.GetNode("General");
            if (generalNode != null)
            {
                XmlNode rateNode = XMLDocReader.GetChildNode(generalNode, "FrameRate");
                if (rateNode != null)
                {
                    rateNode.InnerText = frameRate;
                }
            }
        }
        /// <summary>
        /// Stores the given string verbatim with no range check. GetJpegQuality returns it
        /// unchanged.
        /// </summary>
        public void SetJpegQuality(string jpegQuality)
        {
            if (this.settingNode == null)
            {
                return;
            }
            
            XmlNode generalNode = this.settingsXmlDoc.GetNode("General");
            if (generalNode != null)
            {
                XmlNode qualityNode = XMLDocReader.GetChildNode(generalNode, "JpegQuality");
                if (qualityNode != null)
                {
                    qualityNode.InnerText = jpegQuality;
                }
            }
        }
        /// <summary>
        /// Writes the four strings verbatim. The Color overload of GetBackColor later parses R, G
        /// and B with int.Parse, so non-numeric or out-of-range text written here makes that
        /// overload throw. The ref overload returns such text as-is.
        /// </summary>
        public void SetBackColor(string red, string green, string blue, string name)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode generalNode = this.settingsXmlDoc.GetNode("General");
            XmlNode backColorNode = XMLDocReader.GetChildNode(generalNode, "BackColor");

            if (backColorNode != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(backColorNode, "R");
                if (childNode != null)
                {
                    childNode.InnerText = red;
                }
                childNode = XMLDocReader.GetChildNode(backColorNode, "G");
                if (childNode != null)
                {
                    childNode.InnerText = green;
                }
                childNode = XMLDocReader.GetChildNode(backColorNode, "B");
                if (childNode != null)
                {
                    childNode.InnerText = blue;
                }
                childNode = XMLDocReader.GetChildNode(backColorNode, "Name");
                if (childNode != null)
                {
                    childNode.InnerText = name;
                }
            }
        }
        
        /// <summary>
        /// The first argument is written to the IncludeHiddenSlides element, so passing true means
        /// hidden slides are excluded. After this call GetIncludeHiddenSlides returns the negation
        /// of that argument.
        /// </summary>
        public void SetSlideShowOptions(
                    bool dontIncludeHiddenSlides,
                    bool showPoweredLink,
                    bool includeSlideTran)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode generalNode = this.settingsXmlDoc.GetNode("General");
            XmlNode slideShowOptionNode = XMLDocReader.GetChildNode(generalNode, "SlideShowOption");

            if (slideShowOptionNode != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(slideShowOptionNode, "IncludeHiddenSlides");
                if (childNode != null)
                {
                    childNode.InnerText = dontIncludeHiddenSlides.ToString(CultureInfo.InvariantCulture).ToLower();
                }
                childNode = XMLDocReader.GetChildNode(slideShowOptionNode, "ShowPoweredLink");
                if (childNode != null)
                {
                    childNode.InnerText = showPoweredLink.ToString(CultureInfo.InvariantCulture).ToLower();
                }
                childNode = XMLDocReader.GetChildNode(slideShowOptionNode, "IncludeTransition");
                if (childNode != null)
                {
                    childNode.InnerText = includeSlideTran.ToString(CultureInfo.InvariantCulture).ToLower();
                }
            }
        }

        /// <summary>
        /// The bit rate is formatted with the invariant culture, for example 128 becomes "128", so
        /// GetAudioSettings can parse it back. The mode string is stored as given.
        /// </summary>
        public void SetAudioSettings(int bitRate, string mode)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode audioNode = this.settingsXmlDoc.GetNode("Audio");
            
            XmlNode bitRateNode = XMLDocReader.GetChildNode(audioNode, "BitRate");
            if (bitRateNode != null)
            {
                bitRateNode.InnerText = bitRate.ToString(CultureInfo.InvariantCulture);
            }

            bitRateNode = XMLDocReader.GetChildNode(audioNode, "SterioMode");
            if (bitRateNode != null)
            {
                bitRateNode.InnerText = mode;
            }
        }
        /// <summary>
        /// Writes Video/FrameRate in invariant digits. GetVideoFrameRate parses it back as an int.
        /// </summary>
        public void SetVideoFrameRate(int frameRate)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode videoNode = this.settingsXmlDoc.GetNode("Video");
            XmlNode frameRateNode = XMLDocReader.GetChildNode(videoNode, "FrameRate");

            if (frameRateNode != null)
            {
                frameRateNode.InnerText = frameRate.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Updates Prompt, ShowPoweredLink and Skin under Player independently. Any missing element
        /// is skipped while the others are still written.
        /// </summary>
        public void SetPlayerSettings(bool promptForPlayer, bool showPoweredLink, string skinName)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode playerNode = this.settingsXmlDoc.GetNode("Player");
            
            XmlNode pfpNode = XMLDocReader.GetChildNode(playerNode, "Prompt");
            if (pfpNode != null)
            {
                pfpNode.InnerText = promptForPlayer.ToString(CultureInfo.InvariantCulture).ToLower();
            }

            pfpNode = XMLDocReader.GetChildNode(playerNode, "ShowPoweredLink");
            if (pfpNode != null)
            {
                pfpNode.InnerText = showPoweredLink.ToString(CultureInfo.InvariantCulture).ToLower();
            }

            pfpNode = XMLDocReader.GetChildNode(playerNode, "Skin");
            if (pfpNode != null)
            {
                pfpNode.InnerText = skinName;
            }
        }

        /// <summary>
        /// Touches only Player/Prompt. ShowPoweredLink and Skin keep their current text.
        /// </summary>
        public void SetPlayerPromptOption(bool promptForPlayer)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode playerNode = this.settingsXmlDoc.GetNode("Player");

            XmlNode pfpNode = XMLDocReader.GetChildNode(playerNode, "Prompt");
            if (pfpNode != null)
            {
                pfpNode.InnerText = promptForPlayer.ToString(CultureInfo.InvariantCulture).ToLower();
            }
        }

        /// <summary>
        /// Stores the behaviour string verbatim under Output/CustomAnimBehavior.
        /// GetCustomAnimationBehavior returns it unchanged.
        /// </summary>
        public void SetCustomAnimationBehavior(string behaviour)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode outputNode = this.settingsXmlDoc.GetNode("Output");
            XmlNode animation = XMLDocReader.GetChildNode(outputNode, "CustomAnimBehavior");
            if (animation != null)
            {
                animation.InnerText = behaviour;
            }
        }

        /// <summary>
        /// The elements are written in a different order from the parameters. Each lookup is
        /// independent, so the order has no effect, and any missing element is simply skipped.
        /// </summary>
        public void SetOutputAdditionalFeatures(bool hideBgButton, bool createSingleSWFperSlide, bool createCDPackage, bool promptForHTMLCreation)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode outputNode = this.settingsXmlDoc.GetNode("Output");
            XmlNode additionalFeatures = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (additionalFeatures != null)
            {
                XmlNode childNode = XMLDocReader.GetChildNode(additionalFeatures, "SingleSWFperSlide");
                if (childNode != null)
                {
                    childNode.InnerText = createSingleSWFperSlide.ToString(CultureInfo.InvariantCulture).ToLower();
                }
                childNode = XMLDocReader.GetChildNode(additionalFeatures, "PackageForCD");
                if (childNode != null)
                {
                    childNode.InnerText = createCDPackage.ToString(CultureInfo.InvariantCulture).ToLower();
                }
                childNode = XMLDocReader.GetChildNode(additionalFeatures, "PromptForHTML");
                if (childNode != null)
                {
                    childNode.InnerText = promptForHTMLCreation.ToString(CultureInfo.InvariantCulture).ToLower();
                }
                childNode = XMLDocReader.GetChildNode(additionalFeatures, "HideBgButton");
                if (childNode != null)
                {
                    childNode.InnerText = hideBgButton.ToString(CultureInfo.InvariantCulture).ToLower();
                }
            }
        }

        /// <summary>
        /// Returns -1 when no section is selected, but 0 when Other/PresentationType is missing, so
        /// the two cases can be told apart. int.Parse throws on non-numeric text.
        /// </summary>
        public int GetPresentationType()
        {
            int presType = 0;
            if (this.settingNode == null)
            {
                return -1;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Other");
            XmlNode presTypeNode = XMLDocReader.GetChildNode(othersNode, "PresentationType");
            if (presTypeNode != null)
            {
                presType = int.Parse(presTypeNode.InnerText);
            }
            return presType;
        }

        /// <summary>
        /// Writes the type number in invariant digits so GetPresentationType can parse it back.
        /// </summary>
        public void SetPresentationType(int presType)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Other");
            XmlNode presTypeNode = XMLDocReader.GetChildNode(othersNode, "PresentationType");
            if (presTypeNode != null)
            {
                presTypeNode.InnerText = presType.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Returns Other/CreateHTML, or false when it is missing. Text other than true or false
        /// throws.
        /// </summary>
        public bool GetCreateHTML()
        {
            bool createHTML = false;
            if (this.settingNode == null)
            {
                return createHTML;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Other");
            XmlNode createHTMLNode = XMLDocReader.GetChildNode(othersNode, "CreateHTML");
            if (createHTMLNode != null)
            {
                createHTML = bool.Parse(createHTMLNode.InnerText);
            }
            return createHTML;
        }

        /// <summary>
        /// Writes lowercase "true" or "false" to Other/CreateHTML only if that element already
        /// exists.
        /// </summary>
        public void SetCreateHTML(bool createHTML)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Other");
            XmlNode createHTMLNode = XMLDocReader.GetChildNode(othersNode, "CreateHTML");
            if (createHTMLNode != null)
            {
                createHTMLNode.InnerText = createHTML.ToString(CultureInfo.InvariantCulture).ToLower();
            }
        }

        /// <summary>
        /// Returns Other/ShowNavigationButton, or false when the section or element is missing.
        /// </summary>
        public bool GetShowNavigationButton()
        {
            bool show = false;
            if (this.settingNode == null)
            {
                return show;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Other");
            XmlNode showNode = XMLDocReader.GetChildNode(othersNode, "ShowNavigationButton");
            if (showNode != null)
            {
                show = bool.Parse(showNode.InnerText);
            }
            return show;
        }

        /// <summary>
        /// Writes lowercase "true" or "false". If the element is absent, the call changes nothing.
        /// </summary>
        public void SetShowNavigationButton(bool show)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Other");
            XmlNode showNode = XMLDocReader.GetChildNode(othersNode, "ShowNavigationButton");
            if (showNode != null)
            {
                showNode.InnerText = show.ToString(CultureInfo.InvariantCulture).ToLower();
            }
        }

        /// <summary>
        /// The element name is shared by the getter and setter below, and it is public so other
        /// code can refer to the same element.
        /// </summary>
        public const string NodeShowSaveAsInfoDlg = "ShowSaveAsInfoDlg";

        /// <summary>
        /// Returns false when no section is selected, when Other is absent, or when the element is
        /// absent. Text other than true or false throws.
        /// </summary>
        public bool GetShowSaveAsInfoDlg()
        {
            bool show = false;
            if (this.settingNode == null)
            {
                return show;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Other");
            if (othersNode == null)
            {
                // older version of settings doesn't have this node
                return show;
            }

            XmlNode showNode = XMLDocReader.GetChildNode(othersNode, NodeShowSaveAsInfoDlg);
            if (showNode != null)
            {
                show = bool.Parse(showNode.InnerText);
            }
            return show;
        }

        /// <summary>
        /// If the loaded file lacks this element, the call changes nothing, and
        /// GetShowSaveAsInfoDlg keeps returning false.
        /// </summary>
        public void SetShowSaveAsInfoDlg(bool show)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Other");
            XmlNode showNode = XMLDocReader.GetChildNode(othersNode, NodeShowSaveAsInfoDlg);
            if (showNode != null)
            {
                showNode.InnerText = show.ToString(CultureInfo.InvariantCulture).ToLower();
            }
        }

        /// <summary>
        /// Reads Registration/Registrade with bool.Parse, returning false when the section or
        /// element is missing.
        /// </summary>
        public bool GetRegistrade()
        {
            bool Registrade = false;
            if (this.settingNode == null)
            {
                return Registrade;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Registration");
            XmlNode registradeNode = XMLDocReader.GetChildNode(othersNode, "Registrade");
            if (registradeNode != null)
            {
                Registrade = bool.Parse(registradeNode.InnerText);
            }
            return Registrade;
        }

        /// <summary>
        /// Writes lowercase "true" or "false" to Registration/Registrade. The change is kept in
        /// memory until SaveSettings.
        /// </summary>
        public void SetRegistrade(bool registrade)
        {
            if (this.settingNode == null)
            {
                return;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Registration");
            XmlNode registradeNode = XMLDocReader.GetChildNode(othersNode, "Registrade");
            if (registradeNode != null)
            {
                registradeNode.InnerText = registrade.ToString(CultureInfo.InvariantCulture).ToLower();
            }
        }

        /// <summary>
        /// Returns the text of Registration/FreeVerLicenseLink unparsed, or the empty string when
        /// it is missing.
        /// </summary>
        public string GetFreeVerLicenseLink()
        {
            string FreeVerLicenseLink = "";
            if (this.settingNode == null)
            {
                return FreeVerLicenseLink;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Registration");
            XmlNode FreeVerLicenseLinkNode = XMLDocReader.GetChildNode(othersNode, "FreeVerLicenseLink");
            if (FreeVerLicenseLinkNode != null)
            {
                FreeVerLicenseLink = FreeVerLicenseLinkNode.InnerText;
            }
            return FreeVerLicenseLink;
        }

        /// <summary>
        /// Returns the text of Registration/FullVerLicenseLink unparsed, or the empty string when
        /// it is missing.
        /// </summary>
        public string GetFullVerLicenseLink()
        {
            string LicenseLink = "";
            if (this.settingNode == null)
            {
                return LicenseLink;
            }

            XmlNode othersNode = this.settingsXmlDoc.GetNode("Registration");
            XmlNode LicenseLinkNode = XMLDocReader.GetChildNode(othersNode, "FullVerLicenseLink");
            if (LicenseLinkNode != null)
            {
                LicenseLink = LicenseLinkNode.InnerText;
            }
            return LicenseLink;
        }

        #endregion

        /// <summary>
        /// Does nothing until a file has been loaded. Afterwards it writes the reader's document,
        /// including edits made in either section, to ApplicationData\PowerFlashPoint\settings.xml
        /// rather than to the file originally loaded.
        /// </summary>
        public void SaveSettings()
        {
            if (this.settingsXMLDocFile != null)
            {
                //Save settings to AppData/PowerFlashPoint location
                //that's why we are constructing the file path again.
                this.settingsXMLDocFile =
                  Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                    + @"\PowerFlashPoint";
                // CreateDirectory returns without error when the folder already exists. It is
                // needed the first time, when the folder may be absent and the save would
                // otherwise fail.
                Directory.CreateDirectory(this.settingsXMLDocFile);
                // The field now holds the AppData path permanently, so later ReloadSettings or
                // SaveSettings calls use this copy instead of the file first loaded.
                this.settingsXMLDocFile += @"\" + "settings.xml";

                this.settingsXmlDoc.SaveDocument(this.settingsXMLDocFile);
            }
        }
    }
}
