/*
 * Exception type raised by Foundation components; each of its constructors passes its optional
 * message and cause straight on to System.Exception.
 */
using System;



namespace LandeRen.Foundation.Common
{
    //======================================================================
    /// General exception raised by Foundation components.
    //======================================================================
    public class FoundationException : Exception
    {
        public FoundationException() { }

        public FoundationException(string message) : base(message) { }

        /// <summary>
        /// The cause becomes the InnerException.
        /// </summary>
        public FoundationException(string message, Exception cause) : base(message, cause) { }


    }
}
