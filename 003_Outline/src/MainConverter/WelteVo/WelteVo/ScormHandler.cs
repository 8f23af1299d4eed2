/*
 * Packages converted HTML output as an LMS course zip, using the settings stored at construction.
 * PackageForLms sets the destination and course metadata, maps the chosen SCORM or AICC type, and
 * adds one course item. It then registers the HTML page as the main resource along with its
 * companion folder, adds the runtime script for that type, writes the zip, and finally deletes the
 * HTML output the zip was built from.
 */
using System;
using System.IO;
using ZendaVik.PowerFlashPointSDK.LMSsupport;

namespace ZendaVik.WelteVo
{
    class ScormHandler
    {
        #region Member Variables
        /// <summary>
        /// Replaced by the constructor argument, so packaging reads whatever settings the caller
        /// passed in.
        /// </summary>
        private Html5ConverterSettings _html5ConverterSettings = new Html5ConverterSettings();

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for class, stores the converter settings
        /// </summary>
        /// <param name="Settings">settings used for packaging</param>
        public ScormHandler(Html5ConverterSettings Settings)
        {
             _html5ConverterSettings = Settings;
        }
        #endregion

        
        #region Support Methods
        /// <summary>
        /// scormInputPath is the main HTML page, and its companion folder is found by removing the
        /// extension. For example, out/course.html gives the folder out/course and the zip
        /// scormOutputPath/course.zip.
        /// </summary>
        public void PackageForLms(string scormInputPath, string scormOutputPath)
        {                      
            LMSCourseAuthor lmsCourseAuthor = new LMSCourseAuthor();


            lmsCourseAuthor.SetDestinationPath(scormOutputPath);


            lmsCourseAuthor.CourseTitle = _html5ConverterSettings.CourseTitle;
            lmsCourseAuthor.Description = _html5ConverterSettings.Description;
            lmsCourseAuthor.Keywords = _html5ConverterSettings.Keywords;
        

            // Each of the five listed ScormType values maps to the matching CourseType. For any
            // other value, no SetCourseType call is made.
            switch (_html5ConverterSettings.ScormType)
            {
                case ScormType.Scorm4ThEdition2004:
                    lmsCourseAuthor.SetCourseType(CourseType.Type.Scorm2004_4);
                    break;
                case ScormType.Scorm3RdEdition2004:
                    lmsCourseAuthor.SetCourseType(CourseType.Type.Scorm2004_3);
                    break;
                case ScormType.Scorm2NdEdition2004:
                    lmsCourseAuthor.SetCourseType(CourseType.Type.Scorm2004_2);
                    break;
                case ScormType.Scorm1Point2:
                    lmsCourseAuthor.SetCourseType(CourseType.Type.Scorm1_2);
                    break;
                case ScormType.AiccApiBinding:
                    lmsCourseAuthor.SetCourseType(CourseType.Type.Aicc_API);
                    break;
            }

            LMSCourseItemDetails courseItemDetails = new LMSCourseItemDetails
                                                     {
                                                         LessonTitle = _html5ConverterSettings.LessonTitle,
                                                         MasteryScore = _html5ConverterSettings.MasteryScore,
                                                         MaxTimeAllowed = _html5ConverterSettings.MaxTimeAllowed
                                                     };


            lmsCourseAuthor.AddNewCourseItem(courseItemDetails);
           
            //set main resource
            //this is the webpage to be loaded first into the LMS
            string htmlFileName = Path.GetFileNameWithoutExtension(scormInputPath);

            string extension = Path.GetExtension(scormInputPath);
            // Returns before any resource is added or the zip is written when Path.GetExtension
            // yields null.
            if (extension == null) return;
            string filesFolder = scormInputPath.Replace(extension, "");

                 
            lmsCourseAuthor.SetMainResourse(scormInputPath, string.Empty);

            //add resource
            //add the entire resource folder recursively
            lmsCourseAuthor.AddResourceFromFolderRecursive(filesFolder, true);


            // These three checks add exactly one runtime script for the listed types: the AICC
            // script, the SCORM 1.2 script, or the SCORM 2004 script shared by the 2nd, 3rd and
            // 4th editions.
            if (_html5ConverterSettings.ScormType == ScormType.AiccApiBinding)
            {
                lmsCourseAuthor.AddCourseResource(Html5ConverterConstants.ScriptPathAicc, string.Empty);
            }

            if (_html5ConverterSettings.ScormType == ScormType.Scorm1Point2)
            {
                lmsCourseAuthor.AddCourseResource(Html5ConverterConstants.ScriptPath2, string.Empty);
            } 

            if (_html5ConverterSettings.ScormType == ScormType.Scorm2NdEdition2004 ||
            _html5ConverterSettings.ScormType == ScormType.Scorm3RdEdition2004 ||
            _html5ConverterSettings.ScormType == ScormType.Scorm4ThEdition2004)              
            {
                lmsCourseAuthor.AddCourseResource(Html5ConverterConstants.ScriptPath2004, string.Empty);

            }

            //create course at given path
            if (htmlFileName != null)
                lmsCourseAuthor.CreateCourse(Path.Combine(scormOutputPath, htmlFileName) + ".zip");



            // After the zip step, the page named by Html5ConverterConstants.OutputHtmlFile is
            // deleted, and so is its folder of the same name without .html, recursively. These
            // removals run only after CreateCourse has returned.
            File.Delete(Html5ConverterConstants.OutputHtmlFile);
            Directory.Delete(Html5ConverterConstants.OutputHtmlFile.Replace(".html", ""), true);


        }
        #endregion

    }
}
