#region Using Directives

using System;

#endregion

namespace ZendaVik.HTML5PointSDK
{
    /// <summary>
    /// Class to hold exception messages.
    /// </summary>
    internal class ExceptionMessages
    {
        #region Public Fields

        /// <summary>
        /// The file not found.
        /// "File {0} not found.";
        /// </summary>
        public static String FileNotFound = "File {0} not found.";

        /// <summary>
        /// The null or empty file name.
        /// "Null or empty filname, {0}.";
        /// </summary>
        public static String NullOrEmptyFileName = "Null or empty filname, {0}.";
        public static string InvalidRegistration = "Invalid registration information.";
       
        #endregion Public Fields
    }
}
