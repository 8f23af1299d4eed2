/*
 * Reads per-slide audio settings from an intermediate slide XML file into SoundInfo2007 records
 * and answers lookups over them. LoadAllSoundsInfoFromSlideIntermediateXML must run first. For
 * each Slide element it builds one record per Audio element, joining the audio's ShapeID against
 * that slide's Media and Sequence elements. Each record goes into a SortedList keyed by a running
 * 1-based sound index. Keys are added in slide order, so list position follows slide order, and
 * the lookups rely on that to index by position or to stop scanning once past the requested slide.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;

namespace ZendaVik.PowerFlashPointSDK.PFPSoundInfoManip2007
{
    public class SoundInfo2007
    {
        /// <summary>
        /// Sets defaults for a sound whose XML leaves a setting empty: repeatCount 1, volume 0, and
        /// stopAfterSlide and mainSequanceIndex of -1. A mainSequanceIndex of -1 means no matching
        /// Sequence element was found.
        /// </summary>
        public SoundInfo2007()
        {
            stopAfterSlide = -1;
            repeatCount = 1;
            mainSequanceIndex = -1;
            volume = 0;
        }

        public int soundIndex;      //sound object index

        public string soundFilename;                //sound file name
        /// <summary>
        /// Built as "slide" + slide index + "_sound" + global sound index; for example, the third
        /// sound overall, sitting on slide 2, gets "slide2_sound3".
        /// </summary>
        public string soundObjectNameForACScript;
        public int slideIndex;      //slide index
        public int stopAfterSlide;
        /// <summary>
        /// Holds the XML value divided by 1000 when it is numeric, -1 for the text OnEndOfSlide,
        /// and -2 for any other text.
        /// </summary>
        public int repeatCount;
        public int volume;
        public int mainSequanceIndex;   //MainSequanceIndex of this slide
        public string srcShapeID;       //source ShapID
    }

    public class SoundInfoManip2007
    {
        public SoundInfoManip2007()
        {
            soundCount = 0;
            soundInfoList = new SortedList();
        }

        public void LoadAllSoundsInfoFromSlideIntermediateXML(string xmlPath)
        {
            int soundItemIndex = 1;
            XmlTextReader tr = new XmlTextReader(xmlPath);
            // With a null resolver, external resources referenced by the document are not fetched
            // while loading.
            tr.XmlResolver = null;
            XmlDocument doc = new XmlDocument();
            doc.Load(tr);
            XmlNodeList slideList;
            int slideCount;

            //get all slides
            slideList = doc.GetElementsByTagName("Slide");
            slideCount = slideList.Count;
            for (int i = 1; i <= slideCount; i++)
            {
                int mainSequanceIndex = 0;
                XmlDocument doc_temp = new XmlDocument();
                // Reloads just this slide's markup into its own document, so the Audio, Media and
                // Sequence searches below see only elements inside this slide.
                string temp_tag_string = slideList.Item(i - 1).OuterXml;
                doc_temp.LoadXml(temp_tag_string);

                XmlNodeList soundList;
                int audioCount;
                soundList = doc_temp.GetElementsByTagName("Audio");
                audioCount = soundList.Count;
                for (int j = 0; j < audioCount; j++)
                {
                    SoundInfo2007 soundInfo = new SoundInfo2007();
                    // The index counts across all slides, not per slide, so it also serves as the
                    // SortedList key.
                    soundInfo.soundIndex = soundItemIndex;
                    soundItemIndex++;
                    soundInfo.soundObjectNameForACScript = "slide" + i + "_sound" + soundInfo.soundIndex;
                    soundInfo.slideIndex = i;
                    XmlNode sound = soundList.Item(j);
                    try
                    {
                        //ShapeId
                        string shapeId = sound.Attributes["ShapeID"].Value;
                        soundInfo.srcShapeID = shapeId;

                        //sound filename
                        XmlNodeList mediaList;
                        int mediaCount;
                        mediaList = doc_temp.GetElementsByTagName("Media");
                        mediaCount = mediaList.Count;
                        for (int j2 = 0; j2 < mediaCount; j2++)
                        {
                            XmlNode media = mediaList.Item(j2);
                            string mediaShapeId = media.Attributes["ShapeID"].Value;

                            // There is no break, so if several Media elements share the ShapeID
                            // the last one's path wins; with no match soundFilename stays null.
                            if (mediaShapeId == shapeId)
                            {
                                //Filename
                                string filename = media.Attributes["MediaPath"].Value;
                                soundInfo.soundFilename = filename;
                            }
                        }

                        //repeatCount
                        string repeatCount = sound.Attributes["RepeatCount"].Value;
                        if (repeatCount != "")
                        {
                            try
                            {
                                //Slider Repeat를 1000으로 나눔으로 Indexed Number로 환원
                                soundInfo.repeatCount = (Convert.ToInt32(repeatCount))/1000;
                            }
                            catch
                            {
                                // Lowercasing makes the OnEndOfSlide match case-insensitive.
                                repeatCount = repeatCount.ToLower();
                                if (repeatCount == "onendofslide")
                                {
                                    soundInfo.repeatCount = -1;
                                }//if
                                else
                                {
                                    //표현할수 있는 것 중에서 가장 작은 수 적용
                                    soundInfo.repeatCount = -2;
                                }//else
                            }
                        }//if

                        //stopAfterSlide
                        string stopAfterSlide = sound.Attributes["AfterSlide"].Value;
                        if (stopAfterSlide != "")
                        {
                            // An empty value keeps the -1 default, while non-numeric text throws
                            // and drops the sound.
                            soundInfo.stopAfterSlide = Convert.ToInt32(stopAfterSlide);
                        }

                        //volume
                        string volume = sound.Attributes["Volume"].Value;
                        // For example "50000" becomes 50; an empty or non-numeric value throws and
                        // drops the sound, since there is no empty check here.
                        soundInfo.volume = (Convert.ToInt32(volume)) / 1000;

                        //sound index in MainSequance
                        XmlNodeList seqList;
                        int seqCount;
                        seqList = doc_temp.GetElementsByTagName("Sequence");
                        seqCount = seqList.Count;
                        for (int j3 = 0; j3 < seqCount; j3++)
                        {
                            XmlNode seq = seqList.Item(j3);

                            // Only the first Sequence with this ShapeID counts. The per-slide
                            // counter advances only for sounds that have a match, so numbering
                            // follows Audio element order, e.g. audios A, B, C with only A and C
                            // in the sequence get 1, -1 and 2.
                            if (seq.Attributes["ShapeID"].Value == shapeId)
                            {
                                mainSequanceIndex++;
                                soundInfo.mainSequanceIndex = mainSequanceIndex;
                                break;
                            }//if
                        }

                        soundInfoList.Add(soundInfo.soundIndex, soundInfo);
                        // Failed sounds give back their index, so successful keys run 1..n without
                        // gaps and this last key equals the number of stored sounds.
                        soundCount = soundInfo.soundIndex;
                    }
                    catch
                    {
                        // Hands the index back so the next Audio element reuses it and the keys
                        // stay consecutive, which GetSoundInfo(int) depends on.
                        soundItemIndex--;
                    }//catch
                }//for j
            }//for i           
        }//func

        public int GetSoundsCount()
        {
            return soundCount;
        }

        /// <summary>
        /// Treats the 1-based sound index as list position minus one, which holds because keys are
        /// consecutive from 1; an index outside 1..count makes GetByIndex throw.
        /// </summary>
        public SoundInfo2007 GetSoundInfo(int soundIndex)
        {
            SoundInfo2007 soundInfo2007 = new SoundInfo2007();
            soundInfo2007 = (SoundInfo2007)soundInfoList.GetByIndex(soundIndex - 1);

            return soundInfo2007;
        }//func

        /// <summary>
        /// Returns the first record matching both slide and shape; when none matches it returns a
        /// fresh default instance whose slideIndex is 0, so callers can tell a miss only by its
        /// fields.
        /// </summary>
        public SoundInfo2007 GetSoundInfo(int slideIndex, string shapeID)
        {
            SoundInfo2007 soundInfo2007 = new SoundInfo2007();
            for (int i = 0; i < soundInfoList.Count; i++)
            {
                SoundInfo2007 soundInfo = (SoundInfo2007)soundInfoList.GetByIndex(i);
                if (soundInfo.slideIndex == slideIndex && soundInfo.srcShapeID == shapeID)
                {
                    soundInfo2007 = soundInfo;
                    break;
                }//if
            }//for

            return soundInfo2007;
        }//func

        /// <summary>
        /// Reports a match through the bool and leaves the ref argument unchanged on a miss. It
        /// keeps scanning after a hit, so the last match on the slide wins.
        /// </summary>
        public bool GetSoundInfo(ref SoundInfo2007 soundInfo, string shapeID, int slideIndex)
        {
            bool returnValue = false;
            SoundInfo2007 soundInfo2007 = new SoundInfo2007();

            for (int i = 0; i < soundInfoList.Count; i++)
            {
                soundInfo2007 = (SoundInfo2007)soundInfoList.GetByIndex(i);
                if (soundInfo2007.slideIndex == slideIndex && soundInfo2007.srcShapeID == shapeID)
                {
                    soundInfo = soundInfo2007;
                    returnValue = true;
                }//if
                // Stopping here is valid only because records are stored in ascending slide order.
                if (soundInfo2007.slideIndex > slideIndex)
                {
                    break;
                }
            }//for

            return returnValue;
        }//func

        /// <summary>
        /// Finds the sound on the given slide whose main-sequence position equals soundIndex,
        /// counting from 1 as assigned during loading. It leaves the ref argument untouched when
        /// there is no such sound.
        /// </summary>
        public void GetSoundInfoFromMainSequance(ref SoundInfo2007 soundInfo2007, int slideIndex, int soundIndex)
        {
            SoundInfo2007 soundInfo = new SoundInfo2007();

            int count = 0;
            for (int i = 0; i < soundInfoList.Count; i++)
            {
                soundInfo = (SoundInfo2007)soundInfoList.GetByIndex(i);
                if (soundInfo.mainSequanceIndex != -1 && soundInfo.slideIndex == slideIndex)
                {
                    count++;
                    if (soundIndex == soundInfo.mainSequanceIndex)
                    {
                        soundInfo2007 = soundInfo;
                        break;
                    }
                }//if

                if (soundInfo.slideIndex > slideIndex)
                {
                    break;
                }
            }//for
        }//func

        /// <summary>
        /// Scans every record with no early stop, and counts sounds without a Sequence entry too.
        /// </summary>
        public int GetNumberOfSoundsInThisSlide(int slideIndex)
        {
            int count = 0;
            for (int i = 0; i < soundInfoList.Count; i++)
            {
                SoundInfo2007 soundInfo = (SoundInfo2007)soundInfoList.GetByIndex(i);
                if (soundInfo.slideIndex == slideIndex)
                {
                    count++;
                }
            }

            return count;
        }//func

        /// <summary>
        /// Keyed by int sound index, so GetByIndex positions follow load order.
        /// </summary>
        private SortedList soundInfoList;
        private int soundCount;   //sound count in overall presentation
    }//class
}//namespace
