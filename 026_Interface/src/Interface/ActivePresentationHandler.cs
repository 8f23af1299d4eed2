/*
 * Answers questions about PowerPoint's active presentation and saves it, fetching the presentation
 * afresh through AnimationConversion.ComServer on every call rather than holding it. Only
 * PresentationExists catches failures; the other members let any error from reaching the
 * presentation pass to the caller. DoSaveOrSaveAsOperation reports its outcome as 1, 0 or -1 and
 * returns the chosen file through its ref parameter.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace ZendaVik.Html5Point.Interface
{
    /// <summary>
    /// Questions about PowerPoint's active presentation, and its saving, before publishing.
    /// </summary>
    internal static class ActivePresentationHandler
    {
        private static PowerPoint.Presentation ActivePresentation
        {
            // Evaluated on every access, so each member sees whichever presentation is active at
            // that moment.
            get { return AnimationConversion.ComServer.GetActivePowerPoint().ActivePresentation; }
        }

        public static bool PresentationExists()
        {
            try
            {
                // Any exception while reaching PowerPoint or its active presentation is read as no
                // presentation.
                return ActivePresentation != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool SlideExists()
        {
            return ActivePresentation.Slides.Count > 0;
        }

        public static bool IsPasswordProtected()
        {
            return !string.IsNullOrEmpty(ActivePresentation.Password);
        }

        public static bool IsReadOnly()
        {
            return ActivePresentation.ReadOnly == MsoTriState.msoTrue;
        }

        public static bool IsSaved()
        {
            return ActivePresentation.Saved == MsoTriState.msoTrue;
        }

        public static bool IsExtenstionPptOrPptx()
        {
            // Lower-cased before comparing with the two constants, so the case of the file's
            // extension does not matter.
            var extension = Path.GetExtension(ActivePresentation.FullName).ToLowerInvariant();
            return extension == GeneralConstants.ExtPpt2003 || extension == GeneralConstants.ExtPpt2007UpperVer;
        }

        public static string GetFullName()
        {
            return ActivePresentation.FullName;
        }

        /// <summary>
        /// Saves the presentation, asking for a file for "Save As" or a presentation that has none.
        /// Returns 1 when saved, 0 when the user cancelled, -1 when the file could not be written.
        /// </summary>
        public static int DoSaveOrSaveAsOperation(string saveUiName, ref string savedFilename)
        {
            var presentation = ActivePresentation;
            savedFilename = presentation.FullName;
            // An empty Path means the presentation has never been saved to a file, so it also
            // needs a file name from the user.
            if (saveUiName == Constants.DialogTitleSaveAs || presentation.Path == "")
            {
                // The dialog starts with the presentation's name without extension, and the filter
                // offers .pptx first.
                using (var dialog = new SaveFileDialog { Title = saveUiName, FileName = Path.GetFileNameWithoutExtension(presentation.Name),
                    Filter = "PowerPoint Presentation (*.pptx)|*.pptx|PowerPoint 97-2003 Presentation (*.ppt)|*.ppt" })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return 0;
                    savedFilename = dialog.FileName;
                }
            }
            try
            {
                // The same file as before is written with Save; a new name goes through SaveAs,
                // which also makes that file the presentation's FullName.
                if (savedFilename == presentation.FullName)
                    presentation.Save();
                else
                    presentation.SaveAs(savedFilename);
            }
            catch (Exception)
            {
                // Any failure of Save or SaveAs ends in -1, with savedFilename still holding the
                // name that was tried.
                return -1;
            }
            return 1;
        }

        public static void SetSaved()
        {
            // Marks the presentation as unchanged without writing it to disk.
            ActivePresentation.Saved = MsoTriState.msoTrue;
        }
    }
}
