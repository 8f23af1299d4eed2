/*
 * Builds an in-memory table of the sounds in a folder of slide pages exported as HTML, then
 * answers lookups against it. LoadAllSoundsInfoFromSlideHTMLS reads the folder's filelist.xml and
 * passes each slide page to LoadSoundsInfoFromThisSlideHTML. That method gathers the page's
 * oa:audio tags into one XML document, works out which animation commands target those sounds, and
 * adds one SoundInfo per tag. Sounds are numbered by a counter that keeps running across slides,
 * and that number is the key in a SortedList, so key order is load order. The Get methods only
 * read that list and return nothing useful until a load has run.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using ZendaVik.Utils.GeneralFunctions;
namespace ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip
{
    public class SoundInfoManip
    {        
        /// <summary>
        /// Keyed by soundIndex (1, 2, 3, ...); because keys rise in load order, GetByIndex(i)
        /// returns the sound with key i + 1.
        /// </summary>
        SortedList soundInfoList; 
        /// <summary>
        /// Last soundIndex given out; it is never reset, so loading again on the same instance
        /// appends after the existing sounds.
        /// </summary>
        int soundCount;

        public SoundInfoManip()
        {
            soundCount = 0;
            soundInfoList = new SortedList();
        }

        /// <summary>
        /// Slide numbers come from the order of the slide&lt;digits&gt;.htm matches in
        /// filelist.xml, starting at 1, not from the digits in the file names; each match, repeated
        /// or not, counts as the next slide. Nothing is loaded if filelist.xml is missing.
        /// </summary>
        public void LoadAllSoundsInfoFromSlideHTMLS(string publishedFolderPath)
        {
            string slideHTMLPath;
            string fileListPath;
            string contentsOfFilelist = "";
            int slideIndex = 1;

            GeneralFunctions.AppendSlashIfNecessary(ref publishedFolderPath);
            fileListPath = publishedFolderPath + "filelist.xml";
            if (System.IO.File.Exists(fileListPath))
            {
                System.IO.StreamReader sr = System.IO.File.OpenText(fileListPath);
                contentsOfFilelist = sr.ReadToEnd();
                sr.Close();
                System.Text.RegularExpressions.Regex m_regex = new System.Text.RegularExpressions.Regex("slide[\\d]*.htm");
                for (System.Text.RegularExpressions.Match m = m_regex.Match(contentsOfFilelist); m.Success; m = m.NextMatch())
                {
                    slideHTMLPath = publishedFolderPath + m.Value;
                    // A false return for a missing page or a page without audio is ignored, but
                    // the slide number still advances.
                    LoadSoundsInfoFromThisSlideHTML(slideHTMLPath, slideIndex++);
                }
            }
        }

        /// <summary>
        /// True only for one or more ASCII digits; an empty string, a sign or a decimal such as
        /// "2.5" gives false.
        /// </summary>
        private bool IsNumeric(string expression)
        {
            bool isNum = false;

            System.Text.RegularExpressions.Regex m_regexIsNum = new System.Text.RegularExpressions.Regex("^[0-9]+$");
            if (m_regexIsNum.IsMatch(expression))
            {
                isNum = true;
            }

            return isNum;
        }
        /// <summary>
        /// Finds the first v:shape tag containing sPicID and returns the trailing digits of its
        /// _x&lt;digits&gt;_s&lt;digits&gt; name, e.g. a tag holding "_x0000_s1030" gives "1030";
        /// returns "" when no tag or name is found.
        /// </summary>
        private string GetShapeIDFromPictureID(string slideHTML, string sPicID)
        {
            string shapeID = "";
            System.Text.RegularExpressions.Regex m_regex = new System.Text.RegularExpressions.Regex("<v:shape [^>]+" + sPicID + "[^>]+>");

            System.Text.RegularExpressions.Match m = m_regex.Match(slideHTML);
            if (m.Success)
            {
                string shapeTag = m.Value;
                System.Text.RegularExpressions.Regex m_regex_shape_mask = new System.Text.RegularExpressions.Regex("_x[0-9]+_s[0-9]+");
                m = m_regex_shape_mask.Match(shapeTag);
                if (m.Success)
                {
                    System.Text.RegularExpressions.Regex m_regex_id = new System.Text.RegularExpressions.Regex("[0-9]*$");
                    m = m_regex_id.Match(m.Value);
                    if (m.Success)
                    {
                        shapeID = m.Value;
                    }
                }
            }

            return shapeID;
        }
        /// <summary>
        /// Returns false without changes when the file is missing or has no oa:audio tag; otherwise
        /// every audio tag becomes a SoundInfo in the list, even when no command targets it.
        /// </summary>
        public bool LoadSoundsInfoFromThisSlideHTML(string slideHTMLFile, int slideIndex)
        {
            string audioXML = "";
            string commandListForAudio = "";

            if (System.IO.File.Exists(slideHTMLFile) == false)
                return false;

            string slideHTML;
            System.IO.StreamReader sr = System.IO.File.OpenText(slideHTMLFile);
            slideHTML = sr.ReadToEnd();
            sr.Close();

            audioXML = CreateAudioXML(slideHTML);
            if (audioXML == null)
                return false;

            // Commands from the main sequence are preferred; the interactive sequence is searched
            // only when the main one gives none, and either list feeds mainSequanceIndex below.
            commandListForAudio = CreateCommandListForAudio(slideHTML, audioXML);
            if (commandListForAudio == null || commandListForAudio == "")
            {
                commandListForAudio = CreateCommandListForInteractiveSequance(slideHTML, audioXML);
            }

            XmlDocument xDoc = new XmlDocument();
            // The wrapper built by CreateAudioXML declares the oa, o and p prefixes so the copied
            // tags parse; each child of the root is one audio tag.
            xDoc.LoadXml(audioXML);

            XmlNode node;
            XmlNode attrNode;
            int numberOfNodes;
            numberOfNodes = xDoc.DocumentElement.ChildNodes.Count;
            string sID = "";
            string sPicID = "";
            for (int i = 0; i < numberOfNodes; i++)
            {
                SoundInfo soundInfoTemp = new SoundInfo();

                node = xDoc.DocumentElement.ChildNodes.Item(i);
                // Pre-increment gives the first sound index 1 and keeps indexes unique across
                // every slide loaded by this instance.
                soundInfoTemp.soundIndex = ++soundCount;
                // For the third sound overall, found on slide 2, this gives "slide2_sound3".
                soundInfoTemp.soundObjectNameForACScript = "slide" + slideIndex + "_sound" + soundInfoTemp.soundIndex;
                soundInfoTemp.slideIndex = slideIndex;

                attrNode = node.Attributes.GetNamedItem("src");
                if (attrNode != null)
                    soundInfoTemp.soundFilename = attrNode.Value;

                attrNode = node.Attributes.GetNamedItem("o:srcRef");
                if (attrNode != null)
                {
                    sPicID = attrNode.Value;
                    // Only the trailing digits of srcRef are kept: "_x0000_s1027" gives "1027";
                    // fewer than three digits, including none, send the raw value to
                    // GetShapeIDFromPictureID instead.
                    System.Text.RegularExpressions.Regex m_regex = new System.Text.RegularExpressions.Regex("[0-9]*$");
                    System.Text.RegularExpressions.Match m = m_regex.Match(sPicID);
                    if (m.Value.Length < 3)// this is just a picture src in html our script can only handle shape id
                    {
                        soundInfoTemp.srcShapeID = GetShapeIDFromPictureID(slideHTML, sPicID);
                    }
                    else
                    {
                        soundInfoTemp.srcShapeID = m.Value;
                    }
                }
                
                attrNode = node.Attributes.GetNamedItem("repeatCount");
                if (attrNode != null)
                {   
                    // A whole-number count is stored as is; values IsNumeric rejects, such as
                    // "2.5", leave the default of 1 unless they read "indefinite".
                    if (IsNumeric(attrNode.Value))
                    {
                        soundInfoTemp.repeatCount = (int)float.Parse(attrNode.Value);
                    }
                    else if ("indefinite" == attrNode.Value.ToLower())
                    {
                        // An "indefinite" count with no end attribute keeps the default of 1.
                        attrNode = node.Attributes.GetNamedItem("end");
                        if (attrNode != null)
                        {
                            string nodeVal = attrNode.Value;
                            if (nodeVal.Contains("onpptnext"))
                            {
                                soundInfoTemp.repeatCount = -2; // -1 is for loop is set to true now; -2 is for onpptnext
                            }
                            else
                            {
                                soundInfoTemp.repeatCount = -1; // -1 is for loop is set to true now
                            }
                        }
                    }
                }

                attrNode = node.Attributes.GetNamedItem("endAfterSlide");
                if (attrNode != null)
                {
                    // int.Parse throws on a non-integer value, which stops this slide part way,
                    // after its earlier tags were already added.
                    soundInfoTemp.stopAfterSlide = int.Parse(attrNode.Value);
                }

                attrNode = node.Attributes.GetNamedItem("id");
                if (attrNode != null)
                {
                    sID = attrNode.Value;
                    // Position of this sound's id among the matched commands, or -1 when no
                    // command targets it.
                    soundInfoTemp.mainSequanceIndex = GetMainSequancsIndex(sID, commandListForAudio);
                }

                // Add would throw on a repeated key, which the running counter rules out.
                soundInfoList.Add(soundInfoTemp.soundIndex, soundInfoTemp);

            }
            return true;
        }

        /// <summary>
        /// Concatenates every self-closing oa:audio tag in the page and wraps them in an
        /// &lt;audio&gt; root with namespace declarations; returns null when the page has none.
        /// Only tags made of letters, digits, whitespace, quotes and the characters : ; . _ = are
        /// matched.
        /// </summary>
        private string CreateAudioXML(string slideHTML)
        {
            System.Text.RegularExpressions.Match m;
            string audioXML = null;
            bool bFound = false;

            string regexEx = "<oa:audio[\\w\\d\\s\\\":;\\._=]*/>";
            System.Text.RegularExpressions.Regex m_regex = new System.Text.RegularExpressions.Regex(regexEx);

            m = m_regex.Match(slideHTML);
            bFound = m.Success;
            while (bFound)
            {
                audioXML += m.Value;
                m = m.NextMatch();
                bFound = m.Success;
            }

            if (audioXML != null)
            {
                audioXML = "<audio " +
                    "xmlns:oa=\"urn:schemas-microsoft-com:office:activation\" " +
                    "xmlns:o=\"urn:schemas-microsoft-com:office:office\" " +
                    "xmlns:p=\"urn:schemas-microsoft-com:office:powerpoint\">" +
                    audioXML +
                    "</audio>";
            }

            return audioXML;
        }
        /// <summary>
        /// Works like CreateCommandListForAudio but reads the first oa:seq block marked
        /// nodeType="interactiveSeq".
        /// </summary>
        private string CreateCommandListForInteractiveSequance(string slideHTML, string audioXML)
        {
            string strCommandList = null;
            bool bFound = false;

            string regexForCommandTag = "<oa:command[\\s\\d\\w:\\\"\\.=\\(\\)]*/>";
            string regexForInteractiveSequanceTag = "<oa:seq[\\t\\s\\d\\w:\\\"\\.=\\(\\)/><;#_*%$@\\-\\+\\,\\!\\[\\]]*(nodeType=\"interactiveSeq\")" +
                                "[\\t\\s\\d\\w:\\\"\\.=\\(\\)/><;#_*%$@\\-\\+\\,\\!\\[\\]]*</oa:seq>";
            System.Text.RegularExpressions.Match m;
            System.Text.RegularExpressions.Regex m_regex1 = new System.Text.RegularExpressions.Regex(regexForCommandTag);
            System.Text.RegularExpressions.Regex m_regex2 = new System.Text.RegularExpressions.Regex(regexForInteractiveSequanceTag);

            string curCommand = "";

            //find the interactive sequance tag
            m = m_regex2.Match(slideHTML);
            if (m.Success)
            {
                m = m_regex1.Match(m.Value);
                bFound = m.Success;

                while (bFound)
                {
                    if (IsThisCommandForAudio(m.Value, audioXML, ref curCommand))
                    {
                        strCommandList += curCommand;
                    }
                    m = m.NextMatch();
                    bFound = m.Success;
                }
            }

            return strCommandList;
        }

        /// <summary>
        /// Takes the first oa:seq block marked nodeType="mainSeq", scans its oa:command tags in
        /// order, and concatenates the target id of each one that names a sound in audioXML, e.g.
        /// "TimeNode5TimeNode9"; returns null when there is no such block or command.
        /// </summary>
        private string CreateCommandListForAudio(string slideHTML, string audioXML)
        {
            string strCommandList = null;
            bool bFound = false;

            string regexForCommandTag = "<oa:command[\\s\\d\\w:\\\"\\.=\\(\\)]*/>";
            string regexForMainSequanteTag = "<oa:seq[\\t\\s\\d\\w:\\\"\\.=\\(\\)/><;#_*%$@\\-\\+\\,\\!\\[\\]]*(nodeType=\"mainSeq\")" +
                                "[\\t\\s\\d\\w:\\\"\\.=\\(\\)/><;#_*%$@\\-\\+\\,\\!\\[\\]]*</oa:seq>";
            System.Text.RegularExpressions.Match m;
            System.Text.RegularExpressions.Regex m_regex1 = new System.Text.RegularExpressions.Regex(regexForCommandTag);
            System.Text.RegularExpressions.Regex m_regex2 = new System.Text.RegularExpressions.Regex(regexForMainSequanteTag);

            string curCommand = "";
            
            //find the main sequance tag
            m = m_regex2.Match(slideHTML);
            if (m.Success)
            {
                m = m_regex1.Match(m.Value);
                bFound = m.Success;

                while (bFound)
                {
                    if (IsThisCommandForAudio(m.Value, audioXML, ref curCommand))
                    {
                        strCommandList += curCommand;
                    }
                    m = m.NextMatch();
                    bFound = m.Success;
                }
            }

            return strCommandList;
        }
        /// <summary>
        /// Reads a command's targetElement value and takes its TimeNode&lt;digits&gt; id, or the
        /// text narrationID when there is none. It then reports whether that id occurs in audioXML;
        /// on success targetVal gets the matched text, otherwise targetVal is left as is.
        /// </summary>
        private bool IsThisCommandForAudio(string commandTag, string audioXML, ref string targetVal)
        {
            bool bIsThisForAudio = false;
            System.Text.RegularExpressions.Match m;

            System.Text.RegularExpressions.Regex m_regex_target2 = new System.Text.RegularExpressions.Regex("targetElement=[\"\\w\\d]*");
            m = m_regex_target2.Match(commandTag);
            if (m.Success)
            {
                string val = m.Value;
                System.Text.RegularExpressions.Regex m_regex_target1 = new System.Text.RegularExpressions.Regex("TimeNode[\\d]*");
                m = m_regex_target1.Match(val);
                if (m.Success == false)
                {
                    System.Text.RegularExpressions.Regex m_regex_narrationID = new System.Text.RegularExpressions.Regex("narrationID");
                    m = m_regex_narrationID.Match(val); // for vista where there is no id in the sequance tag
                }
                if (m.Success)
                {
                    System.Text.RegularExpressions.Regex m_regex_target = new System.Text.RegularExpressions.Regex(m.Value);
                    m = m_regex_target.Match(audioXML);
                    bIsThisForAudio = m.Success;

                    if (bIsThisForAudio)
                    {
                        targetVal = m.Value;
                    }
                }
            }            

            return bIsThisForAudio;
        }

        /// <summary>
        /// Returns the 1-based position of audioID among the TimeNode ids in the command list: for
        /// "TimeNode5TimeNode9" and audioID "TimeNode9" the result is 2. Returns -1 for an empty
        /// list or an id that is not present.
        /// </summary>
        private int GetMainSequancsIndex(string audioID, string commandListForAudio)
        {
            System.Text.RegularExpressions.Regex m_regex_target = new System.Text.RegularExpressions.Regex("TimeNode[\\d]*");
            System.Text.RegularExpressions.Match m;
            bool bFound = false;
            bool bFoundIndex = false;
            int index = 0;
            if (commandListForAudio == null || commandListForAudio == "")
            {
                return -1;
            }

            m = m_regex_target.Match(commandListForAudio);
            bFound = m.Success;
            while (bFound)
            {
                index++;
                if (audioID == m.Value)
                {
                    bFoundIndex = true;
                    break;
                }
                m = m.NextMatch();
                bFound = m.Success;
            }

            // A narrationID entry ranks after all TimeNode ids: with two TimeNode ids in the list
            // it gets 3.
            if(bFoundIndex == false)
            {
                System.Text.RegularExpressions.Regex m_regex_narrationID = new System.Text.RegularExpressions.Regex("narrationID");
                m = m_regex_narrationID.Match(commandListForAudio); // for vista where there is no id in the sequance tag          			
                if (audioID == m.Value)
                {
                    index++;
                    bFoundIndex = true;
                }
            }
            if (bFoundIndex == false)
            {
                return -1;
            }

            return index;
        }

        public int GetSoundsCount()
        {
            return soundCount;
        }

        /// <summary>
        /// Linear scan over every stored sound; the result is 0 when the slide has none.
        /// </summary>
        public int GetNumberOfSoundsInThisSlide(int slideIndex)
        {
            int count = 0;

            for (int i = 0; i < soundInfoList.Count; i++)
            {
                SoundInfo soundInfo = (SoundInfo)soundInfoList.GetByIndex(i);
                if (soundInfo.slideIndex == slideIndex)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// soundIndex is 1-based and must lie within 1..GetSoundsCount(); otherwise GetByIndex
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public SoundInfo GetSoundInfo(int soundIndex)
        {
            //return sound with index 1 as first sound in the project.
            SoundInfo soundInfo = new SoundInfo();
            soundInfo = (SoundInfo)soundInfoList.GetByIndex(soundIndex - 1);
            return soundInfo;
        }
        /// <summary>
        /// Returns the first sound on the slide whose srcShapeID equals shapeID, or a fresh default
        /// SoundInfo (slideIndex 0, null file name) when none matches.
        /// </summary>
        public SoundInfo GetSoundInfo(int slideIndex, string shapeID)
        {
            SoundInfo soundInfo = new SoundInfo();
            for (int i = 0; i < soundInfoList.Count; i++)
            {
                SoundInfo soundInfoTmp = (SoundInfo)soundInfoList.GetByIndex(i);
                if (soundInfoTmp.slideIndex == slideIndex && soundInfoTmp.srcShapeID == shapeID)
                {
                    soundInfo = soundInfoTmp;
                    break;
                }
            }
            return soundInfo;
        }

        /// <summary>
        /// soundIndex here is a main-sequence position, not a key, and soundInfo is left unchanged
        /// when nothing matches. The scan stops at the first sound of a later slide, which relies
        /// on sounds being stored in ascending slide order, as LoadAllSoundsInfoFromSlideHTMLS
        /// produces.
        /// </summary>
        public void GetSoundInfoFromMainSequance(ref SoundInfo soundInfo, int slideIndex, int soundIndex)
        {
            SoundInfo soundInfoTemp = new SoundInfo();
            int position = 0;
            for(int i = 0; i < soundInfoList.Count; i++)
            {
                soundInfoTemp = (SoundInfo)soundInfoList.GetByIndex(i);
                if (soundInfoTemp.mainSequanceIndex != -1 && soundInfoTemp.slideIndex == slideIndex)
                {
                    position++;
                    if (soundIndex == soundInfoTemp.mainSequanceIndex)
                    {
                        soundInfo = soundInfoTemp;
                        return;
                    }
                }
                if (soundInfoTemp.slideIndex > slideIndex)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Unlike the overload above, the loop keeps going after a match, so the last matching
        /// sound of the slide wins. It stops at the first later slide, with the same ordering
        /// assumption, and leaves soundInfo unchanged when returning false.
        /// </summary>
        public bool GetSoundInfo(ref SoundInfo soundInfo, string shapeID, int slideIndex)
        {
            bool bFoundSoundInfo = false;
            SoundInfo soundInfoTemp = new SoundInfo();
            for (int i = 0; i < soundInfoList.Count; i++)
            {
                soundInfoTemp = (SoundInfo)soundInfoList.GetByIndex(i);
                if (soundInfoTemp.slideIndex == slideIndex && soundInfoTemp.srcShapeID == shapeID)
                {
                    soundInfo = soundInfoTemp;
                    bFoundSoundInfo = true;
                }
                if (soundInfoTemp.slideIndex > slideIndex)
                {
                    break;
                }
            }
            return bFoundSoundInfo;
        }
    }
}
