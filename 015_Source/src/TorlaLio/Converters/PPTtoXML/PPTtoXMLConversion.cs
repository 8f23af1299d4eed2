/*
 * Turns a shape's group of "with previous" custom animation effects into Flash XML nodes, and
 * pulls embedded SWF or video content out into SWF files. Clipboard "Native" data is serialized to
 * a temp file, which is then scanned byte by byte for an SWF header; the block it finds is copied
 * out. ArrangeSeqIndexForMultiEffectCustomAnimation reorders a group's sequence indexes before the
 * writer methods use them. Those methods walk the array, moving the CustomAnimDocReader's
 * SequanceIndex to each effect and emitting ext-sprite, sprite, place-object, script and translate
 * nodes through the FlashXMLDocWriter. The shape and paragraph writers chain effects by attaching
 * each earlier export name inside the next effect's template. Video files with a listed extension
 * are converted to SWF and recorded on the ShapeInfo.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;

using System.IO;

using ATL_PPTAutomation;
using ATL_VideoProcessor;
using ATL_PPTXAutomation;

using ZendaVik.Utils;
using ZendaVik.Utils.GeneralFunctions;
using ZendaVik.FlashLib.FlashConverter;
using ZendaVik.PowerFlashPointSdk.Common;

namespace ZendaVik.PowerFlashPointSDK.PowerPointToXMLConverter
{	
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        /// <summary>
        /// Reads the clipboard's "Native" format, writes it with BinaryFormatter to
        /// tempFileNameWithPath and passes that file to ConvertTempFileToSWF. Returns false when
        /// there is no data object, no "Native" data, or when any step throws, because the empty
        /// catch also swallows errors raised inside the conversion.
        /// </summary>
        private bool CheckAndSaveEmbeddedDataFromClipboardAsSWF(string tempFileNameWithPath, string outputSWFFileNameWithPath)
        {
            bool bRet = false;
            try
            {
                IDataObject dobjPBoard = Clipboard.GetDataObject();
                if (dobjPBoard != null)
                {
                    object obj = (object)dobjPBoard.GetData("Native");
                    if (obj != null)
                    {
                        // FileMode.Create truncates an existing temp file, so leftover bytes from
                        // an earlier run never trail the new data.
                        FileStream pFStream = new System.IO.FileStream(tempFileNameWithPath, System.IO.FileMode.Create);
                        new BinaryFormatter().Serialize(pFStream, obj);
                        // The writer must be closed first: ConvertTempFileToSWF opens the same
                        // path with FileShare.Read, which would fail with a sharing violation
                        // while this write handle is still open.
                        pFStream.Close();
                        bRet = ConvertTempFileToSWF(tempFileNameWithPath, outputSWFFileNameWithPath);
                    }
                }
            }
            catch { }
            return bRet;
        }
       
        /// <summary>
        /// This function checks whether the tempFileName is a SWF file and converts the same to SWF if its found as SWF else returns 
        /// </summary>
        /// <param name="tempFileName">Contains the temp file name to be extracted to SWF</param>
        /// <param name="outputSWFFileName">The out put SWF file name</param>
        /// <returns>true if convertion was succesful</returns>
        private bool ConvertTempFileToSWF(string tempFileName, string outputSWFFileName)
        {
            bool bRet = false;
            byte[] buffer = new byte[Marshal.SizeOf(typeof(swf))];
            FileStream fstream = File.Open(tempFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            // Every byte offset i is tried as the start of an embedded SWF. The bound keeps the
            // 8-byte read inside the file, so a file of 8 bytes or fewer is never scanned and the
            // method returns false.
            for (int i = 0; i < fstream.Length - 8; i++)
            {
                fstream.Position = i;
                fstream.Read(buffer, 0, 8);
                // PtrToStructure reads from unmanaged memory, so the bytes are copied to a block
                // that is freed straight after the struct is built, one allocation per offset.
                IntPtr pBuffer = Marshal.AllocHGlobal(buffer.Length);
                Marshal.Copy(buffer, 0, pBuffer, buffer.Length);
                swf header = (swf)Marshal.PtrToStructure(pBuffer, typeof(swf));
                Marshal.FreeHGlobal(pBuffer);
                // A match needs the three header fields to hold 'F', 'W' and 'S' and the declared
                // size to fit in the rest of the file. For example, at i = 100 with size 5000 the
                // file must be at least 5100 bytes long. A signature whose size overruns the file
                // is skipped and the scan moves on by one byte.
                if (header.header1 == 'F' && header.header2 == 'W' && header.header3 == 'S' && (((long)(header.size) + i) <= fstream.Length))
                {
                    FileStream fstreamOutput = File.OpenWrite(outputSWFFileName);
                    byte[] outBuffer = new byte[header.size];
                    // The read restarts at i, so the copied block includes the header bytes and
                    // size is treated as counting from the header's start.
                    fstream.Position = i;
                    fstream.Read(outBuffer, 0, (int)header.size);
                    fstreamOutput.Write(outBuffer, 0, outBuffer.Length);
                    fstreamOutput.Close();
                    bRet = true;
                    // Only the first matching block is extracted; later ones are ignored.
                    break;
                }
            }
            fstream.Close();
            return bRet;
        }
        
        /// <summary>
        /// Rebuilds withPreviousSeqArray in three bands. First come effects with a non-empty,
        /// non-Emphasis group, no motion path and not moving-type; then the incoming
        /// iMovingTypeEffectSeq if it is non-zero; then Emphasis effects. Motion-path and
        /// moving-type entries are dropped, and the last one seen is handed back through
        /// iMovingTypeEffectSeq. Leaves customAnimDocReader.SequanceIndex on the last input entry.
        /// </summary>
        private void ArrangeSeqIndexForMultiEffectCustomAnimation(ref int[] withPreviousSeqArray, int SequenceCountWithPrevious, ref CustomAnimDocReader customAnimDocReader, ref int iMovingTypeEffectSeq)
        {
            int iEmphasisEffectSeq = 0;
            // The incoming moving effect is kept locally, and the ref value is cleared so that it
            // can report the moving effect found in the second pass.
            int iMovingEffecttSeq = iMovingTypeEffectSeq;
            iMovingTypeEffectSeq = 0;
            int iArraySize = SequenceCountWithPrevious;
            // One extra slot holds the incoming moving effect. Dropped entries leave zero slots at
            // the end, which the writer methods treat as the end of the group or skip.
            if (iMovingEffecttSeq != 0)
                iArraySize++;
            // create new array
            int[] newSeqArray = new int[iArraySize];
            int iPtrNewArray = 0;
            // First pass collects the non-emphasis, non-moving effects. Example: input [5,6,7]
            // where 6 is Emphasis and 7 is moving-type, with incoming moving 9. This pass puts 5
            // in slot 0.
            for (int i = 0; i < SequenceCountWithPrevious; i++)
            {
                customAnimDocReader.SequanceIndex = withPreviousSeqArray[i];

                int theEffectType = customAnimDocReader.GetEffect();
                string effectGroup = "";
                effectGroup = customAnimDocReader.GetEffectMainGroup();

                string sMotionPath = "";
                // Motion path data is only fetched when GetEffect returns 0; for every other
                // effect type sMotionPath stays empty.
                if (theEffectType == 0)
                    sMotionPath = customAnimDocReader.GetMotionPathData();
                // check if the effect is exit or entry
                if (effectGroup != "" && effectGroup != "Emphasis" && sMotionPath == "" && !isMovingTypeEffect(theEffectType, effectGroup))
                {
                    newSeqArray[iPtrNewArray] = withPreviousSeqArray[i];
                    iPtrNewArray++;
                }
            }

            // Continuing the example, 9 goes into slot 1.
            if (iMovingEffecttSeq != 0)
            {
                newSeqArray[iPtrNewArray] = iMovingEffecttSeq;
                iPtrNewArray++;
            }

            // Second pass appends Emphasis effects and notes the last motion-path or moving-type
            // entry. In the example, 6 goes into slot 2 and 7 becomes the returned moving effect,
            // giving [5,9,6,0].
            for (int i = 0; i < SequenceCountWithPrevious; i++)
            {
                customAnimDocReader.SequanceIndex = withPreviousSeqArray[i];

                int theEffectType = customAnimDocReader.GetEffect();
                string effectGroup = "";
                effectGroup = customAnimDocReader.GetEffectMainGroup();

                string sMotionPath = "";
                if (theEffectType == 0)
                    sMotionPath = customAnimDocReader.GetMotionPathData();
                // This check does not exclude moving-type effects, so an Emphasis effect that
                // isMovingTypeEffect also accepts is both kept in the array and reported as the
                // moving effect.
                if (effectGroup == "Emphasis")
                {
                    newSeqArray[iPtrNewArray] = withPreviousSeqArray[i];
                    iEmphasisEffectSeq = withPreviousSeqArray[i];
                    iPtrNewArray++;
                }

                if (sMotionPath != "" || isMovingTypeEffect(theEffectType, effectGroup))
                {
                    iMovingTypeEffectSeq = withPreviousSeqArray[i];
                }
            }
            // When a moving effect came in but none was found in the array, the last filled slot
            // is zeroed and the last Emphasis index becomes the moving effect. For [5,6] with 6
            // Emphasis and incoming 9, [5,9,6] becomes [5,9,0] and 6 is returned. With [5] and
            // incoming 9, the array becomes [5,0] and 0 is returned.
            if (iMovingEffecttSeq != 0 && iMovingTypeEffectSeq == 0)
            {
                newSeqArray[iPtrNewArray - 1] = 0;
                iMovingTypeEffectSeq = iEmphasisEffectSeq;
            }
            // Replaces the caller's array reference. The count passed in is not updated, although
            // the new array has one more slot when an incoming moving effect was given.
            withPreviousSeqArray = newSeqArray;
        }

        /// <summary>
        /// Returns true when EffectGroup is exactly "MotionPath" (case-sensitive, unlike the
        /// lower-cased group checks in the writers) or EffectType is one of the listed codes. Every
        /// other combination gives false.
        /// </summary>
        private bool isMovingTypeEffect(int EffectType, String EffectGroup)
        {
            bool bRet = false;
            if (EffectGroup != "MotionPath" &&
                EffectType != 2 &&
                EffectType != 7 &&
                EffectType != 26 &&
                EffectType != 15 &&
                EffectType != 43 &&
                EffectType != 25 &&
                EffectType != 40 &&
                EffectType != 39 &&
                EffectType != 42 &&
                EffectType != 34 &&
                EffectType != 28 &&
                EffectType != 30 &&
                EffectType != 43 &&
                EffectType != 49 &&
                EffectType != 32 &&
                EffectType != 36)
                bRet = false;
            else
                bRet = true;
            return bRet;
        }
        
        /// <summary>
        /// This function adds a Multiple Effect Custom animation to a particular shape
        /// </summary>
        private float AddMultiEffectCustomAnimationToShape(ref string multiAnimSpriteExportName, ref string customAnimSpriteExportName,
                                                           ref int[] withPreviousSeqArray,
                                                           ref int SequenceCountForWithPrevious,
                                                           ref ShapeInfo shapeInfo,
                                                           ref string frontColor,
                                                           ref bool tempIsNextCAAfterPrev,
                                                           ref int afterCustomAnimation,
                                                           ref int seqIndex,
                                                           ref string sPublishedFilesPath,
                                                           ref FlashXMLDocWriter theFlashXMLWriter_in,
                                                           ref CustomAnimDocReader customAnimDocReader,
                                                           int iRepeatIndex)
        {
            string templatePlaceObjIDString = "";
            int seq = 0;
            string spriteScript = "";
            string customAnimExportName = "";
            string whichEffect = "";
            string templateFileName = "";
            float maxSpeed = 0;
            // The slide number is read again from m_iCurrentSlide on each pass and goes into every
            // generated ID and sound tag.
            int slideNum = m_iCurrentSlide;
            customAnimExportName = customAnimSpriteExportName;
            // Walks the arranged array and stops at the first zero slot, so any entry after a gap
            // is never emitted.
            for (int j = 0; j < SequenceCountForWithPrevious; j++)
            {
                slideNum = m_iCurrentSlide;
                seq = withPreviousSeqArray[j];
                if (seq == 0)
                    break;
                // The registration point is the shape's centre less 9 in each axis. A 200x100
                // shape gives (91, 41), and the attached child is later moved to (-91, -41).
                int regPoint_X = shapeInfo.shapeDimension.width / 2 - 9;
                int regPoint_Y = shapeInfo.shapeDimension.height / 2 - 9;
                customAnimDocReader.SequanceIndex = seq;
                customAnimDocReader.GetTriggerType();
                float nSpeed = customAnimDocReader.GetSpeed(); // CUSTOM ANIMATION SPEED
                float delay = customAnimDocReader.GetDelay(); // CUSTOM ANIMATION DELAY

                // A zero speed on an effect named "Random Effects" becomes 1.0. The same rule is
                // applied again to currSpeed below, which is the value that reaches the script and
                // the timing.
                if (nSpeed == 0 && "Random Effects" == customAnimDocReader.GetEffectName())
                    nSpeed = 1.0f;

                string exportSoundName = customAnimDocReader.GetPublishedSoundFileName();
                if (exportSoundName != "")
                {
                    exportSoundName = Path.Combine(sPublishedFilesPath, exportSoundName);
                }
                // Add sound tag for this effect
                AddSoundTagForCustomAnim(ref theFlashXMLWriter_in, exportSoundName, slideNum, seqIndex + j + 1);

                int paraIndex = customAnimDocReader.GetParagraphIndex();
                // The ID encodes slide, effect index, paragraph, 1-based position in the group,
                // main sequence and repeat, so repeats of one effect get distinct nodes. Example:
                // template_Slide3_Effect12_Para0_Mult1_MainSeq4_repeat0.
                templatePlaceObjIDString = "template_Slide" + slideNum + "_Effect" + seq + "_Para" + paraIndex + "_Mult" + (j + 1) + "_MainSeq" + seqIndex + "_repeat" + iRepeatIndex;
                // Template lookup tries three places in order. First is the reader's own path,
                // then Templates/Shape/<group>/<name>.swf, then a default. The default is Fade.swf
                // from the "emphasis" folder for Emphasis, MotionPath or an empty group, and
                // Glide.swf from the group's folder otherwise. The default is used without
                // checking that it exists.
                templateFileName = customAnimDocReader.CreateSWFTemplateNameWithPathForThisEffect(pfpTargetFolder);
                if (!File.Exists(templateFileName))
                    templateFileName = Path.Combine(pfpTargetFolder, "Templates", "Shape", customAnimDocReader.GetEffectMainGroup(), customAnimDocReader.GetEffectName() + ".swf");
                if (!File.Exists(templateFileName)) // it doesnt exist then create defaule one Fade.swf for emphasis and for others Glide.swf
                {
                    whichEffect = "";
                    string effectType = customAnimDocReader.GetEffectMainGroup();
                    if (effectType.ToLower() == "emphasis" || effectType.ToLower() == "motionpath" || effectType == "")
                    {
                        whichEffect = "Fade.swf";
                        effectType = "emphasis";
                    }
                    else
                    {
                        whichEffect = "Glide.swf";
                    }
                    templateFileName = Path.Combine(pfpTargetFolder, "Templates", "Shape", effectType, whichEffect);
                }
                // If we use templates we dont need the animation tweening because the tweening is applied on the paragraph onlyy and not on the shape if we go for the template which has only the frames for the paragraph in it
                theFlashXMLWriter_in.AddExtSpriteNode(templatePlaceObjIDString, templateFileName);

                string strID = "slide" + slideNum + "_Effect" + seq + "_Mult" + (j + 1) + "_MainSeq" + seqIndex + "_repeat" + iRepeatIndex;
                // Because this name is a ref parameter, the caller receives the export name of the
                // last effect's sprite, which wraps all earlier effects of the group.
                multiAnimSpriteExportName = "export_slide" + slideNum + "_Effect" + seq + "_Para" + paraIndex + "_Mult" + (j + 1) + "_MainSeq" + seqIndex + "_repeat" + iRepeatIndex;
                theFlashXMLWriter_in.AddSpriteNode(strID, multiAnimSpriteExportName);

                bool bCurrentShapeHasVideoFile = false;
                bool strText = IsAnyOneOfParagraphInThisShapeHasCustomAnimation(shapeInfo.shapeID.ToString(CultureInfo.InvariantCulture));

                theFlashXMLWriter_in.AddPlaceObjectNode(templatePlaceObjIDString, templatePlaceObjIDString,
                    shapeInfo.shapeDepth.ToString(CultureInfo.InvariantCulture),
                    "Sprite",
                    bCurrentShapeHasVideoFile);
                float currSpeed = 0;
                currSpeed = customAnimDocReader.GetSpeed();
                if (currSpeed == 0 && "Random Effects" == customAnimDocReader.GetEffectName())
                    currSpeed = 1.0f;

                // The method returns the largest speed plus delay in the group. For effects with
                // (speed 0.5, delay 0) and (1, 0.75), the result is 1.75.
                float totalTime = currSpeed + delay;
                if (maxSpeed < totalTime)
                    maxSpeed = totalTime;

                // Values reach the ActionScript load handler as variables. Numbers are formatted
                // with InvariantCulture so decimals use '.', the boolean is lower-cased to true or
                // false, and the hyperlink is escaped because it sits inside a quoted string
                // literal. frontColor and shapeXMLID are inserted unchanged.
                spriteScript = "onClipEvent(load){var CADelay =" + delay.ToString(CultureInfo.InvariantCulture) + ";" +
                               "var bPlayParentMovieAfterAllAnimation =" + tempIsNextCAAfterPrev.ToString(CultureInfo.InvariantCulture).ToLower() + ";" +
                               "var hyperlink = \"" + EscapeActionScriptString(shapeInfo.shapeHyperLink) + "\"" + ";" +
                               "var movieWidth=" + MovieWidth + ";" +
                               "var movieHeight=" + MovieHeight + ";" +
                               "var exportSoundName=\"\"; var nSpeed= " + currSpeed.ToString(CultureInfo.InvariantCulture) + "; var afterCustomAnimation= " + afterCustomAnimation + ";_global.bStopAnimation = false;_global.bAnimStoped = false; var shapeHeight=" + shapeInfo.shapeDimension.height.ToString(CultureInfo.InvariantCulture) + "; var shapeWidth= " + shapeInfo.shapeDimension.width.ToString(CultureInfo.InvariantCulture) +
                               ";var shapeLeft = " + shapeInfo.shapeDimension.left.ToString(CultureInfo.InvariantCulture) + ";var shapeTop = " + shapeInfo.shapeDimension.top.ToString(CultureInfo.InvariantCulture) + ";var shapeColor=" + frontColor + "; var shapeXMLID = \"" + shapeInfo.shapeXMLID + "_Video\"; var RepeatCount = " + customAnimDocReader.GetRepeatCount() + ";}";
                theFlashXMLWriter_in.AddSpriteScriptNode(spriteScript, false);
                theFlashXMLWriter_in.AddTranslateNode(regPoint_X, regPoint_Y, false);

                // Attaches the previous export into the template's effect.temp clip at depth 2 and
                // offsets it by the negative registration point. On the first pass that export is
                // customAnimSpriteExportName; after that it is the previous effect's sprite, so
                // each effect nests the one before it.
                spriteScript = templatePlaceObjIDString + ".effect.temp.attachMovie(\"" + customAnimExportName + "\",\"temp1\",2);" +
                               templatePlaceObjIDString + ".effect.temp.temp1._x=" + -regPoint_X + ";" +
                               templatePlaceObjIDString + ".effect.temp.temp1._y=" + -regPoint_Y + ";";
                theFlashXMLWriter_in.AddScriptNode(spriteScript, false);

                // Carries this effect's export name forward so the next iteration wraps it.
                customAnimExportName = multiAnimSpriteExportName;
            }
            return maxSpeed;
        }
        
        /// <summary>
        /// Paragraph counterpart of the shape writer, with the same three-step template lookup and
        /// chaining by export name. It skips zero slots instead of stopping at them, centres the
        /// registration point on the paragraph size from paragraphManip, and passes the sound
        /// export name into the load script. The spriteScript argument is overwritten before use,
        /// and the last export name comes back through multiAnimSpriteExportName.
        /// </summary>
        private void AddMultiEffectCustomAnimationToParagraph(ref string multiAnimSpriteExportName,
                                                              String spriteScript,
                                                              string paragraphExportName, 
                                                              int[] withPreviousSeqArray,
                                                              int SequenceCountForWithPrevious,
                                                              int seqIndex,
                                                              string sPublishedFilesPath,
                                                              ref bool tempIsNextCAAfterPrev,
                                                              ref int afterCustomAnimation,
                                                              ref ShapeParagraphsManip paragraphManip,
                                                              ref ShapeInfo shapeInfo,
                                                              ref FlashXMLDocWriter theFlashXMLWriter_in,
                                                              ref CustomAnimDocReader customAnimDocReader,
                                                              int iRepeatIndex)
        {
            string templatePlaceObjIDString = "";
            int seq = 0;
            string customAnimExportName = "";
            string whichEffect = "";
            string sStrID = "";
            string templateFileName = "";
            customAnimExportName = paragraphExportName;
            int k = 0;
            for (int j = 0; j < SequenceCountForWithPrevious; j++)
            {
                k++;
                int slideNum = m_iCurrentSlide;
                seq = withPreviousSeqArray[j];
                if (seq == 0)
                    continue;
                customAnimDocReader.SequanceIndex = seq;
                templateFileName = customAnimDocReader.CreateSWFTemplateNameWithPathForThisEffect(pfpTargetFolder);
                if (!File.Exists(templateFileName))
                    templateFileName = Path.Combine(pfpTargetFolder, "Templates", "Shape", customAnimDocReader.GetEffectMainGroup(), customAnimDocReader.GetEffectName() + ".swf");
                if (!File.Exists(templateFileName)) // it doesnt exist then create defaule one Fade.swf for emphasis and for others Glide.swf
                {
                    whichEffect = "";
                    string effectType = customAnimDocReader.GetEffectMainGroup();
                    if (effectType.ToLower() == "emphasis" || effectType.ToLower() == "motionpath" || effectType == "")
                    {
                        whichEffect = "Fade.swf";
                        effectType = "emphasis";
                    }
                    else
                    {
                        whichEffect = "Glide.swf";
                    }
                    templateFileName = Path.Combine(pfpTargetFolder, "Templates", "Shape", effectType, whichEffect);
                }
                int paraIndex = customAnimDocReader.GetParagraphIndex();
                // These IDs use "_para", "_Multi" and "_Sequence", unlike the shape writer's
                // "_Para", "_Mult" and "_MainSeq".
                templatePlaceObjIDString = "template_Slide" + slideNum + "_Effect" + seq + "_para" + paraIndex + "_Multi" + (j + 1) + "_MainSeq" + seqIndex + "_repeat" + iRepeatIndex;

                theFlashXMLWriter_in.AddExtSpriteNode(templatePlaceObjIDString, templateFileName);
                // If we use templates we dont need the animation tweening because the tweening is applied on the paragraph onlyy and not on the shape if we go for the template which has only the frames for the paragraph in it
                sStrID = "slide" + slideNum + "_Effect" + seq + "_para" + paraIndex + "_Multi" + (j + 1) + "_Sequence" + seqIndex + "_repeat" + iRepeatIndex;
                // The export name has no paragraph index, so two paragraphs with the same slide,
                // effect, position, sequence and repeat would share a name.
                multiAnimSpriteExportName = "export_slide" + slideNum + "_Effect" + seq + "_Mult" + (j + 1) + "_Sequence" + seqIndex + "_repeat" + iRepeatIndex;
                theFlashXMLWriter_in.AddSpriteNode(sStrID, multiAnimSpriteExportName);

                theFlashXMLWriter_in.AddPlaceObjectNode(templatePlaceObjIDString, templatePlaceObjIDString,
                   shapeInfo.shapeDepth.ToString(CultureInfo.InvariantCulture),
                   "Sprite", false
                   );

                float nSpeed = customAnimDocReader.GetSpeed(); // CUSTOM ANIMATION SPEED
                float delay = customAnimDocReader.GetDelay(); // CUSTOM ANIMATION DELAY
                bool bCurrentShapeHasVideoFile = false;
                if (nSpeed == 0 && "Random Effects" == customAnimDocReader.GetEffectName())
                    nSpeed = 1.0f;

                string exportSoundName = customAnimDocReader.GetPublishedSoundFileName();
                if (exportSoundName != "")
                {
                    exportSoundName = Path.Combine(sPublishedFilesPath, exportSoundName);
                }
                // Add sound tag for this effect
                string strExportSoundName = AddSoundTagForCustomAnim(ref theFlashXMLWriter_in, exportSoundName, slideNum, (seqIndex + j) + 1);

                spriteScript = "onClipEvent(load){ var CADelay =" + delay.ToString(CultureInfo.InvariantCulture) + ";" +
                               "var bPlayParentMovieAfterAllAnimation =" + bCurrentShapeHasVideoFile.ToString(CultureInfo.InvariantCulture).ToLower() + ";" +
                               "var hyperlink = \"" + EscapeActionScriptString(shapeInfo.shapeHyperLink) + "\"" + ";" +
                               "var movieWidth=" + MovieWidth + ";" +
                               "var movieHeight=" + MovieHeight + ";" +
                               "var exportSoundName=\"" + strExportSoundName + "\"; var nSpeed= " + nSpeed.ToString(CultureInfo.InvariantCulture) + "; var afterCustomAnimation= " + afterCustomAnimation + ";_global.bStopAnimation = false;_global.bAnimStoped = false; var shapeHeight=" + shapeInfo.shapeDimension.height.ToString(CultureInfo.InvariantCulture) + "; var shapeWidth= " + shapeInfo.shapeDimension.width.ToString(CultureInfo.InvariantCulture) +
                               ";var shapeLeft = " + shapeInfo.shapeDimension.left.ToString(CultureInfo.InvariantCulture) + ";var shapeTop = " + shapeInfo.shapeDimension.top.ToString(CultureInfo.InvariantCulture) + "; }";
                theFlashXMLWriter_in.AddSpriteScriptNode(spriteScript, false);



                int shpWidth = 0, shpHeight = 0;
                int shpLeft = 0, shpTop = 0;
                paragraphManip.GetParagraphPosition(ref shpLeft, ref shpTop);
                paragraphManip.GetParagraphSize(ref shpWidth, ref shpHeight);
                // The registration point comes from the paragraph's size, not the shape's. A
                // 150x40 paragraph gives (66, 11), and the attached child is moved to (-66, -11).
                int regPoint_X = shpWidth / 2 - 9;
                int regPoint_Y = shpHeight / 2 - 9;

                theFlashXMLWriter_in.AddTranslateNode(regPoint_X, regPoint_Y, false);

                spriteScript = templatePlaceObjIDString + ".effect.temp.attachMovie(\"" + customAnimExportName + "\",\"temp1\",2);" +
                               templatePlaceObjIDString + ".effect.temp.temp1._x=" + -regPoint_X + ";" +
                               templatePlaceObjIDString + ".effect.temp.temp1._y=" + -regPoint_Y + ";";
                theFlashXMLWriter_in.AddScriptNode(spriteScript, false);

                customAnimExportName = multiAnimSpriteExportName;
            }
           
        }
        
        /// <summary>
        /// Describes the whole group in one TextEffectXmlCreatorInfo and has TextEffectXmlCreator
        /// write an XML file. XMLToFlashConverter turns that file into an SWF, which is placed at
        /// shape depth plus paragraph index after whatever was at that depth is removed. Returns
        /// the maximum time reported by CreateXML.
        /// </summary>
        private int AddMultiEffectCustomAnimationForLetterByLetterOrWordByWord(int iMovingEffectSeq, ref string sPublishedPath, ref int[] withPreviousSeqArray, ref int SequenceCountForWithPrevious, ref CustomAnimDocReader customAnimDocReader, ref ShapeInfo shapeInfo, string customAnimTemplateFileName, bool playParentMovieAfterCA, string exportSoundName, ref FlashXMLDocWriter theFlashXMLWriter_in, bool isItCAMotionPath, bool bIsFirstAnimMovingType, int seqIndex, int iRepeatIndex)
        {

            int maxTime = 0;
            TextEffectXmlCreator xmlCreator = new TextEffectXmlCreator();
            TextEffectXmlCreatorInfo teXmlCreatorInfo = new TextEffectXmlCreatorInfo();
            int paragraphIndex = customAnimDocReader.GetParagraphIndex();
            int iPlaceObjDepth = 0;
            string charSpirtesFolder = "";

            // For example, shapeDepth 10 and paragraph 2 give depth 12. The remove node clears
            // that depth before the new sprite is placed there.
            iPlaceObjDepth = shapeInfo.shapeDepth + paragraphIndex;
            theFlashXMLWriter_in.AddRemoveObjectNode(iPlaceObjDepth, true);

            // m_sPFPTempFolder is joined by plain concatenation, so it must already end with a
            // separator for PPTtoXML to be a subfolder.
            charSpirtesFolder = m_sPFPTempFolder + @"PPTtoXML";
            GeneralFunctions.AppendSlashIfNecessary(ref charSpirtesFolder);
            // The reader is moved to seqIndex so that the after-animation setting and effect group
            // come from the main effect.
            customAnimDocReader.SequanceIndex = seqIndex;
            teXmlCreatorInfo.afterCustomAnim = customAnimDocReader.GetAfterAnimation();
            teXmlCreatorInfo.charSpritesSavedFolder = charSpirtesFolder;
            teXmlCreatorInfo.customAnimTemplatePath = customAnimTemplateFileName;
            teXmlCreatorInfo.delaySWFFile = Path.Combine(pfpTargetFolder, "Templates", "Delay.swf");
            teXmlCreatorInfo.exportSoundName = exportSoundName;
            teXmlCreatorInfo.effectType = customAnimDocReader.GetEffectMainGroup();

            // holdSeq saves the main index so it can be restored once the loop below has moved
            // cusAnimDocTemp through the group.
            int holdSeq = customAnimDocReader.SequanceIndex;
            CustomAnimDocReader cusAnimDocTemp = customAnimDocReader;

            teXmlCreatorInfo.isMultiCustomAnimation = true;
            teXmlCreatorInfo.iSeqCountWithPrevious = SequenceCountForWithPrevious;
            // All per-effect arrays have one slot per group entry. Zero slots are skipped, so
            // their template path stays null and their speed and delays stay 0; currentDelay is
            // only allocated here.
            teXmlCreatorInfo.customAnimTemplatePathArray = new string[SequenceCountForWithPrevious];
            teXmlCreatorInfo.aSpeed = new float[SequenceCountForWithPrevious];
            teXmlCreatorInfo.aDelay = new float[SequenceCountForWithPrevious];
            teXmlCreatorInfo.aDelayBetweenBlocks = new float[SequenceCountForWithPrevious];
            teXmlCreatorInfo.currentDelay = new float[SequenceCountForWithPrevious];

            if (bIsFirstAnimMovingType)
            {
                teXmlCreatorInfo.bIsFirstAnimMovingType = true;
            }
            else
            {
                teXmlCreatorInfo.bIsFirstAnimMovingType = true;
            }

            // Each non-zero entry gets its template path, found through the same fallback chain as
            // the writers, plus its own speed, delay and delay between letters.
            for (int iTempSequenceCountForWithPrevious = 0; iTempSequenceCountForWithPrevious < SequenceCountForWithPrevious; iTempSequenceCountForWithPrevious++)
            {
                if (withPreviousSeqArray[iTempSequenceCountForWithPrevious] != 0)
                {
                    cusAnimDocTemp.SequanceIndex = withPreviousSeqArray[iTempSequenceCountForWithPrevious];
                    customAnimTemplateFileName = cusAnimDocTemp.CreateSWFTemplateNameWithPathForThisEffect(pfpTargetFolder);
                    if (!File.Exists(customAnimTemplateFileName))
                        customAnimTemplateFileName = Path.Combine(pfpTargetFolder, "Templates", "Shape", cusAnimDocTemp.GetEffectMainGroup(), cusAnimDocTemp.GetEffectName() + ".swf");
                    if (!File.Exists(customAnimTemplateFileName)) // it doesnt exist then create defaule one Fade.swf for emphasis and for others Glide.swf
                    {
                        string whichEffect = "";
                        string effectType = cusAnimDocTemp.GetEffectMainGroup();
                        if (effectType.ToLower() == "emphasis" || effectType.ToLower() == "motionpath" || effectType == "")
                        {
                            whichEffect = "Fade.swf";
                            effectType = "emphasis";
                        }
                        else
                        {
                            whichEffect = "Glide.swf";
                        }
                        customAnimTemplateFileName = Path.Combine(pfpTargetFolder, "Templates", "Shape", effectType, whichEffect);
                    }

                    teXmlCreatorInfo.customAnimTemplatePathArray[iTempSequenceCountForWithPrevious] = customAnimTemplateFileName;
                    teXmlCreatorInfo.aSpeed[iTempSequenceCountForWithPrevious] = cusAnimDocTemp.GetSpeed();
                    teXmlCreatorInfo.aDelay[iTempSequenceCountForWithPrevious] = cusAnimDocTemp.GetDelay();
                    teXmlCreatorInfo.aDelayBetweenBlocks[iTempSequenceCountForWithPrevious] = cusAnimDocTemp.GetDelayBetweenLetters();

                    if (teXmlCreatorInfo.aSpeed[iTempSequenceCountForWithPrevious] == 0 && "Random Effects" == cusAnimDocTemp.GetEffectName())
                        teXmlCreatorInfo.aSpeed[iTempSequenceCountForWithPrevious] = 1.0f;
                   
                }
            }
            customAnimDocReader.SequanceIndex = holdSeq;
            // letterByLetter is only set when the main effect animates text letter by letter;
            // otherwise this method leaves it untouched.
            if (customAnimDocReader.GetAnimateText() == (int)CA_EFFECTS_LEVEL.LETTERBYLETTER_CA_EFFECT)
                teXmlCreatorInfo.letterByLetter = true;
            // When a moving effect is given, the reader is moved to it, so nSpeed, delay,
            // delayBetweenLetters and the file names below come from that effect instead of
            // seqIndex.
            if (iMovingEffectSeq != 0)
                customAnimDocReader.SequanceIndex = iMovingEffectSeq;

            // int.Parse throws FormatException on a non-numeric movie size, and nothing here
            // catches it.
            teXmlCreatorInfo.movieHeight = int.Parse(m_sMovieHeight);
            teXmlCreatorInfo.movieWidth = int.Parse(m_sMovieWidth);
            teXmlCreatorInfo.nSpeed =customAnimDocReader.GetSpeed();
            if (teXmlCreatorInfo.nSpeed == 0 && "Random Effects" == customAnimDocReader.GetEffectName())
                teXmlCreatorInfo.nSpeed = 1.0f;
            teXmlCreatorInfo.delay = customAnimDocReader.GetDelay() ;
            teXmlCreatorInfo.delayBetweenLetters = customAnimDocReader.GetDelayBetweenLetters();
            teXmlCreatorInfo.paraIndex = paragraphIndex;
            teXmlCreatorInfo.playParentMovieAfterAllCustomAnim = playParentMovieAfterCA;
            teXmlCreatorInfo.theShapeInfo = shapeInfo;

            string xmlFileName = "";
            string swfFileName = "";
            // The name combines slide, shape, paragraph, the reader's current index and repeat.
            // Example: …PPTtoXML\sld3shp7para1effect12repeat0, with .xml for the creator and .swf
            // for the converter.
            xmlFileName = charSpirtesFolder + @"sld" + m_iCurrentSlide + @"shp" + shapeInfo.shapeID + @"para" + paragraphIndex + @"effect" + customAnimDocReader.SequanceIndex + @"repeat" + iRepeatIndex;
            swfFileName = xmlFileName;
            xmlFileName = xmlFileName + ".xml";

            // For a motion path, the creator gets the shape's after-animation top and left and its
            // current top and left. Otherwise it gets -1 for all four.
            if (isItCAMotionPath)
            {
                maxTime = xmlCreator.CreateXML(ref teXmlCreatorInfo, xmlFileName, isItCAMotionPath, customAnimDocReader.shapeInfoAfterAnimation.shapeDimension.top, customAnimDocReader.shapeInfoAfterAnimation.shapeDimension.left, customAnimDocReader.shapeCurrentTop, customAnimDocReader.shapeCurrentLeft);
            }
            else maxTime = xmlCreator.CreateXML(ref teXmlCreatorInfo, xmlFileName, isItCAMotionPath, -1, -1, -1, -1);


            swfFileName = swfFileName + ".swf";
            XMLToFlashConverter xmlToFlash = new XMLToFlashConverter();
            xmlToFlash.SetFileNames(xmlFileName, swfFileName);
            xmlToFlash.StartConversion();

            // This ID is used both as the ext-sprite name and for the place-object node at the
            // depth cleared earlier.
            string sCurrentParaID = "shp" + shapeInfo.shapeID + "para" + paragraphIndex + "effect" + customAnimDocReader.SequanceIndex + "repeat" + iRepeatIndex;

            theFlashXMLWriter_in.AddExtSpriteNode(sCurrentParaID, swfFileName);
            theFlashXMLWriter_in.AddPlaceObjectNode(sCurrentParaID, iPlaceObjDepth.ToString(CultureInfo.InvariantCulture), "Sprite", true);
            int shpWidth = 0, shpHeight = 0;
            int shpLeft = 0, shpTop = 0;
            shapeInfo.paragraphsManip.GetParagraphPosition(ref shpLeft, ref shpTop);
            // The placed sprite is translated to the paragraph's position, read from
            // shapeInfo.paragraphsManip rather than a separate manipulator.
            theFlashXMLWriter_in.AddTranslateNode(shpLeft, shpTop, true);
            return maxTime;
        }

        /// <summary>
        /// Converts a video file to an SWF named after the slide, shape and source file. Returns 0
        /// once a non-trivial SWF exists and the ShapeInfo has been updated; otherwise returns 100,
        /// which includes null paths and paths of three characters or fewer.
        /// </summary>
        public int CheckAndConvertToSWFIfThisIsaVideoFile(string sFilePath_in, ref ShapeInfo theShapeInfo_in)
        {
            int retVal = 100;

            if (sFilePath_in != null && sFilePath_in.Length > 3)
            {
                string sFileExt = Path.GetExtension(sFilePath_in);
                string sSupportedExts = ".mpg .avi .wmv .mp4 .mpeg";

                // The extension is matched by substring against a space-separated list, so the
                // match is case-sensitive (".AVI" is rejected). A path with no extension gives an
                // empty string, which Contains also accepts.
                if (sSupportedExts.Contains(sFileExt))
                {
                    ConversionClass Converter = new ConversionClass();

                    // Source and target are wrapped in double quotes. The existence check below
                    // rebuilds the same target path without the quotes.
                    Converter.SourcePath = "\"" + sFilePath_in + "\"";

                    // For slide 3, shape 7 and clip.avi, the target is
                    // <temp>\Temp\3_shp7clip.avi.swf.
                    string targ_file = "\"" + Path.Combine(m_sPFPTempFolder, "Temp") + Path.DirectorySeparatorChar + m_iCurrentSlide.ToString(CultureInfo.InvariantCulture) + @"_shp" + theShapeInfo_in.shapeID + Path.GetFileName(sFilePath_in) + ".swf" + "\"";
                    Converter.TargetPath = targ_file;
                    string sConverterEnginePath = Path.Combine(pfpTargetFolder, "SupportFiles", "ffmpeg.exe");
                    Converter.ConverterEnginePath = sConverterEnginePath;

                    Converter.VideoQuality = 0;  //lower the video quality the less the compression. for full compression use 100 quality
                    try
                    {
                        if (settingsDoc != null)
                        {
                            // The quality becomes 100 only when the settings' JPEG quality parses
                            // to exactly 100. Any other value, a parse error or missing settings
                            // leaves it at 0.
                            int iAceiiFlashPlayerMajorVersion = int.Parse(settingsDoc.GetJpegQuality());
                            if (iAceiiFlashPlayerMajorVersion == 100)
                            {
                                Converter.VideoQuality = iAceiiFlashPlayerMajorVersion;
                            }
                        }
                    }
                    catch { }

                    string strDimensions = theShapeInfo_in.shapeDimension.width.ToString(CultureInfo.InvariantCulture) + "x" + theShapeInfo_in.shapeDimension.height.ToString(CultureInfo.InvariantCulture);
                    Converter.VideoSize = strDimensions;
                    Converter.ConvertToSWF();

                    // The engine-path variable is reused to hold the unquoted output path for
                    // checking.
                    sConverterEnginePath = Path.Combine(m_sPFPTempFolder, "Temp") + Path.DirectorySeparatorChar + m_iCurrentSlide.ToString(CultureInfo.InvariantCulture) + @"_shp" + theShapeInfo_in.shapeID + Path.GetFileName(sFilePath_in) + ".swf";
                    if (File.Exists(sConverterEnginePath))
                    {
                        FileInfo fileinfo = new FileInfo(sConverterEnginePath);
                        // An output of 0 or 1 bytes counts as a failed conversion and leaves the
                        // ShapeInfo unchanged.
                        if (fileinfo.Length > 1)
                        {
                            // On success, the shape records the source video, the SWF produced and
                            // the "ShockwaveFlash" ProgID.
                            theShapeInfo_in.videoFilePath = sFilePath_in;
                            theShapeInfo_in.videoSWFFilePath = sConverterEnginePath;
                            theShapeInfo_in.oleFormatProgID = "ShockwaveFlash";
                            retVal = 0;
                        }
                    }
                }
            }
            return retVal;
        }
    }
}
