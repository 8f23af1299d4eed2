/*
 * Defines two exceptions that derive from ApplicationException and carry only a message. One is
 * public and COM-visible with a fixed GUID; the other is internal to the assembly.
 */
using System;
using System.Runtime.InteropServices;

namespace ZendaVik.Html5PointSdk
{
    /// <summary>
    /// Exception raised by the Html5 point SDK.
    /// </summary>
    [Guid("fad33827-60ff-418f-8552-1ef4426cd9b5")]
    [ComVisible(true)]
    public class Html5PointSdkException : ApplicationException
    {
        public Html5PointSdkException(String message) : base(message) { }
    }


    class Html5PointSdkInnerException : ApplicationException
    {
        public Html5PointSdkInnerException(String message) : base(message) { }
    }
}
