using System;

namespace ZendaVik.HTML5PointSDK
{
    /// <summary>
    /// Exceptions seen by the developer, but never by the end-user. 
    /// </summary>
    internal class Html5PointSdkInnerException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the Html5PointSdkInnerException class.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public Html5PointSdkInnerException(string message) : base(message)
        {
        }
    }
}
