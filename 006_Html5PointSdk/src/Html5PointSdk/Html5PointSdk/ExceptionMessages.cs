/*
 * Message texts for SDK exceptions; each {0} placeholder expects one format argument.
 */
using System;

namespace ZendaVik.Html5PointSdk
{
    class ExceptionMessages
    {
        public static string FileNotFound = "File {0} not found.";
        public static string NullOrEmptyFileName = "Null or empty filname, {0}.";
        public static String InvalidRegistration = "Invalid registration information.";
    }
}
