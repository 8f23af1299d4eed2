using System;

namespace ZendaVik.PowerFlashPointSDK.LMSsupport
{
    /// <summary>
    /// This class contains various functions used for SCORM processing.
    /// </summary>
    public static class SCORMHelper
    {
        /// <summary>
        /// This routine converts a string that is of the format hh:mm:ss.dd  hh:m:s  hh:m  or hh  to the format 9999:99:99.dd.
        /// </summary>
        /// <param name="stime">The time string.</param>
        /// <returns></returns>
        public static string ConvertStringToCMITimeSpan(string stime)
        {
            try
            {
                string seps = ":-+.,\\/_";
                char[] charSeparators = seps.ToCharArray();
                string[] result = null;
                result = stime.Split(charSeparators, 3);
                int hourparts = 0;
                int minuteparts = 0;
                int secondparts = 0;
                if (result.Length > 0)
                {
                    try
                    {
                        secondparts = int.Parse(result[result.Length - 1]);
                    }
                    catch
                    {
                        secondparts = 0;
                    }
                    if (result.Length > 1)
                    {
                        try
                        {
                            minuteparts = int.Parse(result[result.Length - 2]);
                        }
                        catch
                        {
                            minuteparts = 0;
                        }
                    }
                    if (result.Length > 2)
                    {
                        try
                        {
                            hourparts = int.Parse(result[result.Length - 3]);
                        }
                        catch
                        {
                            hourparts = 0;
                        }
                    }
                }
                int carry = 0;
                if (secondparts > 59)
                {
                    carry = secondparts;
                    secondparts = secondparts % 60;
                    minuteparts = minuteparts + carry / 60;

                }

                if (minuteparts > 59)
                {
                    carry = minuteparts;
                    minuteparts = minuteparts % 60;
                    hourparts = hourparts + carry / 60;
                }

                if (hourparts > 9999)
                {
                    hourparts = 9999;
                }
                if (hourparts > 99)
                {
                    return string.Format("{0:0000}:{1:00}:{2:00}", hourparts, minuteparts, secondparts);
                }
                return string.Format("{0:00}:{1:00}:{2:00}", hourparts, minuteparts, secondparts);
            }
            catch
            {
            }
            return "0000:00:00";
        }

        /// <summary>
        /// This routine converts a string that is of the format 9999:99:99.dd to an xsd:duration string (ISO 8601 standard) [PnYnMnDTnHnMnS]
        /// </summary>
        /// <param name="stime">The time string.</param>
        /// <returns></returns>
        public static string ConvertStringTo_timeInterval(string stime)
        {
            try
            {
                stime = ConvertStringToCMITimeSpan(stime);
                string[] sSplit = null;
                sSplit = stime.Split(':');
                int days = 0;
                int hours = 0;
                int minutes = 0;
                int seconds = 0;
                if (sSplit.Length == 3)
                {
                    hours = int.Parse(sSplit[0]);
                    days = hours / 24;
                    hours = hours % 24;
                    minutes = int.Parse(sSplit[1]);
                    seconds = int.Parse(sSplit[2]);
                }
                string s = "PT";
                if (days > 0)
                {
                    s = s + days.ToString() + "D";
                }
                if (hours > 0)
                {
                    s = s + hours.ToString() + "H";
                }
                if (minutes > 0)
                {
                    s = s + minutes.ToString() + "M";
                }

                s = s + seconds.ToString() + "S";
                return s;
            }
            catch
            {
            }
            return "PT00S";
        }

        /// <summary>
        /// This routine will return true if the stime string is zero.
        /// This could be 00:00:00 or 0000:00:00 or 00:00:00.0
        /// </summary>
        /// <param name="stime">The time string.</param>
        /// <returns>
        ///   <c>true</c> if the specified time is zero; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsTimeZero(string stime)
        {
            stime = ConvertStringToCMITimeSpan(stime);
            if (stime == "0000:00:00" || stime == "00:00:00")
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// A class for LMS constants
    /// </summary>
    public static class LMSConstants
    {
        public const string LMSCourseTypeScorm1_2 = "SCORM 1.2";
        public const string LMSCourseTypeScorm2004_2 = "SCORM 2004 [ 2nd Edition ]";
        public const string LMSCourseTypeScorm2004_3 = "SCORM 2004 [ 3rd Edition ]";
        public const string LMSCourseTypeScorm2004_4 = "SCORM 2004 [ 4th Edition ]";
        public const string LMSCourseTypeAICC_API = "AICC [ API Binding]";
    
    
    }

    /// <summary>
    /// Prequisites for learning objects
    /// </summary>
    public enum PreRequisites
    {
        None,
        PreviousItem
    }
}
