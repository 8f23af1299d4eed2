/*
 * Builds an e-learning course package as one archive in one of three styles: a SCORM 1.2 or SCORM
 * 2004 manifest with bundled schema files, or a set of AICC text files. A caller adds items with
 * AddNewCourseItem, then attaches files to the most recently added item through SetMainResourse,
 * AddCourseResource and AddResourceFromFolderRecursive, each of which writes into that item's own
 * fileZipper. CreateCourse copies every item's file list into one zipper, extracts the needed
 * schema and script files from embedded resources into destinationPath, writes the manifest or
 * AICC files there, zips everything to the given path and deletes the extracted files again. The
 * item list, the system-file list and destinationPath are state shared between these steps, so the
 * destination must be set and the items filled before CreateCourse runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZendaVik.PowerFlashPointSDK.Zipper;
using System.Xml;
using System.Reflection;
using System.Resources;

namespace ZendaVik.PowerFlashPointSDK.LMSsupport
{
    /// <summary>
    /// The class is designed to compose course packages in SCORM 1.2, SCORM 2004 and AICC style.
    /// Created to make it easier to add all the needed information into the course (like:
    /// items title, lesson resources, max time allowed, mastery score, prerequisites)
    /// All you have to do is specify a path & name for the course you wish to export to.
    /// </summary>
    public class LMSCourseAuthor
    {
        /// <summary>
        /// Written as the organization title and the LOM title in both manifests, and as
        /// Course_Title in the AICC .crs file.
        /// </summary>
        public String CourseTitle = "Organization";
        /// <summary>
        /// Written as the LOM description and as the text under [Course_Description] in the AICC
        /// .crs file; an empty value still produces an empty element or an empty line.
        /// </summary>
        public String Description = "";
        /// <summary>
        /// Written whole as a single LOM keyword string; the text is not split into separate
        /// keywords.
        /// </summary>
        public String Keywords = "";
        /// <summary>
        /// Used only as Course_Creator in the AICC .crs file.
        /// </summary>
        public String courseCreator = "course creator";
        /// <summary>
        /// Used only for AICC output; CreateCourse overwrites this field with its trimmed,
        /// hyphenated form, so the change stays on the instance after the call.
        /// </summary>
        public String courseID = "C001";

        /// <summary>
        /// Selects the branch that CreateManiFest and CreateCourse take; with the parameterless
        /// constructor it holds the enum's default value until SetCourseType is called.
        /// </summary>
        private CourseType.Type courseType;
        /// <summary>
        /// Working folder for extracted and generated files, kept with a trailing separator by
        /// SetDestinationPath so plain concatenation with a file name forms a path. If it was never
        /// set it is null, and concatenating null with a name yields just the name, so files would
        /// land relative to the current directory.
        /// </summary>
        private String destinationPath;

        /// <summary>list of system files needed for the course</summary>
        private List<String> lstCourseSystemFiles = new List<string>();
        /// <summary>
        /// Package paths listed as file entries in every SCORM 2004 resource; CreateCourse adds
        /// APIWrapper.js here, checking first so that repeated calls do not add it twice.
        /// </summary>
        private List<String> lstCommonResFiles = new List<string>();
        /// <summary>
        /// One entry per course item, in the order added; position i becomes Item_{i+1} and
        /// Res_{i+1} in the manifests and A{i:D3} in the AICC files.
        /// </summary>
        private List<LMSCourseItem> lstCourseItems = new List<LMSCourseItem>();

        /// <summary>
        /// Index of the item that the resource-adding methods target; -1 means no item exists yet,
        /// and after each AddNewCourseItem it equals lstCourseItems.Count - 1.
        /// </summary>
        private int iCurItemIndex = -1;

        /// <summary>
        /// Leaves courseType at its default and destinationPath null; SetCourseType and
        /// SetDestinationPath must both be called before CreateCourse.
        /// </summary>
        public LMSCourseAuthor()
        {

        }

        /// <summary>
        /// Delegates to the setters, so the destination gets its trailing separator here too; a
        /// null destinationPath throws from SetDestinationPath.
        /// </summary>
        public LMSCourseAuthor(CourseType.Type courseType, String destinationPath)
        {
            SetCourseType(courseType);
            SetDestinationPath(destinationPath);
        }

        /// <summary>
        /// Appends a new item built from the details and makes it the current target for resource
        /// calls, returning its zero-based index. Nothing switches back to an earlier item, so each
        /// item's files must be added before the next item is created.
        /// </summary>
        public int AddNewCourseItem(LMSCourseItemDetails itemDetails)
        {
            lstCourseItems.Add(new LMSCourseItem(itemDetails));
            // Pre-increment returns the new index: the first call moves -1 to 0 and returns 0.
            return ++iCurItemIndex;
        }

        /// <summary>
        /// Registers the file the LMS launches for the current item, creating a default item titled
        /// Item1 when none exists, and records its path inside the package as mainResTargetPath,
        /// which later becomes the resource href and the AICC File_Name.
        /// </summary>
        public void SetMainResourse(String mainResFullPath, String targetPath)
        {
            // Lets a single-item course skip AddNewCourseItem entirely.
            if (iCurItemIndex < 0)
            {
                LMSCourseItemDetails details = new LMSCourseItemDetails();
                details.LessonTitle = "Item1";
                this.AddNewCourseItem(details);
            }

            // The file is queued with targetPath exactly as passed, even when null or empty; only
            // the recorded href is derived below.
            lstCourseItems[iCurItemIndex].fileZipper.AddFile(mainResFullPath, targetPath);
            if (targetPath == null || targetPath == String.Empty)
            {
                lstCourseItems[iCurItemIndex].mainResTargetPath =
                Path.GetFileName(mainResFullPath).Replace('\\','/');
            }
            else
            {
                lstCourseItems[iCurItemIndex].mainResTargetPath =
                    targetPath.Replace('\\', '/');
            }
        }

        /// <summary>
        /// Adds an extra file to the current item; an item must already exist, since with
        /// iCurItemIndex at -1 the list indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public void AddCourseResource(String resFullPath, String targetPath)
        {
            lstCourseItems[iCurItemIndex].fileZipper.AddFile(resFullPath, targetPath);
        }

        /// <summary>
        /// Copy all files in folder & sub folders to the target course package. 
        /// You may change the createRootFolder in order to place it in the root of the package.
        /// </summary>
        public void AddResourceFromFolderRecursive(String folderPath, bool createRootFolder)
        {
            // Passes both arguments straight to the current item's fileZipper; like
            // AddCourseResource, it needs an existing item, as index -1 throws.
            lstCourseItems[iCurItemIndex].fileZipper.AddFromFolderRecursive(folderPath,
                createRootFolder);
        }

        /// <summary>
        /// Stores the type without checking it and always returns true; an unsupported value only
        /// shows up later, when CreateCourse returns false.
        /// </summary>
        public bool SetCourseType(CourseType.Type courseType)
        {
            this.courseType = courseType;
            return true;
        }

        public void SetDestinationPath(String destinationPath)
        {
            this.destinationPath = destinationPath;
            // Appends the platform separator when it is missing, e.g. C:\out becomes C:\out\ on
            // Windows; a null argument throws NullReferenceException at EndsWith.
            if (!this.destinationPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                this.destinationPath += Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Writes imsmanifest.xml into destinationPath for the SCORM types and does nothing for any
        /// other type. CreateCourse calls it only after every system file name is in
        /// lstCourseSystemFiles, because the resource file lists below leave out any path found in
        /// that list.
        /// </summary>
        private void CreateManiFest()
        {
            // SCORM 1.2 layout: metadata, one organization holding the items, then one resource
            // per item.
            if (CourseType.Type.Scorm1_2 == courseType)
            {
                // Creates or overwrites imsmanifest.xml in destinationPath.
                XmlTextWriter xtWriter = new XmlTextWriter(destinationPath + "imsmanifest.xml",null);
                xtWriter.WriteStartDocument();
                xtWriter.WriteComment("Created by PowerFlashPoint");
                xtWriter.WriteStartElement("manifest");

                // The root carries the fixed identifier manifest_1; the .xsd names in
                // schemaLocation match the files CreateCourse extracts into the package for SCORM
                // 1.2.
                xtWriter.WriteAttributeString("version", "1.1");
                xtWriter.WriteAttributeString("identifier", "manifest_1");
                xtWriter.WriteAttributeString("xmlns", "http://www.imsproject.org/xsd/imscp_rootv1p1p2");
                xtWriter.WriteAttributeString("xmlns:imsmd", "http://www.imsglobal.org/xsd/imsmd_rootv1p2p1");
                xtWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                xtWriter.WriteAttributeString("xmlns:adlcp", "http://www.adlnet.org/xsd/adlcp_rootv1p2");
                xtWriter.WriteAttributeString("xsi:schemaLocation", "http://www.imsproject.org/xsd/imscp_rootv1p1p2 imscp_rootv1p1p2.xsd http://www.imsglobal.org/xsd/imsmd_rootv1p2p1 imsmd_rootv1p2p1.xsd http://www.adlnet.org/xsd/adlcp_rootv1p2 adlcp_rootv1p2.xsd");
                xtWriter.WriteAttributeString("xmlns:lom", "http://www.imsglobal.org/xsd/imsmd_rootv1p2p1");

                // The course title, description and keywords go into a LOM general block, each
                // wrapped in lom:langstring.
                xtWriter.WriteStartElement("metadata");
                xtWriter.WriteElementString("schema", "ADL SCORM");
                xtWriter.WriteElementString("schemaversion", "1.2");
                xtWriter.WriteStartElement("lom:lom");
                xtWriter.WriteStartElement("lom:general");
                xtWriter.WriteStartElement("lom:title");
                xtWriter.WriteElementString("lom:langstring", this.CourseTitle);
                xtWriter.WriteEndElement();
                xtWriter.WriteStartElement("lom:description");
                xtWriter.WriteElementString("lom:langstring", this.Description);
                xtWriter.WriteEndElement();
                xtWriter.WriteStartElement("lom:keyword");
                xtWriter.WriteElementString("lom:langstring", this.Keywords);
                xtWriter.WriteEndElement();
                // These three calls close lom:general, lom:lom and metadata in that order; each
                // WriteEndElement closes the innermost open element, so the count must match the
                // starts above.
                xtWriter.WriteEndElement();
                xtWriter.WriteEndElement();
                xtWriter.WriteEndElement();

                // Org_default is used both as the organization identifier and as the default
                // attribute; the two must agree for the default to resolve.
                xtWriter.WriteStartElement("organizations");
                xtWriter.WriteAttributeString("default", "Org_default");
                xtWriter.WriteStartElement("organization");
                xtWriter.WriteAttributeString("identifier", "Org_default");
                xtWriter.WriteAttributeString("structure", "hierarchical");
                xtWriter.WriteElementString("title", this.CourseTitle);
                // Items and resources are numbered from 1 in two separate loops over the same
                // list, so item i+1 always points at Res_{i+1}; e.g. the first item is Item_1 with
                // identifierref Res_1.
                for (int i = 0; i < lstCourseItems.Count; i++)
                {
                    String num = (i + 1).ToString();
                    xtWriter.WriteStartElement("item");
                    xtWriter.WriteAttributeString("identifier", "Item_" + num);
                    xtWriter.WriteAttributeString("identifierref", "Res_" + num);

                    xtWriter.WriteElementString("title", lstCourseItems[i].details.LessonTitle);
                    // Only a non-empty time limit writes maxtimeallowed, paired with a fixed
                    // continue,no message action; the time text is copied as given.
                    if (lstCourseItems[i].details.MaxTimeAllowed != String.Empty)
                    {
                        xtWriter.WriteElementString("adlcp:maxtimeallowed",
                            lstCourseItems[i].details.MaxTimeAllowed);
                        xtWriter.WriteElementString("adlcp:timelimitaction", "continue,no message");
                    }

                    // MasteryScore is parsed with the current culture, so non-numeric text throws
                    // FormatException and stops the manifest. SCORM 1.2 keeps the raw value, e.g.
                    // 80 is written as 80, and a zero or negative score writes no element.
                    float fScore = float.Parse(lstCourseItems[i].details.MasteryScore);
                    if (fScore > 0)
                    {
                        xtWriter.WriteElementString("adlcp:masteryscore", fScore.ToString());
                    }

                    // The first item never gets a prerequisite. For a later zero-based index i the
                    // previous item's identifier is Item_i, because identifiers are one-based;
                    // e.g. i = 2 writes a rule on Item_3 that names Item_2.
                    if (i > 0 && lstCourseItems[i].details.preRequisites == PreRequisites.PreviousItem)
                    {
                        xtWriter.WriteStartElement("adlcp:prerequisites");
                        xtWriter.WriteAttributeString("type", "aicc_script");

                        String strRequirement = "Item_" + i.ToString();
                        // With i = 2 this yields
                        // Item_2="passed"|Item_2="failed"|Item_2="completed", so the rule is met
                        // once the previous item has any of those statuses.
                        String str = String.Format("{0}=\"passed\"|{0}=\"failed\"|{0}=\"completed\"", strRequirement);

                        xtWriter.WriteString(str);
                        xtWriter.WriteEndElement();
                    }

                    // Closes the item element opened at the top of this iteration.
                    xtWriter.WriteEndElement();
                }
                // Closes organization, then organizations.
                xtWriter.WriteEndElement();
                xtWriter.WriteEndElement();

                xtWriter.WriteStartElement("resources");
                // Each resource is a SCO of type webcontent whose href is the item's recorded main
                // resource path.
                for (int i = 0; i < lstCourseItems.Count; i++)
                {
                    xtWriter.WriteStartElement("resource");
                    xtWriter.WriteAttributeString("href", lstCourseItems[i].mainResTargetPath);
                    xtWriter.WriteAttributeString("identifier", "Res_" + (i + 1).ToString());
                    xtWriter.WriteAttributeString("type", "webcontent");
                    xtWriter.WriteAttributeString("adlcp:scormtype", "sco");

                    // Lists each file queued in the item's own fileZipper, skipping names also
                    // present in lstCourseSystemFiles and turning backslashes into forward
                    // slashes, e.g. images\a.png becomes images/a.png.
                    int fileCount = lstCourseItems[i].fileZipper.GetFileCount();
                    for (int j = 0; j < fileCount; j++)
                    {
                        String path = lstCourseItems[i].fileZipper.GetTargetPath(j);
                        if (!GenFxns.FindStringNoCase(lstCourseSystemFiles, path))
                        {
                            xtWriter.WriteStartElement("file");
                            xtWriter.WriteAttributeString("href", path.Replace('\\', '/'));
                            xtWriter.WriteEndElement();
                        }
                    }
                    xtWriter.WriteEndElement();
                }
                // Closes resources, then the manifest root, before the document is ended and the
                // file released.
                xtWriter.WriteEndElement();
                xtWriter.WriteEndElement();

                xtWriter.WriteEndDocument();
                xtWriter.Close();
            }
            else if (courseType == CourseType.Type.Scorm2004_2 ||
                courseType == CourseType.Type.Scorm2004_3 ||
                courseType == CourseType.Type.Scorm2004_4)
            {
                // SCORM 2004 manifest for the 2nd, 3rd and 4th editions; they share everything
                // except the schemaversion text.
                XmlTextWriter m_xmlWrite =
                    new XmlTextWriter(destinationPath + "imsmanifest.xml", null);
                m_xmlWrite.WriteStartDocument();
                m_xmlWrite.WriteComment("Created by PowerFlashPoint");
                // Set once any item references common_sequencing, so the shared sequencing
                // definition at the end of the manifest is written only when something points at
                // it.
                bool bCommon = false;

                m_xmlWrite.WriteStartElement("manifest");
                m_xmlWrite.WriteAttributeString("version", "1.1");
                m_xmlWrite.WriteAttributeString("identifier", "manifest_1");
                m_xmlWrite.WriteAttributeString("xmlns", "http://www.imsglobal.org/xsd/imscp_v1p1");
                m_xmlWrite.WriteAttributeString("xmlns:adlcp", "http://www.adlnet.org/xsd/adlcp_v1p3");
                m_xmlWrite.WriteAttributeString("xmlns:adlseq", "http://www.adlnet.org/xsd/adlseq_v1p3");
                m_xmlWrite.WriteAttributeString("xmlns:adlnav", "http://www.adlnet.org/xsd/adlnav_v1p3");
                m_xmlWrite.WriteAttributeString("xmlns:imsss", "http://www.imsglobal.org/xsd/imsss");
                m_xmlWrite.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                m_xmlWrite.WriteAttributeString("xmlns:lom", "http://ltsc.ieee.org/xsd/LOM");
                // As in the 1.2 branch, the schema file names here match the files CreateCourse
                // extracts for SCORM 2004.
                m_xmlWrite.WriteAttributeString("xsi:schemaLocation", "http://www.imsglobal.org/xsd/imscp_v1p1 imscp_v1p1.xsd http://www.adlnet.org/xsd/adlcp_v1p3 adlcp_v1p3.xsd http://www.adlnet.org/xsd/adlseq_v1p3 adlseq_v1p3.xsd http://www.adlnet.org/xsd/adlnav_v1p3 adlnav_v1p3.xsd http://www.imsglobal.org/xsd/imsss imsss_v1p0.xsd http://ltsc.ieee.org/xsd/LOM lom.xsd");


                m_xmlWrite.WriteStartElement("metadata");
                m_xmlWrite.WriteElementString("schema", "ADL SCORM");
                // Any value other than the 2nd and 3rd editions falls to the else branch, which
                // the outer condition limits to the 4th edition.
                if (courseType == CourseType.Type.Scorm2004_2)
                {
                    m_xmlWrite.WriteElementString("schemaversion", "CAM 1.3");
                }
                else if (courseType == CourseType.Type.Scorm2004_3)
                {
                    m_xmlWrite.WriteElementString("schemaversion", "2004 3rd Edition");
                }
                else
                {
                    m_xmlWrite.WriteElementString("schemaversion", "2004 4th Edition");
                }

                // Same metadata as in 1.2, but the 2004 LOM wraps each value in lom:string instead
                // of lom:langstring.
                m_xmlWrite.WriteStartElement("lom:lom");
                m_xmlWrite.WriteStartElement("lom:general");
                m_xmlWrite.WriteStartElement("lom:title");
                m_xmlWrite.WriteElementString("lom:string", this.CourseTitle);
                m_xmlWrite.WriteEndElement();
                m_xmlWrite.WriteStartElement("lom:description");
                m_xmlWrite.WriteElementString("lom:string", this.Description);
                m_xmlWrite.WriteEndElement();
                m_xmlWrite.WriteStartElement("lom:keyword");
                m_xmlWrite.WriteElementString("lom:string", this.Keywords);
                m_xmlWrite.WriteEndElement();
                m_xmlWrite.WriteEndElement();
                m_xmlWrite.WriteEndElement();
                m_xmlWrite.WriteEndElement();
                m_xmlWrite.WriteStartElement("organizations");
                m_xmlWrite.WriteAttributeString("default", "Org_default");

                m_xmlWrite.WriteStartElement("organization");
                m_xmlWrite.WriteAttributeString("identifier", "Org_default");
                m_xmlWrite.WriteAttributeString("structure", "hierarchical");
                // Objectives stay local to this course rather than being shared across the whole
                // system.
                m_xmlWrite.WriteAttributeString("adlseq:objectivesGlobalToSystem", "false");
                m_xmlWrite.WriteElementString("title", this.CourseTitle);

                //for each item
                for (int i = 0; i < lstCourseItems.Count; i++)
                {
                    // Same one-based Item_n and Res_n pairing as in the 1.2 branch.
                    String num = (i + 1).ToString();
                    m_xmlWrite.WriteStartElement("item");
                    m_xmlWrite.WriteAttributeString("identifier", "Item_" + num);
                    m_xmlWrite.WriteAttributeString("identifierref", "Res_" + num);

                    m_xmlWrite.WriteElementString("title", lstCourseItems[i].details.LessonTitle);
                    // Only the action is written on the item; the duration itself goes into
                    // imsss:limitConditions further down.
                    if (String.Empty != lstCourseItems[i].details.MaxTimeAllowed)
                    {
                        m_xmlWrite.WriteElementString("adlcp:timeLimitAction", "continue,no message");
                    }

                    //write all sequencing information inside
                    float score = float.Parse(lstCourseItems[i].details.MasteryScore);
                    // Turns a percentage into the 0..1 range SCORM 2004 expects, truncating after
                    // three decimals of the percentage: 80 becomes 80000, then 0.8; 85.5 becomes
                    // 85500, then 0.855; 85.5678 becomes 85567, then 0.85567. As in 1.2, the parse
                    // above throws FormatException on non-numeric text.
                    score = ((int)(score * 1000)) / 100000f;
                    // Anything outside (0, 1] becomes 0, e.g. 150 gives 1.5 and is dropped; from
                    // here on 0 means the item has no mastery score.
                    score = (score > 0 && score <= 1) ? score : 0;
                    // bSeq is false at this point, so the branch below always runs: every item
                    // gets an imsss:sequencing element with IDRef common_sequencing, and bCommon
                    // becomes true as soon as there is at least one item.
                    bool bSeq = false;
                    if (!bSeq)
                    {

                        m_xmlWrite.WriteStartElement("imsss:sequencing");
                        bSeq = true;
                        m_xmlWrite.WriteAttributeString("IDRef", "common_sequencing");
                        bCommon = true;
                    }
                    // Without a mastery score the item's measure gets weight 0 in rollup. The text
                    // is written raw, so the writer copies it verbatim and does not track it as an
                    // element.
                    if (0 == score)
                    {
                        m_xmlWrite.WriteRaw("<imsss:rollupRules objectiveMeasureWeight=\"0\"></imsss:rollupRules>");
                    }
                    // From the second item on, PreviousItem adds a precondition that disables the
                    // item while the previous_sco_satisfied objective, declared further down for
                    // the same item, has no known status.
                    if (i > 0 && PreRequisites.PreviousItem == lstCourseItems[i].details.preRequisites)
                    {
                        m_xmlWrite.WriteStartElement("imsss:sequencingRules");
                        m_xmlWrite.WriteStartElement("imsss:preConditionRule");
                        m_xmlWrite.WriteStartElement("imsss:ruleConditions");
                        m_xmlWrite.WriteAttributeString("conditionCombination", "any");

                        m_xmlWrite.WriteRaw("<imsss:ruleCondition referencedObjective=\"previous_sco_satisfied\" operator=\"not\" condition=\"objectiveStatusKnown\"/>");

                        // Closes ruleConditions before the raw ruleAction so the action sits
                        // beside the conditions; the next two calls close preConditionRule and
                        // sequencingRules.
                        m_xmlWrite.WriteEndElement();
                        m_xmlWrite.WriteRaw("<imsss:ruleAction action=\"disabled\"/>");
                        m_xmlWrite.WriteEndElement();
                        m_xmlWrite.WriteEndElement();
                    }
                    // A time limit becomes an attempt duration limit, with the text converted by
                    // SCORMHelper.ConvertStringTo_timeInterval; bSeq is already true here, so no
                    // second sequencing element is opened.
                    if (String.Empty != lstCourseItems[i].details.MaxTimeAllowed)
                    {
                        if (!bSeq)
                        {
                            m_xmlWrite.WriteStartElement("imsss:sequencing");
                            bSeq = true;
                            m_xmlWrite.WriteAttributeString("IDRef", "common_sequencing");
                            bCommon = true;
                        }
                        m_xmlWrite.WriteStartElement("imsss:limitConditions");
                        m_xmlWrite.WriteAttributeString("attemptAbsoluteDurationLimit",
                            SCORMHelper.ConvertStringTo_timeInterval(
                                            lstCourseItems[i].details.MaxTimeAllowed));
                        m_xmlWrite.WriteEndElement();
                    }
                    // Every item gets a primary objective with the ID PRIMARYOBJ.
                    m_xmlWrite.WriteStartElement("imsss:objectives");
                    m_xmlWrite.WriteStartElement("imsss:primaryObjective");
                    m_xmlWrite.WriteAttributeString("objectiveID", "PRIMARYOBJ");
                    // With a score, the objective is satisfied by measure against
                    // minNormalizedMeasure, e.g. 0.8 for an input of 80; without one,
                    // satisfiedByMeasure is false.
                    if (0 != score)
                    {
                        m_xmlWrite.WriteAttributeString("satisfiedByMeasure", "true");
                        m_xmlWrite.WriteElementString("imsss:minNormalizedMeasure", score.ToString());
                    }
                    else
                    {
                        m_xmlWrite.WriteAttributeString("satisfiedByMeasure", "false");
                    }

                    // Any item marked PreviousItem, the first one included, publishes its
                    // satisfied status to the global objective Satisfied.item_{num}, with num
                    // one-based; e.g. the second item writes Satisfied.item_2.
                    if (PreRequisites.PreviousItem == lstCourseItems[i].details.preRequisites)
                    {
                        String satSharedName = "Satisfied.item_" + num;

                        m_xmlWrite.WriteStartElement("imsss:mapInfo");
                        m_xmlWrite.WriteAttributeString("targetObjectiveID", satSharedName);
                        m_xmlWrite.WriteAttributeString("readSatisfiedStatus", "true");
                        m_xmlWrite.WriteAttributeString("writeSatisfiedStatus", "true");
                        // readNormalizedMeasure is set to false only when a score is present;
                        // otherwise the attribute is left out.
                        if (0 != score)
                        {
                            m_xmlWrite.WriteAttributeString("readNormalizedMeasure", "false");
                        }
                        m_xmlWrite.WriteEndElement();
                    }
                    // Closes primaryObjective; the optional objective below is its sibling inside
                    // imsss:objectives.
                    m_xmlWrite.WriteEndElement();
                    // The item at zero-based i reads Satisfied.item_i, the objective written by
                    // the item before it: the third item (i = 2) reads Satisfied.item_2 from the
                    // second. That global objective is only written when the earlier item is
                    // itself marked PreviousItem, per the block above.
                    if (i > 0 && PreRequisites.PreviousItem == lstCourseItems[i].details.preRequisites)
                    {
                        // The objective wrapper is raw text, so the opening and closing raw
                        // strings must stay paired around the mapInfo element written between
                        // them.
                        m_xmlWrite.WriteRaw("<imsss:objective objectiveID=\"previous_sco_satisfied\">");
                        String satSharedName = "Satisfied.item_" + i.ToString();
                        m_xmlWrite.WriteStartElement("imsss:mapInfo");
                        m_xmlWrite.WriteAttributeString("targetObjectiveID", satSharedName);
                        m_xmlWrite.WriteAttributeString("readSatisfiedStatus", "true");
                        m_xmlWrite.WriteAttributeString("writeSatisfiedStatus", "false");
                        m_xmlWrite.WriteEndElement();
                        m_xmlWrite.WriteRaw("</imsss:objective>");
                    }
                    m_xmlWrite.WriteEndElement(); // End objectives

                    // Closes the sequencing element opened above and resets the flag for the next
                    // item.
                    if (bSeq)
                    {
                        m_xmlWrite.WriteEndElement();
                        bSeq = false;
                    }
                    m_xmlWrite.WriteEndElement(); //End item
                }

                // With more than one item the organization gets its own sequencing that lets
                // learners both pick items and move through them in order; it follows the items
                // inside the organization element.
                if (lstCourseItems.Count > 1)
                {
                    m_xmlWrite.WriteRaw("<imsss:sequencing><imsss:controlMode choice=\"true\" flow=\"true\"/></imsss:sequencing>");
                }

                m_xmlWrite.WriteEndElement(); //End organization
                m_xmlWrite.WriteEndElement(); //End organizations
                m_xmlWrite.WriteStartElement("resources");
                for (int i = 0; i < lstCourseItems.Count; i++)
                {
                    // Same resource layout as in 1.2, except that SCORM 2004 spells the attribute
                    // adlcp:scormType.
                    m_xmlWrite.WriteStartElement("resource");
                    m_xmlWrite.WriteAttributeString("href", lstCourseItems[i].mainResTargetPath);
                    m_xmlWrite.WriteAttributeString("identifier", "Res_" + (i + 1).ToString());
                    m_xmlWrite.WriteAttributeString("type", "webcontent");
                    m_xmlWrite.WriteAttributeString("adlcp:scormType", "sco");

                    int fileCount = lstCourseItems[i].fileZipper.GetFileCount();
                    for (int j = 0; j < fileCount; j++)
                    {
                        String tPath = lstCourseItems[i].fileZipper.GetTargetPath(j);
                        if (!GenFxns.FindStringNoCase(lstCourseSystemFiles, tPath))
                        {
                            m_xmlWrite.WriteStartElement("file");
                            m_xmlWrite.WriteAttributeString("href", tPath.Replace('\\', '/'));
                            m_xmlWrite.WriteEndElement();
                        }
                    }

                    // Every resource also lists each common file, so the shared APIWrapper.js
                    // appears under every item's resource.
                    for (int j = 0; j < lstCommonResFiles.Count; j++)
                    {
                        m_xmlWrite.WriteStartElement("file");
                        m_xmlWrite.WriteAttributeString("href", lstCommonResFiles[j].Replace('\\', '/'));
                        m_xmlWrite.WriteEndElement();
                    }
                    m_xmlWrite.WriteEndElement(); // End resource
                }

                m_xmlWrite.WriteEndElement(); //End resources

                // Defines common_sequencing once, after the resources, with delivery controls
                // stating that the content itself sets completion and objective status; each
                // item's IDRef points here.
                if (bCommon)
                {
                    m_xmlWrite.WriteStartElement("imsss:sequencingCollection");
                    m_xmlWrite.WriteStartElement("imsss:sequencing");
                    m_xmlWrite.WriteAttributeString("ID", "common_sequencing");

                    m_xmlWrite.WriteRaw("<imsss:deliveryControls completionSetByContent=\"true\" objectiveSetByContent=\"true\"/>");
                    m_xmlWrite.WriteEndElement();
                    m_xmlWrite.WriteEndElement();
                }
                // Closes the manifest root.
                m_xmlWrite.WriteEndElement();
                m_xmlWrite.WriteEndDocument();
                m_xmlWrite.Close();
            }
        }

        /// <summary>
        /// Create the course package by searching for all files needed & adding them to 
        /// the package. You may add files earlier on by using the additional methods existing
        /// in the class. This method only adds specific system files needed for the package.
        /// </summary>
        public bool CreateCourse(String courseFullPath)
        {
            // Builds the package in a fixed order: copy each item's queued files, extract and
            // record the type's system files, write the manifest or AICC files, zip to
            // courseFullPath, then delete the extracted files from destinationPath. The deletes
            // run only after ZipFiles returns, so an exception earlier leaves the extracted files
            // in place. For an unsupported course type it returns false and writes nothing.
            PFPFileZipper mainZipper = new PFPFileZipper();

            // Copies the source and target pairs of every item into one zipper, so the archive
            // holds all items' files side by side.
            foreach (LMSCourseItem item in lstCourseItems)
            {
                for (int i = 0; i < item.fileZipper.GetFileCount(); i++)
                {
                    mainZipper.AddFile(item.fileZipper.GetSourcePath(i),
                        item.fileZipper.GetTargetPath(i));
                }
            }

            if (courseType == CourseType.Type.Scorm1_2)
            {
                // Each system file is extracted from the named embedded resource set into
                // destinationPath, recorded in lstCourseSystemFiles so the manifest omits it and
                // the cleanup loop deletes it, and queued with an empty target path.
                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM1.2", "adlcp_rootv1p2.xsd", destinationPath + "adlcp_rootv1p2.xsd");
                lstCourseSystemFiles.Add("adlcp_rootv1p2.xsd");
                mainZipper.AddFile(destinationPath + "adlcp_rootv1p2.xsd", "");

                // APIWrapper.js is queued but not recorded as a system file, so it is deleted
                // separately after zipping.
                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM1.2", "APIWrapper.js", destinationPath + "APIWrapper.js");
                mainZipper.AddFile(destinationPath + "APIWrapper.js", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM1.2", "ims_xml.xsd", destinationPath + "ims_xml.xsd");
                lstCourseSystemFiles.Add("ims_xml.xsd");
                mainZipper.AddFile(destinationPath + "ims_xml.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM1.2", "imscp_rootv1p1p2.xsd", destinationPath + "imscp_rootv1p1p2.xsd");
                lstCourseSystemFiles.Add("imscp_rootv1p1p2.xsd");
                mainZipper.AddFile(destinationPath + "imscp_rootv1p1p2.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM1.2", "imsmd_rootv1p2p1.xsd", destinationPath + "imsmd_rootv1p2p1.xsd");
                lstCourseSystemFiles.Add("imsmd_rootv1p2p1.xsd");
                mainZipper.AddFile(destinationPath + "imsmd_rootv1p2p1.xsd", "");

                // Has to follow the additions to lstCourseSystemFiles so the manifest can leave
                // those files out; the manifest is then recorded itself so it is also deleted
                // after zipping.
                CreateManiFest();
                lstCourseSystemFiles.Add("imsmanifest.xml");
                mainZipper.AddFile(destinationPath + "imsmanifest.xml", "");

                mainZipper.ZipFiles(courseFullPath, "");

                //Get rid of the system files you've recently added for the course
                for (int i = lstCourseSystemFiles.Count - 1; i >= 0; i--)
                {
                    // Deletes every recorded system file. lstCourseSystemFiles is never cleared,
                    // so a second CreateCourse call on the same instance repeats entries, and
                    // File.Delete does not throw for a file already gone.
                    File.Delete(destinationPath + lstCourseSystemFiles[i]);
                }
                // Not in lstCourseSystemFiles, hence removed here.
                File.Delete(destinationPath + "APIWrapper.js");

                return true;
            }
            else if (courseType == CourseType.Type.Scorm2004_2 ||
                courseType == CourseType.Type.Scorm2004_3 ||
                courseType == CourseType.Type.Scorm2004_4)
            {
                // Same extract, record and queue pattern as in the 1.2 branch, using the SCORM2004
                // resource set.
                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "adlcp_v1p3.xsd", destinationPath + "adlcp_v1p3.xsd");
                lstCourseSystemFiles.Add("adlcp_v1p3.xsd");
                mainZipper.AddFile(destinationPath + "adlcp_v1p3.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "adlnav_v1p3.xsd", destinationPath + "adlnav_v1p3.xsd");
                lstCourseSystemFiles.Add("adlnav_v1p3.xsd");
                mainZipper.AddFile(destinationPath + "adlnav_v1p3.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "adlseq_v1p3.xsd", destinationPath + "adlseq_v1p3.xsd");
                lstCourseSystemFiles.Add("adlseq_v1p3.xsd");
                mainZipper.AddFile(destinationPath + "adlseq_v1p3.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "datatypes.dtd", destinationPath + "datatypes.dtd");
                lstCourseSystemFiles.Add("datatypes.dtd");
                mainZipper.AddFile(destinationPath + "datatypes.dtd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "ims_xml.xsd", destinationPath + "ims_xml.xsd");
                lstCourseSystemFiles.Add("ims_xml.xsd");
                mainZipper.AddFile(destinationPath + "ims_xml.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "imscp_v1p1.xsd", destinationPath + "imscp_v1p1.xsd");
                lstCourseSystemFiles.Add("imscp_v1p1.xsd");
                mainZipper.AddFile(destinationPath + "imscp_v1p1.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "imsss_v1p0.xsd", destinationPath + "imsss_v1p0.xsd");
                lstCourseSystemFiles.Add("imsss_v1p0.xsd");
                mainZipper.AddFile(destinationPath + "imsss_v1p0.xsd", "");

                

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "imsss_v1p0auxresource.xsd", destinationPath + "imsss_v1p0auxresource.xsd");
                lstCourseSystemFiles.Add("imsss_v1p0auxresource.xsd");
                mainZipper.AddFile(destinationPath + "imsss_v1p0auxresource.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "imsss_v1p0control.xsd", destinationPath + "imsss_v1p0control.xsd");
                lstCourseSystemFiles.Add("imsss_v1p0control.xsd");
                mainZipper.AddFile(destinationPath + "imsss_v1p0control.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "imsss_v1p0delivery.xsd", destinationPath + "imsss_v1p0delivery.xsd");
                lstCourseSystemFiles.Add("imsss_v1p0delivery.xsd");
                mainZipper.AddFile(destinationPath + "imsss_v1p0delivery.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "imsss_v1p0limit.xsd", destinationPath + "imsss_v1p0limit.xsd");
                lstCourseSystemFiles.Add("imsss_v1p0limit.xsd");
                mainZipper.AddFile(destinationPath + "imsss_v1p0limit.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "imsss_v1p0objective.xsd", destinationPath + "imsss_v1p0objective.xsd");
                lstCourseSystemFiles.Add("imsss_v1p0objective.xsd");
                mainZipper.AddFile(destinationPath + "imsss_v1p0objective.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "imsss_v1p0random.xsd", destinationPath + "imsss_v1p0random.xsd");
                lstCourseSystemFiles.Add("imsss_v1p0random.xsd");
                mainZipper.AddFile(destinationPath + "imsss_v1p0random.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "imsss_v1p0rollup.xsd", destinationPath + "imsss_v1p0rollup.xsd");
                lstCourseSystemFiles.Add("imsss_v1p0rollup.xsd");
                mainZipper.AddFile(destinationPath + "imsss_v1p0rollup.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "imsss_v1p0seqrule.xsd", destinationPath + "imsss_v1p0seqrule.xsd");
                lstCourseSystemFiles.Add("imsss_v1p0seqrule.xsd");
                mainZipper.AddFile(destinationPath + "imsss_v1p0seqrule.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "imsss_v1p0util.xsd", destinationPath + "imsss_v1p0util.xsd");
                lstCourseSystemFiles.Add("imsss_v1p0util.xsd");
                mainZipper.AddFile(destinationPath + "imsss_v1p0util.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "imsssp_v1p0.xsd", destinationPath + "imsssp_v1p0.xsd");
                lstCourseSystemFiles.Add("imsssp_v1p0.xsd");
                mainZipper.AddFile(destinationPath + "imsssp_v1p0.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "lom.xsd", destinationPath + "lom.xsd");
                lstCourseSystemFiles.Add("lom.xsd");
                mainZipper.AddFile(destinationPath + "lom.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "xml.xsd", destinationPath + "xml.xsd");
                lstCourseSystemFiles.Add("xml.xsd");
                mainZipper.AddFile(destinationPath + "xml.xsd", "");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "XMLSchema.dtd", destinationPath + "XMLSchema.dtd");
                lstCourseSystemFiles.Add("XMLSchema.dtd");
                mainZipper.AddFile(destinationPath + "XMLSchema.dtd", "");

                // Unlike the schema files, APIWrapper.js goes into lstCommonResFiles so the
                // manifest lists it in every resource; the lookup keeps repeated calls from adding
                // it twice.
                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "APIWrapper.js", destinationPath + "APIWrapper.js");
                if (!GenFxns.FindStringNoCase(lstCommonResFiles, "APIWrapper.js"))
                {
                    lstCommonResFiles.Add("APIWrapper.js");
                }
                mainZipper.AddFile(destinationPath + "APIWrapper.js", "");

                // The folder must exist before a file can be created in it. Resource keys carry a
                // folder prefix that is dropped from the file name, and the target path keeps the
                // folder: c_anyElement.xsd is written as common\anyElement.xsd and stored under
                // that path in the archive.
                Directory.CreateDirectory(destinationPath + "common");
                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "c_anyElement.xsd", destinationPath + @"common\anyElement.xsd");
                lstCourseSystemFiles.Add(@"common\anyElement.xsd");
                mainZipper.AddFile(destinationPath + @"common\anyElement.xsd", @"common\anyElement.xsd");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "c_dataTypes.xsd", destinationPath + @"common\dataTypes.xsd");
                lstCourseSystemFiles.Add(@"common\dataTypes.xsd");
                mainZipper.AddFile(destinationPath + @"common\dataTypes.xsd", @"common\dataTypes.xsd");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "c_elementNames.xsd", destinationPath + @"common\elementNames.xsd");
                lstCourseSystemFiles.Add(@"common\elementNames.xsd");
                mainZipper.AddFile(destinationPath + @"common\elementNames.xsd", @"common\elementNames.xsd");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "c_elementTypes.xsd", destinationPath + @"common\elementTypes.xsd");
                lstCourseSystemFiles.Add(@"common\elementTypes.xsd");
                mainZipper.AddFile(destinationPath + @"common\elementTypes.xsd", @"common\elementTypes.xsd");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "c_rootElement.xsd", destinationPath + @"common\rootElement.xsd");
                lstCourseSystemFiles.Add(@"common\rootElement.xsd");
                mainZipper.AddFile(destinationPath + @"common\rootElement.xsd", @"common\rootElement.xsd");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "c_vocabTypes.xsd", destinationPath + @"common\vocabTypes.xsd");
                lstCourseSystemFiles.Add(@"common\vocabTypes.xsd");
                mainZipper.AddFile(destinationPath + @"common\vocabTypes.xsd", @"common\vocabTypes.xsd");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "c_vocabValues.xsd", destinationPath + @"common\vocabValues.xsd");
                lstCourseSystemFiles.Add(@"common\vocabValues.xsd");
                mainZipper.AddFile(destinationPath + @"common\vocabValues.xsd", @"common\vocabValues.xsd");


                // The extend, unique and vocab folders follow the same pattern: create the folder,
                // extract each prefixed resource into it, and keep the folder in the target path.
                Directory.CreateDirectory(destinationPath + "extend");
                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "e_custom.xsd", destinationPath + @"extend\custom.xsd");
                lstCourseSystemFiles.Add(@"extend\custom.xsd");
                mainZipper.AddFile(destinationPath + @"extend\custom.xsd", @"extend\custom.xsd");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "e_strict.xsd", destinationPath + @"extend\strict.xsd");
                lstCourseSystemFiles.Add(@"extend\strict.xsd");
                mainZipper.AddFile(destinationPath + @"extend\strict.xsd", @"extend\strict.xsd");

                Directory.CreateDirectory(destinationPath + "unique");
                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "u_loose.xsd", destinationPath + @"unique\loose.xsd");
                lstCourseSystemFiles.Add(@"unique\loose.xsd");
                mainZipper.AddFile(destinationPath + @"unique\loose.xsd", @"unique\loose.xsd");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "u_strict.xsd", destinationPath + @"unique\strict.xsd");
                lstCourseSystemFiles.Add(@"unique\strict.xsd");
                mainZipper.AddFile(destinationPath + @"unique\strict.xsd", @"unique\strict.xsd");

                Directory.CreateDirectory(destinationPath + "vocab");
                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "v_custom.xsd", destinationPath + @"vocab\custom.xsd");
                lstCourseSystemFiles.Add(@"vocab\custom.xsd");
                mainZipper.AddFile(destinationPath + @"vocab\custom.xsd", @"vocab\custom.xsd");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "v_loose.xsd", destinationPath + @"vocab\loose.xsd");
                lstCourseSystemFiles.Add(@"vocab\loose.xsd");
                mainZipper.AddFile(destinationPath + @"vocab\loose.xsd", @"vocab\loose.xsd");

                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM2004", "v_strict.xsd", destinationPath + @"vocab\strict.xsd");
                lstCourseSystemFiles.Add(@"vocab\strict.xsd");
                mainZipper.AddFile(destinationPath + @"vocab\strict.xsd", @"vocab\strict.xsd");


                // Written after every system name is recorded, so none of them appear in the
                // resource file lists.
                CreateManiFest();
                lstCourseSystemFiles.Add("imsmanifest.xml");
                mainZipper.AddFile(destinationPath + "imsmanifest.xml", "");
                mainZipper.ZipFiles(courseFullPath, "");

                //Get rid of the system files you've recently added for the course
                for (int i = lstCourseSystemFiles.Count - 1; i >= 0; i--)
                {
                    File.Delete(destinationPath + lstCourseSystemFiles[i]);
                }
                File.Delete(destinationPath + "APIWrapper.js");
                // Removes the four schema folders only when they end up empty; a folder that also
                // held other files stays, because DeleteDirectoryIfEmpty ignores the failure.
                DeleteDirectoryIfEmpty(destinationPath + "common");
                DeleteDirectoryIfEmpty(destinationPath + "extend");
                DeleteDirectoryIfEmpty(destinationPath + "unique");
                DeleteDirectoryIfEmpty(destinationPath + "vocab");
                return true;
            }
            else if (courseType == CourseType.Type.Aicc_API)
            { 
                // The AICC ID has surrounding spaces trimmed and inner spaces turned into hyphens,
                // e.g. " My Course " becomes My-Course; an empty result falls back to C001. The
                // field itself is updated.
                courseID = courseID.Trim();
                courseID = courseID.Replace(' ', '-');
                if (courseID == null || courseID == String.Empty)
                {
                    courseID = "C001";
                }

                // All AICC file names come from the archive name without its extension, with
                // spaces replaced by underscores: C:\out\My Course.zip gives My_Course, which
                // produces My_Course.crs, .au, .des, .cst and possibly .pre.
                String mainCourseFileName = Path.GetFileNameWithoutExtension(courseFullPath);
                mainCourseFileName = mainCourseFileName.Replace(' ', '_');

                //Course description, Assignable unit, descriptor, Course structure,
                //optional prerequisites & APIWrapper.js
                CreateAICCDescriptionFile(mainCourseFileName);
                // Each generated AICC file is queued and recorded, so the cleanup loop removes it
                // after zipping.
                mainZipper.AddFile(
                    destinationPath + mainCourseFileName + ".crs",
                    "");
                lstCourseSystemFiles.Add(mainCourseFileName + ".crs");

                CreateAICCAssignableUnitFile(mainCourseFileName);
                mainZipper.AddFile(destinationPath + mainCourseFileName + ".au", "");
                lstCourseSystemFiles.Add(mainCourseFileName + ".au");

                CreateAICCDescriptorFile(mainCourseFileName);
                mainZipper.AddFile(destinationPath + mainCourseFileName + ".des", "");
                lstCourseSystemFiles.Add(mainCourseFileName + ".des");

                CreateAICCCourseStructureFile(mainCourseFileName);
                mainZipper.AddFile(destinationPath + mainCourseFileName + ".cst", "");
                lstCourseSystemFiles.Add(mainCourseFileName + ".cst");

                // The .pre file is created and queued only when some item after the first is
                // marked PreviousItem.
                if (CreateAICCPrerequisitesFile(mainCourseFileName))
                {
                    mainZipper.AddFile(destinationPath + mainCourseFileName + ".pre", "");
                    lstCourseSystemFiles.Add(mainCourseFileName + ".pre");
                }

                // AICC reuses the APIWrapper.js from the SCORM 1.2 resource set; here it is
                // recorded as a system file, so the loop below deletes it.
                CreateFileFromResource("ZendaVik.PowerFlashPointSDK.LMSsupport.SCORM1.2", "APIWrapper.js", destinationPath + "APIWrapper.js");
                lstCourseSystemFiles.Add("APIWrapper.js");
                mainZipper.AddFile(destinationPath + "APIWrapper.js", "");

                mainZipper.ZipFiles(courseFullPath, "");

                //Get rid of the system files you've recently added for the course
                for (int i = lstCourseSystemFiles.Count - 1; i >= 0; i--)
                {
                    File.Delete(destinationPath + lstCourseSystemFiles[i]);
                }

                return true;
            }
            else
            {
                // Unsupported type: nothing is extracted, written or zipped.
                return false;
            }
        }

        /// <summary>
        /// Writes the AICC course description file as INI-style sections; Total_Aus equals the item
        /// count, and Total_Blocks is 0, matching the structure file, which places every unit
        /// directly under Root.
        /// </summary>
        private void CreateAICCDescriptionFile(String fileName)
        {
            System.IO.StreamWriter m_writer =
                File.CreateText(destinationPath + fileName + ".crs");

            m_writer.WriteLine("[Course]");
            m_writer.WriteLine("Course_Creator=" + courseCreator);
            m_writer.WriteLine("Course_ID=" + courseID);
            m_writer.WriteLine("Course_System=PowerFlashPoint");
            m_writer.WriteLine("Course_Title=" + CourseTitle);
            m_writer.WriteLine("Level=1");
            m_writer.WriteLine("Max_Fields_CST=2");
            m_writer.WriteLine("Total_Aus=" + lstCourseItems.Count.ToString());
            m_writer.WriteLine("Total_Blocks=0");
            m_writer.WriteLine("Version=3.0");
            m_writer.WriteLine("[Course_Behavior]");
            m_writer.WriteLine("Max_Normal=99");
            m_writer.WriteLine("[Course_Description]");
            // Description is written as given; a value with line breaks spans several lines of
            // this section.
            m_writer.WriteLine(Description);
            m_writer.Close();
        }

        /// <summary>
        /// Writes the course structure file: a header row, then one row per item that makes unit
        /// A{i:D3} a member of Root.
        /// </summary>
        private void CreateAICCCourseStructureFile(String fileName)
        {
            System.IO.StreamWriter m_writer =
                File.CreateText(destinationPath + fileName + ".cst");

            m_writer.WriteLine("\"Block\",\"Member\"");
            for (int i = 0; i < lstCourseItems.Count; i++)
            {
                String tStr = "\"Root\"";
                // D3 pads to three digits, e.g. i = 0 gives A000 and i = 12 gives A012; the .au,
                // .des and .pre files build the same IDs, so all four must agree.
                tStr += ",\"A" + i.ToString("D3") + "\"";
                m_writer.WriteLine(tStr);
            }
            m_writer.Close();
        }

        /// <summary>
        /// Returns false without creating a file when no item from index 1 on is marked
        /// PreviousItem; CreateCourse packages the file only when this returns true.
        /// </summary>
        private bool CreateAICCPrerequisitesFile(String fileName)
        {
            bool bPreFile = false;
            // Starts at 1 because the first item has no previous unit.
            for (int i = 1; i < lstCourseItems.Count; i++)
            {
                if (PreRequisites.PreviousItem == lstCourseItems[i].details.preRequisites)
                {
                    bPreFile = true;
                    break;
                }
            }

            if (!bPreFile)
            {
                return false;
            }

            System.IO.StreamWriter m_writer =
                File.CreateText(destinationPath + fileName + ".pre");

            m_writer.WriteLine("\"structure_element\",\"prerequisite\"");
            for (int i = 1; i < lstCourseItems.Count; i++)
            {
                if (PreRequisites.PreviousItem == lstCourseItems[i].details.preRequisites)
                {
                    // Each row names a unit and the unit before it, e.g. i = 3 writes
                    // "A003","A002".
                    String tStr = "\"A" + i.ToString("D3") + "\"";
                    tStr += ",\"A" + (i - 1).ToString("D3") + "\"";
                    m_writer.WriteLine(tStr);
                }
            }
            m_writer.Close();
            return true;
        }

        /// <summary>
        /// Writes the assignable unit file: one quoted CSV row per item under the header written
        /// below.
        /// </summary>
        private void CreateAICCAssignableUnitFile(String fileName)
        {
            //Create the file for the assignable units
            System.IO.StreamWriter m_writer =
                File.CreateText(destinationPath + fileName + ".au");

            // The header fixes the column order; each data row must append its values in exactly
            // this order.
            m_writer.WriteLine("\"System_ID\",\"Type\",\"Command_Line\",\"File_Name\",\"Max_Time_Allowed\",\"Time_Limit_Action\",\"System_Vendor\",\"Core_Vendor\",\"Web_Launch\",\"AU_Password\",\"Max_Score\",\"Mastery_Score\"");
            for (int i = 0; i < lstCourseItems.Count; i++)
            {
                String m_str = "";
                String maxTimeAllowed = lstCourseItems[i].details.MaxTimeAllowed;

                m_str += "\"A" + i.ToString("D3") + "\"";
                m_str += ",\"Presentation\"";
                m_str += ",\"\"";
                // File_Name is the main resource's package path recorded by SetMainResourse.
                m_str += ",\"" + lstCourseItems[i].mainResTargetPath + "\"";
                m_str += ",\"" + maxTimeAllowed + "\"";
                // Time_Limit_Action is filled only when a time limit is given, with the same
                // action text as the SCORM branches.
                if (maxTimeAllowed == "")
                {
                    m_str += ",\"\"";
                }
                else
                {
                    m_str += ",\"continue,no message\"";
                }
                // System_Vendor is fixed, followed by empty Core_Vendor, Web_Launch and
                // AU_Password columns.
                m_str += ",\"PowerFlashPoint\"";
                m_str += ",\"\"";
                m_str += ",\"\"";
                m_str += ",\"\"";

                // For a positive score, Max_Score is fixed at 100 and Mastery_Score is the raw
                // parsed value, e.g. 80 writes "100","80"; otherwise both columns stay empty.
                // Parsing uses the current culture and throws on non-numeric text.
                float fVal = float.Parse(lstCourseItems[i].details.MasteryScore);
                if (fVal > 0)
                {
                    m_str += ",\"100\"";
                    m_str += ",\"" + fVal + "\"";
                }
                else
                {
                    m_str += ",\"\"";
                    m_str += ",\"\"";
                }

                m_writer.WriteLine(m_str);
            }
            m_writer.Close();
        }

        private void CreateAICCDescriptorFile(String fileName)
        {
            //Create the file for the descriptors
            System.IO.StreamWriter m_writer =
                File.CreateText(destinationPath + fileName + ".des");
            String tStr;

            // The header fixes three columns: unit ID, developer ID and title.
            tStr = "\"System_ID\",\"Developer_ID\",\"Title\"";
            m_writer.WriteLine(tStr);
            for (int i = 0; i < lstCourseItems.Count; i++)
            {
                tStr = "";
                tStr += "\"A" + i.ToString("D3") + "\"";
                // Developer_ID is a fixed prefix plus the padded index, e.g. A001_000_PFP_002 for
                // the third item.
                tStr += ",\"A001_000_PFP_" + i.ToString("D3") + "\"";
                tStr += ",\"" + lstCourseItems[i].details.LessonTitle + "\"";

                m_writer.WriteLine(tStr);
            }
            m_writer.Close();
        }

        /// <summary>
        /// Loads a byte array named resourseName from the resource set resoursesName in the
        /// executing assembly and writes it to outputFilePath, creating or overwriting the file. A
        /// missing resource set raises MissingManifestResourceException; a missing key makes
        /// GetObject return null, and writing that null array throws ArgumentNullException.
        /// </summary>
        private void CreateFileFromResource(String resoursesName, 
            String resourseName, String outputFilePath)
        {
            Assembly m_assembly = Assembly.GetExecutingAssembly();
            ResourceManager m_manager = new ResourceManager(resoursesName, m_assembly);
            byte[] fileData = (byte[])m_manager.GetObject(resourseName);

            Stream fileStream = File.Create(outputFilePath);
            BinaryWriter fileWriter = new BinaryWriter(fileStream);
            fileWriter.Write(fileData);
            fileWriter.Close();
        }

        /// <summary>
        /// Directory.Delete without the recursive flag fails on a folder that still has contents;
        /// the catch swallows that and every other exception, so a non-empty or missing folder is
        /// left as it is.
        /// </summary>
        private void DeleteDirectoryIfEmpty(String sPath)
        {
            try
            {
                System.IO.Directory.Delete(sPath);
            }
            catch
            {
            }
        }
    }
}
