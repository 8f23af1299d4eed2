/*
 * Copies an HTML support folder and an Lms.js script into a course output location, and packages a
 * course as a zip through LMSCourseAuthor. FileCopier first copies the Constants.HtmlDir
 * subfolder, then copies Lms.js under a name the caller gives. One copy method lets exceptions
 * reach the caller; the other catches and logs them. LmsCoursePackager reads the title, keywords,
 * SCORM edition and lesson limits from its ILmsSettings. It then registers a main resource and the
 * HTML folder beside it, and writes the zip into the destination folder.
 */
using System;
using ZendaVik.Utils.LmsSupport;
using System.IO;
using ZendaVik.Log;
using ZendaVik.Html5PointSdk;

namespace Activation
{
    class FileCopier
    {
        private readonly LogHelper logHelper;

        public FileCopier()
        {
            Type CurrentType = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType;
            // If reflection gives no declaring type, a fixed name is used so the logger still gets
            // a non-null name.
            string loggerName = CurrentType == null ? "PptxPackageServiceInternal.PptxPackageServiceInternal()" : CurrentType.ToString();

            logHelper = new LogHelper(loggerName);
        }
        /// <summary>
        /// Copies sourceDir's HtmlDir into destinationDir's HtmlDir, then copies Lms.js into the
        /// parent of destinationDir as destSourceFile. Any IO exception propagates to the caller.
        /// </summary>
        public void CopyFileToFolder(string sourceDir, string destinationDir, string destSourceFile)
        {
            string localSourceDir = Path.Combine(sourceDir, Constants.HtmlDir);
            string localDestinationDir = Path.Combine(destinationDir, Constants.HtmlDir);

            ProductActivationHelper.CopyDirectoryFiles(localSourceDir, localDestinationDir);
            string lmsJsSourceFile = Path.Combine(sourceDir, "Lms.js");
            // Lms.js lands one level above destinationDir: "D:\out\site" with "Lms.js" gives
            // "D:\out\Lms.js". For a root path GetParent returns null and FullName throws.
            string sourceDirName = Directory.GetParent(destinationDir).FullName;
            string sourceDestinationFile = Path.Combine(sourceDirName, destSourceFile);
            // Overwrite is true, so an existing file with that name is replaced.
            File.Copy(lmsJsSourceFile, sourceDestinationFile, true);
            if (logHelper.Logger.IsDebugEnabled)
            {
                logHelper.Logger.Error("COPYING_OK");
            }
            
        }
        /// <summary>
        /// Does the same folder copy as CopyFileToFolder, but Lms.js goes into destinationDir
        /// itself, not its parent. Exceptions are caught here rather than returned to the caller.
        /// </summary>
        public void TryCopyFileToFolder(string sourceDir, string destinationDir, string destSourceFile)
        {
            try
            {
                string localSourceDir = Path.Combine(sourceDir, Constants.HtmlDir);
                string localDestinationDir = Path.Combine(destinationDir, Constants.HtmlDir);
                ProductActivationHelper.CopyDirectoryFiles(localSourceDir, localDestinationDir);
                string lmsJsSourceFile = Path.Combine(sourceDir, "Lms.js");
                string sourceDestinationFile = Path.Combine(destinationDir, destSourceFile);
                File.Copy(lmsJsSourceFile, sourceDestinationFile, true);
                if (logHelper.Logger.IsDebugEnabled)
                {
                    logHelper.Logger.Error("COPYING_OK");
                }
            }
            catch (Exception ex)
            {
                // The failure is logged only when debug logging is enabled; otherwise nothing
                // records it.
                if (logHelper.Logger.IsDebugEnabled)
                    logHelper.Logger.Error("Error whilr copying lms folloer for CrossDomain. "+ex.Message);
            }
        }
    }
    class LmsCoursePackager
    {
        private ILmsSettings mLmsSettings;

        public LmsCoursePackager(ILmsSettings lmsSettings)
        {
            LmsSettings = lmsSettings;
        }

        public ILmsSettings LmsSettings
        {
            get { return mLmsSettings; }
            set { mLmsSettings = value; }
        }

        /// <summary>
        /// destinationPath serves both as the author's destination and as the folder that receives
        /// the zip.
        /// </summary>
        public void CreateCoursePackage(string destinationPath, string mainResoursePath)
        {
            LMSCourseAuthor lmsCourseAuthor = new LMSCourseAuthor();

            lmsCourseAuthor.SetDestinationPath(destinationPath);
            lmsCourseAuthor.CourseTitle = LmsSettings.CourseTitle;
            lmsCourseAuthor.Description = LmsSettings.Description;
            lmsCourseAuthor.Keywords = LmsSettings.Keywords;

            // For any LmsType other than these four, SetCourseType is not called.
            switch (LmsSettings.LmsType)
            {
                case LmsType.Scorm4ThEdition2004:
                    lmsCourseAuthor.SetCourseType(ZendaVik.Utils.LmsSupport.CourseType.Type.SCORM_2004_4TH_EDITION);
                    break;

                case LmsType.Scorm3RdEdition2004:
                    lmsCourseAuthor.SetCourseType(ZendaVik.Utils.LmsSupport.CourseType.Type.SCORM_2004_3RD_EDITION);
                    break;

                case LmsType.Scorm2NdEdition2004:
                    lmsCourseAuthor.SetCourseType(ZendaVik.Utils.LmsSupport.CourseType.Type.SCORM_2004_2ND_EDITION);
                    break;

                case LmsType.Scorm1Point2:
                    lmsCourseAuthor.SetCourseType(ZendaVik.Utils.LmsSupport.CourseType.Type.SCORM_1_2);
                    break;
            }

            LMSCourseItemDetails courseItemDetails = new LMSCourseItemDetails
            {
                LessonTitle = LmsSettings.LessonTitle,
                MasteryScore = LmsSettings.MasteryScore,
                MaxTimeAllowed = LmsSettings.MaxTimeAllowed
            };

            int newCourseItemID = lmsCourseAuthor.AddNewCourseItem(courseItemDetails);

            lmsCourseAuthor.SetMainResourse(mainResoursePath, string.Empty);

            // Resources come from the HtmlDir beside the main resource and are added recursively;
            // "C:\out\index.html" gives "C:\out\<HtmlDir>".
            string resourcesPath = Path.Combine(Directory.GetParent(mainResoursePath).FullName, Constants.HtmlDir);
            lmsCourseAuthor.AddResourceFromFolderRecursive(resourcesPath, true);

            string resourceFileName = Path.GetFileName(mainResoursePath);

            // If mainResoursePath ends with a separator, its file name is empty and the fixed name
            // "LmsResource" is used.
            var path = !String.IsNullOrEmpty(resourceFileName)
                ? Path.Combine(destinationPath, resourceFileName)
                : Path.Combine(destinationPath, "LmsResource");

            // With "D:\pkg" and "C:\out\index.html" the result is "D:\pkg\index.zip"; the fallback
            // name gives "D:\pkg\LmsResource.zip".
            path = Path.ChangeExtension(path, "zip");

            lmsCourseAuthor.CreateCourse(path);
        }
    }
}
