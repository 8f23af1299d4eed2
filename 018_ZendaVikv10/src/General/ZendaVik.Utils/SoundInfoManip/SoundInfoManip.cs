/*
 * Builds an in-memory table of sound settings for a published set of slide HTML pages, keyed by a
 * running sound number. LoadAllSoundsInfoFromSlideHTMLS reads index.html, finds each slideN.html
 * reference and hands each page to LoadSoundsInfoFromThisSlideHTML. That method pulls the adkData
 * root fragments out of the page as XML, makes one SoundInfo per child node of the root and fills
 * it from the node's attributes. A second scan of the same page collects shape entries, and each
 * sound's adkSeq value is ranked against them to get its sequence position. The counter and the
 * sorted list persist across calls, so the lookup methods only see sounds already loaded through
 * this instance, in load order.
 */
using System;
using System.Collections;
using System.Xml;
using System.Text.RegularExpressions;
using System.IO;

using ZendaVik.Utils.GeneralFunctions;
using SoundInfo = ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip.SoundInfo;

namespace ZendaVik.Utils.SoundInfoManip
{
    public class SoundInfoManip
    {
        /// <summary>
        /// Maps soundIndex (starting at 1) to SoundInfo. The keys come from a counter that only
        /// rises, so position i holds the sound numbered i + 1. When slides are loaded in ascending
        /// slide order, slide indices also rise with position, and the early exits in the lookups
        /// below rely on this.
        /// </summary>
        SortedList allSoundsInfo;

        /// <summary>
        /// Running total of sounds read by this instance; it supplies each new key and is never
        /// reset, so loading the same slide twice adds its sounds again under new numbers.
        /// </summary>
        int _soundsCount;

        public SoundInfoManip()
        {
            _soundsCount = 0;

            allSoundsInfo = new SortedList();
        }

        public void LoadAllSoundsInfoFromSlideHTMLS(string publishedFolderPath)
        {
            string slideHTMLFilePath;
            string indexHTMLFile;
            string fileContents = "";
            int slideIndex = 1;

            GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref publishedFolderPath);

            indexHTMLFile = publishedFolderPath + "index.html";

            if (File.Exists(indexHTMLFile))
            {
                StreamReader streamReader = File.OpenText(indexHTMLFile);
                fileContents = streamReader.ReadToEnd();
                streamReader.Close();

                // Each occurrence in index.html, in text order, becomes the next slide. slideIndex
                // counts matches and is not taken from the digits in the file name, so if
                // slide3.html appears first it is loaded as slide 1, and a name listed twice is
                // loaded twice.
                Regex regex = new Regex("slide\\d{1,}.html");

                Match match = regex.Match(fileContents);

                while (match.Success)
                {
                    slideHTMLFilePath = publishedFolderPath + match.Value;

                    // slideIndex advances even when the slide file is missing, so later slides
                    // keep their positions.
                    bool retVal = LoadSoundsInfoFromThisSlideHTML(slideHTMLFilePath, slideIndex++);

                    match = match.NextMatch();
                }
            }
        }

        private bool IsSoundRepeatCountFile(string repeatCount)
        {
            bool retVal = false;

            // Only plain digit strings pass, e.g. "3" but not "3.5", "-1" or "".
            Regex regex = new Regex("^\\d{1,}$");

            if (regex.IsMatch(repeatCount))
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Looks for an adkdata tag whose shapeName equals the given name, then takes the S-number
        /// from its shapeLocalID attribute, so shapeLocalID="S42" yields "S42". Returns "" when
        /// either step finds nothing. The name is placed into the pattern as is.
        /// </summary>
        private string GetShapeIDFromShapeName(string restOfFileContents, string shapeName)
        {
            string retVal = "";

            // Find the first <adkdata tag
            Regex regex = new Regex("<adkdata.+shapeName=\"" + shapeName + "\" {0,}/{0,}>");

            Match match = regex.Match(restOfFileContents);

            if (match.Success)
            {
                string shapeInfoStr = match.Value;

                regex = new Regex("shapeLocalID=\"S[0-9]{1,}\"");

                match = regex.Match(shapeInfoStr);

                if (match.Success)
                {
                    regex = new Regex("S\\d{1,}");

                    match = regex.Match(match.Value);

                    if (match.Success)
                    {
                        retVal = match.Value;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns false without adding anything when the file is missing or holds no adkDataRoot
        /// data. Otherwise each child node of the wrapped root becomes one sound, appended to
        /// allSoundsInfo, and the method returns true.
        /// </summary>
        public bool LoadSoundsInfoFromThisSlideHTML(string slideHTMLFile, int slideIndex)
        {
            string matchStr = "";
            string restOfFileContents = "";

            if (!File.Exists(slideHTMLFile))
            {
                return false;
            }

            StreamReader streamReader = File.OpenText(slideHTMLFile);
            string fileContents = streamReader.ReadToEnd();
            streamReader.Close();

            matchStr = GetAdkRootNodeMatchString(fileContents);

            if (matchStr == null)
            {
                //return to prevent crash when we couldn't properly extract the <adkDataRoot> tag and data from the slide html file
                return false;
            }

            // restOfFileContents collects the shape entries used to rank sequence positions;
            // Find_8_3_SoundsMatcher runs only when this first search yields null or "".
            restOfFileContents = Find_8_9_10_3_SoundsMatcher(fileContents, matchStr);

            if (restOfFileContents == null || restOfFileContents == "")
            {
                restOfFileContents = Find_8_3_SoundsMatcher(fileContents, matchStr);
            }

            XmlDocument xmlDoc = new XmlDocument();
            // LoadXml throws if the joined fragments are not well-formed XML, which stops this
            // slide and, through the caller, the whole load.
            xmlDoc.LoadXml(matchStr);

            XmlNode childNode, attributeNode;

            int soundsCount = xmlDoc.DocumentElement.ChildNodes.Count;

            string mainSequanceIdAttrStr = "";
            string srcShapeIDAttrStr = "";

            for (int i = 0; i < soundsCount; i++)
            {
                SoundInfo soundInfo = new SoundInfo();
                childNode = xmlDoc.DocumentElement.ChildNodes.Item(i);


                // soundIndex counts across all slides, not per slide: the third sound read
                // overall, sitting on slide 2, becomes "snd2_3".
                soundInfo.soundIndex = ++_soundsCount;
                soundInfo.soundObjectNameForACScript = "snd" + slideIndex.ToString() + "_" + soundInfo.soundIndex.ToString();
                soundInfo.slideIndex = slideIndex;


                attributeNode = childNode.Attributes.GetNamedItem("adkFName");

                if (attributeNode != null)
                {
                    soundInfo.soundFilename = attributeNode.Value;
                }

                attributeNode = childNode.Attributes.GetNamedItem("adkSrcShape");

                if (attributeNode != null)
                {
                    srcShapeIDAttrStr = attributeNode.Value;

                    //if it is S75 {0}, take only S75

                    Regex sNumbersExp = new Regex("S\\d{1,}");

                    Match match = sNumbersExp.Match(srcShapeIDAttrStr);

                    // A match of three or more characters, such as "S75" taken from "S75 {0}", is
                    // used directly. A shorter match such as "S7", or no match (length 0), makes
                    // the whole attribute value be treated as a shape name and resolved through
                    // GetShapeIDFromShapeName.
                    if (match.Value.Length < 3)
                    {
                        soundInfo.srcShapeID = GetShapeIDFromShapeName(fileContents, srcShapeIDAttrStr);
                    }
                    else
                    {
                        soundInfo.srcShapeID = match.Value;
                    }
                }

                attributeNode = childNode.Attributes.GetNamedItem("adkRepeat");

                if (attributeNode != null)
                {
                    // Digit-only values are parsed as the count; any other value except
                    // untilStopped (in any case) leaves repeatCount unchanged.
                    if (IsSoundRepeatCountFile(attributeNode.Value))
                    {
                        soundInfo.repeatCount = (int)float.Parse(attributeNode.Value);
                    }
                    else if (attributeNode.Value.ToLower() == "untilstopped")
                    {
                        // The exported html may hold adkRepeat="untilStopped";
                        // the adkPath attribute then tells whether the sound repeats continuously.

                        attributeNode = childNode.Attributes.GetNamedItem("adkPath");

                        if (attributeNode != null)
                        {
                            // -2 marks continuous repeat and -1 the other until-stopped cases;
                            // without an adkPath attribute the value is left unchanged.
                            if (attributeNode.Value.Contains("Continuous"))
                            {
                                soundInfo.repeatCount = -2;
                            }
                            else
                            {
                                soundInfo.repeatCount = -1;
                            }
                        }
                    }
                }

                attributeNode = childNode.Attributes.GetNamedItem("adkStop");

                if (attributeNode != null)
                {
                    // Int32.Parse throws on a non-integer value, which aborts the rest of this
                    // slide.
                    soundInfo.stopAfterSlide = Int32.Parse(attributeNode.Value);
                }

                attributeNode = childNode.Attributes.GetNamedItem("adkSeq");

                if (attributeNode != null)
                {
                    mainSequanceIdAttrStr = attributeNode.Value;

                    // Stays unchanged when adkSeq is absent; GetSoundMainSquanceIndex gives -1
                    // when the value is not among the shape entries.
                    soundInfo.mainSequanceIndex = GetSoundMainSquanceIndex(mainSequanceIdAttrStr, restOfFileContents);
                }

                // SortedList.Add throws on a duplicate key, which the rising counter rules out.
                allSoundsInfo.Add(soundInfo.soundIndex, soundInfo);
            }

            return true;
        }

        /// <summary>
        /// Collects every adkDataRoot fragment in the page, joins them in order and wraps them in
        /// one adkDataRoot element so they parse as a single XML document. Returns null when
        /// nothing matches. The tag part must sit on one line because '.' does not cross line
        /// breaks, while the (.|\s+) group lets the trailing comment span lines.
        /// </summary>
        private string GetAdkRootNodeMatchString(string fileContents)
        {
            Match regexMatch;
            string matchStr = null;
            bool matchFound = false;

            //we should find the xml match string in between the  <adkData id ="adkDataRoot"> and <!-- Actual HTML -->
            Regex regex = new Regex("<adkData.*?id.*?=.*?\"adkDataRoot\".*?>.*?<!--(.|(\\s+))*?-->]");

            regexMatch = regex.Match(fileContents);
            matchFound = regexMatch.Success;

            while (matchFound)
            {
                matchStr = matchStr + regexMatch.Value;
                regexMatch = regexMatch.NextMatch();
                matchFound = regexMatch.Success;
            }

            if (matchStr != null)
            {
                matchStr = "<adkDataRoot>" + matchStr + "</adkDataRoot>";
            }

            return matchStr;
        }

        /// <summary>
        /// Takes the first adkShape_CaptivateInternal container tag in the page and finds adkShape
        /// tags within that text. It appends the shape text each tag yields through
        /// TryGettingShapeIDFromIDString, and returns null if no tag yields anything.
        /// </summary>
        private string Find_8_3_SoundsMatcher(string fileContents, string firstMatchStr)
        {
            string matchStr = null;
            bool matchFound = false;
            string adkShapeRegexStr = "<adkData.+id.+adkShape.+CaptivateInternal.+>";
            string containerRegexStr = "<adkData.*?id.*?=.*?\"adkShape_CaptivateInternal.*?\".+>";

            Match regexMatch;
            Regex adkShapeRegex = new Regex(adkShapeRegexStr);
            Regex containerRegex = new Regex(containerRegexStr);
            string shapeID = "";

            regexMatch = containerRegex.Match(fileContents);

            if (regexMatch.Success)
            {
                regexMatch = adkShapeRegex.Match(regexMatch.Value);
                matchFound = regexMatch.Success;

                while (matchFound)
                {
                    if (TryGettingShapeIDFromIDString(regexMatch.Value, firstMatchStr, ref shapeID))
                    {
                        matchStr = matchStr + shapeID;
                    }

                    regexMatch = regexMatch.NextMatch();
                    matchFound = regexMatch.Success;
                }
            }

            return matchStr;
        }

        /// <summary>
        /// Works like Find_8_3_SoundsMatcher, except that the search starts from the first adkSound
        /// element and the adkShape tags are looked for only within that element's text.
        /// </summary>
        private string Find_8_9_10_3_SoundsMatcher(string fileContents, string firstMatchStr)
        {
            bool moreMatchesToGo = false;
            string matchStr = null;
            string mustContainMatchStr = "<adkData.+id.+adkShape.+CaptivateInternal.+>";

            string regexStr = "<adkSound.+/>";
            Regex adkShapeRegex = new Regex(mustContainMatchStr);
            Regex regex = new Regex(regexStr);
            string shapeID = "";

            Match regexMatch = regex.Match(fileContents);

            if (regexMatch.Success)
            {
                regexMatch = adkShapeRegex.Match(regexMatch.Value);

                moreMatchesToGo = regexMatch.Success;

                while (moreMatchesToGo)
                {
                    if (TryGettingShapeIDFromIDString(regexMatch.Value, firstMatchStr, ref shapeID))
                    {
                        matchStr = matchStr + shapeID;
                    }

                    regexMatch = regexMatch.NextMatch();

                    moreMatchesToGo = regexMatch.Success;
                }
            }

            return matchStr;

        }

        /// <summary>
        /// Finds an id="sh&lt;digits&gt;" token in the tag and looks inside that token for
        /// shape="…" text, falling back to a looser "shape…" pattern. The found text is then used
        /// as a regular expression against the root XML string. On success shapeIDReturn gets the
        /// matched text and the method returns true; otherwise shapeIDReturn keeps its value.
        /// </summary>
        private bool TryGettingShapeIDFromIDString(string adkData, string firstMatchStr, ref string shapeIDReturn)
        {
            bool retVal = false;

            //we should find the string between the id="" within the adkData tag
            Regex regex = new Regex("id=\"sh\\d{1,}\"");

            Match regexMatch = regex.Match(adkData);

            if (regexMatch.Success)
            {
                string matchStr = regexMatch.Value;

                // [^a] needs one character before "shape" that is not 'a', and that character is
                // part of the match.
                regex = new Regex("[^a]shape=\".+?\"");

                regexMatch = regex.Match(matchStr);

                if (!regexMatch.Success)
                {
                    regex = new Regex("\"shape.+={0,}.+? {0,}\"");

                    regexMatch = regex.Match(matchStr);
                }

                if (regexMatch.Success)
                {
                    regex = new Regex(regexMatch.Value);

                    regexMatch = regex.Match(firstMatchStr);

                    retVal = regexMatch.Success;

                    if (retVal)
                    {
                        shapeIDReturn = regexMatch.Value;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the 1-based position of the first shape="…" entry in restOfFileContents whose
        /// text equals the adkSeq value. It returns -1 when there is no entry list or no entry
        /// matches. Each match includes the one character before "shape", so the comparison covers
        /// that full text. For example, entries A, B and C with B equal gives 2.
        /// </summary>
        private int GetSoundMainSquanceIndex(string mainSquanceIndex, string restOfFileContents)
        {
            Regex regex;
            Match regexMatch;
            bool moreMatchesToGo = false;

            int squanceTimingCount = 0;
            bool found = false;

            if (restOfFileContents == null || restOfFileContents == "")
            {
                return -1;
            }

            regex = new Regex("[^a]shape=\".+?\"");

            regexMatch = regex.Match(restOfFileContents);

            moreMatchesToGo = regexMatch.Success;

            while (moreMatchesToGo)
            {
                squanceTimingCount++;

                if (mainSquanceIndex == regexMatch.Value)
                {
                    found = true;
                    break;
                }
                regexMatch = regexMatch.NextMatch();

                moreMatchesToGo = regexMatch.Success;
            }

            // After a full scan without a hit, the count equals the number of entries, so a hit on
            // the first looser match yields count + 1; with three entries that is 4.
            if (!found)
            {
                //We may have sth like {0,  sound name}
                regex = new Regex("\"shape.+={0,}.+? {0,}\"");
                regexMatch = regex.Match(restOfFileContents);

                if (mainSquanceIndex == regexMatch.Value)
                {
                    ++squanceTimingCount;
                    found = true;
                }
            }

            if (!found)
            {
                return -1;
            }

            return squanceTimingCount;
        }

        public int GetSoundsCount()
        {
            return this._soundsCount;
        }

        /// <summary>
        /// Linear scan over all loaded sounds; gives 0 for a slide with no sounds or before
        /// anything is loaded.
        /// </summary>
        public int GetNumberOfSoundsInThisSlide(int slideIndex)
        {
            int noOfSoundsInThisSlide = 0;

            for (int i = 0; i < allSoundsInfo.Count; i++)
            {
                if (((SoundInfo)allSoundsInfo.GetByIndex(i)).slideIndex == slideIndex)
                {
                    noOfSoundsInThisSlide++;
                }
            }

            return noOfSoundsInThisSlide;
        }

        public SoundInfo GetSoundInfo(int soundIndex)
        {
            SoundInfo soundInfo = new SoundInfo();

            // Position soundIndex - 1 holds key soundIndex because the keys run 1, 2, 3… in order.
            // An index outside 1 to GetSoundsCount() makes GetByIndex throw
            // ArgumentOutOfRangeException.
            soundInfo = (SoundInfo)allSoundsInfo.GetByIndex(soundIndex - 1);

            return soundInfo;
        }

        /// <summary>
        /// Returns the first sound on the slide with that source shape ID, or a fresh SoundInfo
        /// when none matches, so the result is never null.
        /// </summary>
        public SoundInfo GetSoundInfo(int slideIndex, string shapeID)
        {
            SoundInfo soundInfo = new SoundInfo();

            for (int i = 0; i < allSoundsInfo.Count; i++)
            {
                SoundInfo tempSoundInfo = (SoundInfo)allSoundsInfo.GetByIndex(i);
                if (tempSoundInfo.slideIndex == slideIndex)
                {
                    if (tempSoundInfo.srcShapeID == shapeID)
                    {
                        soundInfo = tempSoundInfo;
                        break;
                    }
                }
            }

            return soundInfo;
        }

        /// <summary>
        /// Stores in soundInfo the sound on the given slide whose sequence position equals
        /// soundIndex. Sounds without a position (-1) are skipped, and soundInfo keeps its incoming
        /// value when nothing matches.
        /// </summary>
        public void GetSoundInfoFromMainSequance(ref SoundInfo soundInfo, int slideIndex, int soundIndex)
        {

            SoundInfo tempSoundInfo = new SoundInfo();

            int slideMainSequanceIndex = 0;

            for (int i = 0; i < allSoundsInfo.Count; i++)
            {
                tempSoundInfo = (SoundInfo)allSoundsInfo.GetByIndex(i);

                if (tempSoundInfo.mainSequanceIndex == -1)
                {
                    continue;
                }

                if (tempSoundInfo.slideIndex == slideIndex)
                {
                    slideMainSequanceIndex++;

                    if (soundIndex == tempSoundInfo.mainSequanceIndex)
                    {
                        soundInfo = tempSoundInfo;
                        break;
                    }
                }

                // Stops at the first sound from a later slide, which relies on sounds being stored
                // in slide order.
                if (tempSoundInfo.slideIndex > slideIndex)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Unlike the two-argument overload, the loop does not stop at a match, so the last sound
        /// on the slide with that shape ID wins. Returns whether any sound matched, and leaves
        /// soundInfo unchanged otherwise.
        /// </summary>
        public bool GetSoundInfo(ref SoundInfo soundInfo, string shapeID, int slideIndex)
        {
            bool result = false;
            SoundInfo tempSoundInfo = new SoundInfo();

            for (int i = 0; i < allSoundsInfo.Count; i++)
            {
                tempSoundInfo = (SoundInfo)allSoundsInfo.GetByIndex(i);
                if (tempSoundInfo.slideIndex == slideIndex)
                {
                    if (tempSoundInfo.srcShapeID == shapeID)
                    {
                        soundInfo = tempSoundInfo;
                        result = true;
                    }
                }

                if (tempSoundInfo.slideIndex > slideIndex)
                {
                    break;
                }
            }

            return result;
        }
    }
}
