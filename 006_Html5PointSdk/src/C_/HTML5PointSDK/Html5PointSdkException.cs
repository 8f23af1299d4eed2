using System;
using System.Runtime.InteropServices;

namespace ZendaVik.HTML5PointSDK
{
    /// <summary>
    /// Public exceptions SDK customers will experience. 
    /// </summary>
    [ComVisible(true)]
    [Guid("fad33827-60ff-418f-8552-1ef4426cd9b5")]
    public class Html5PointSdkException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the Html5PointSdkException class.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public Html5PointSdkException(string message) : base(message)
        {
        }
    }
}
