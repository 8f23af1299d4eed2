/*
 * Keeps one process-wide last error in static fields: a numeric code, a message string and a
 * module name, shared by every caller. A caller sets the module name, then calls the method that
 * names the failure. Each such method overwrites both the code and the message, so only the most
 * recent error survives. Nothing in this class sets the code back to 1. Results are read through
 * the Get methods. Most messages join the module name, the code, the caller's function name, a
 * fixed text and the current local time.
 */
using System;

namespace ZendaVik.PowerFlashPointSdk.Common.PfpErrorMessages
{
    // Error codes	
    //
    // 1 - No error
    //
    // -104 - Invalid shape index
    // -105 - Slide index not within valid range
    // -106 - PowerPoint application not available
    //
    // -109 - Slide object not available
    // -110 - Shape object not available
    // -111 - Sequence object not available
    //
    // -112 - Paragraph property access violation
    //
    // -113 - Shape not selected
    // -114 - Shape ID from multiple selection not possible
    //
    // -115 - Disc write error
    // -116 - INDEX value incorrect
    //
    // -117 - No Text is attached to the Shape
    // -118 - Text range object does not exist
    //
    // -119 - Presentation publish error
    // -120 - Failed to open the registry hive
    // -121 - Wrong value for function argument
    // -122 - Filter passed in for Regex constructor is invalid
    // -123 - Object is already created
    // -124 - Property value is not set


    public class ErrorMessages
    {
        /// <summary>
        /// Starts at 1, the no-error value in the list above. Because the field is static and no
        /// method here restores it, a failure code stays after the error has been handled.
        /// </summary>
        private static int errorCode = 1;
        /// <summary>
        /// Null until the first error method runs, so GetErrorString returns null before then.
        /// </summary>
        private static string errorString;
        /// <summary>
        /// Prefixes every message. If SetErrorModuleName was never called, this is null, and C#
        /// string concatenation treats null as empty, so the message then starts with the code or
        /// the separator.
        /// </summary>
        private static string errorModuleName;


        /// <summary>
        /// Negative values mean a failure was recorded. 1 means no error method has run in this
        /// process.
        /// </summary>
        public static int GetErrorCode()
        {
            return errorCode;
        }

        public static string GetErrorString()
        {
            return errorString;
        }

        public static string GetErrorModuleName()
        {
            return errorModuleName;
        }

        /// <summary>
        /// This only stores the name, and messages built earlier keep their old prefix, so call it
        /// before the failing operation.
        /// </summary>
        public static void SetErrorModuleName(string moduleName)
        {
            errorModuleName = moduleName;
        }

        /// <summary>
        /// This method only records the error and throws nothing, so the caller must still stop or
        /// return on its own. The same is true of every method below.
        /// </summary>
        public static void PowerPointIsNotOpened(string functionName)
        {
            errorCode = -106;
            // This message uses its own layout: module, " : ", function and text, with no code
            // number in the string.
            errorString = errorModuleName + " : " + functionName + ":  PowerPoint application not available." + DateTime.Now.ToString();
        }

        public static void SlideObjectIsNotAvailable(string functionName)
        {
			errorCode = -109;
            // For module "Core" and function "GetSlide", this gives "Core-109 - GetSlide: Slide
            // object not available." followed directly by DateTime.Now.ToString(), with no space.
            // That timestamp is the local time, formatted for the current culture.
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Slide object not available." + DateTime.Now.ToString();
        }

        public static void ShapeObjectIsNotAvailable(string functionName)
        {
			errorCode = -110;			
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Shape object not available." + DateTime.Now.ToString();
        }

        public static void DiscWriteError(string functionName)
        {
			errorCode = -115;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Disc write error." + DateTime.Now.ToString();
        }

        public static void SlidesNotSelected(string functionName)
        {
			errorCode = -106;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": No slides selected." + DateTime.Now.ToString();
        }

        public static void ShapesNotSelected(string functionName)
        {
			errorCode = -113;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": No shapes selected." + DateTime.Now.ToString();
        }

        public static void ShapeIDFromMultipleSelection(string functionName)
        {
			errorCode = -114;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Shape ID from multiple selection not possible." + DateTime.Now.ToString();
        }

        public static void SlideIndexNotWithinValidRange(string functionName)
        {
			errorCode = -105;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Slide index not within valid range." + DateTime.Now.ToString();
        }

        public static void ShapeIndexInvalid(string functionName)
        {
			errorCode = -104;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Invalid shape index." + DateTime.Now.ToString();
        }

        public static void ParagraphPropertyAccessViolation(string functionName)
        {
            errorCode = -112;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Paragraph property access violation." + DateTime.Now.ToString();
        }

        public static void SequenceObjectNotAvailable(string functionName)
        {
			errorCode = -111;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Sequence object not available." + DateTime.Now.ToString();
        }

        public static void IndexValueIncorrect(string functionName)
        {
			errorCode = -116;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Incorrect index value passed to the function." + DateTime.Now.ToString();
        }

        public static void TextIsNotAttachedToTheShape(string functionName)
        {
            errorCode = -117;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": No Text is attached to the Shape." + DateTime.Now.ToString();
        }

        public static void TextRangeNotAvailable(string functionName)
        {
            errorCode = -118;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Text range object does not exist." + DateTime.Now.ToString();
        }

        public static void PublishPresentationFailed(string functionName)
        {
            errorCode = -119;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Presentation publish error." + DateTime.Now.ToString();
        }

        public static void RegistryHiveOpenFailed(string functionName)
        {
            errorCode = -120;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Failed to open the registry hive." + DateTime.Now.ToString();
        }

        public static void WrongValueForFunctionArgument(string functionName)
        {
            errorCode = -121;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Wrong value for function argument." + DateTime.Now.ToString();
        }

        public static void InvalidRegexFileterString(string functionName)
        {
            errorCode = -122;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Filter passed in for Regex constructor is invalid." + DateTime.Now.ToString();
        }

        public static void ObjectIsAlreadyCreated(string functionName)
        {
            errorCode = -123;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": Object is already created." + DateTime.Now.ToString();
        }

        public static void PropertyValueIsNotSet(string functionName)
        {
            errorCode = -124;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": OProperty value is not set." + DateTime.Now.ToString();
        }

        public static void NoMatchFoundForTheRegularExpression(string functionName)
        {
            errorCode = -124;
            errorString = errorModuleName + errorCode.ToString() + " - " + functionName + ": No match found for the given regular expression." + DateTime.Now.ToString();
        }

    }
}
