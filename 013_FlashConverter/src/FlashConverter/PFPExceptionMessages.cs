/*
 * Collects fixed error texts as static string fields, one per failure case, plus the product name.
 * The fields are static but not readonly, so any code in the assembly can reassign them at
 * runtime.
 */
using System.Linq;

namespace ZendaVik.PowerFlashPointSDK.PFPConverter
{
    class PFPExceptionMessages
    {
        internal static string ProjectName = "PowerFlashPoint";
        internal static string InvalidSkin = "Invalid skin.";
        /// <summary>
        /// Unlike most entries, this text states the accepted range itself, 1 to 100.
        /// </summary>
        internal static string InvalidJPEGQlty = "Jpeg quality value ranging from 1 to 100.";
        internal static string InvalidFrameRate = "Invalid frame rate.";
        internal static string FileNotFound = "File not found.";
        internal static string PptNotInstalled = "PowerPoint is not installed on this machine.";
        internal static string FailedCreatePpt = "Failed creating PowerPoint.";
        internal static string FailedOpeningPres = "Failed opening presentation.";
        internal static string PresNotOpened = "Presentation is not opened.";
        internal static string UnknownError = "Unknown error.";
        internal static string InvalidRegistration = "Invalid registration information.";
        /// <summary>
        /// Tells callers that InitLibrary must come before the operation they attempted.
        /// </summary>
        internal static string InitBeforeThisOperation = "Call InitLibrary before trying this operation.";
        internal static string NoActivePresentation = "There is no active presentation.";
        internal static string NoSlide = "There is no slide in the presentation.";
    }
}
