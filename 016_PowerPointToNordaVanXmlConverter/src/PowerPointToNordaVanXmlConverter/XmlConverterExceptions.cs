/*
 * Holds fixed user-facing error messages and two exception types. Both derive from
 * ApplicationException and only pass a message to the base class. Having two types lets a catch
 * clause tell font-embedding failures apart from other conversion errors.
 */
using System;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public class XmlConverterExceptionMessages
    {
        public const string OpenPresentationNotCalled = "Please open presentation before calling convert";
        public const string PresentationWithoutSlides = "There is no slides in the presentation.";
        public const string PowerPointApplicationMissing = "Missing active powerpoint application.";
        public const string PresentationRangeWithoutSlides = "There are no slides to convert in the specified range.";
    }

    public class XmlConverterException : ApplicationException
    {
        public XmlConverterException(string message) : base(message)
        {
        }
    }

    public class XmlConverterEmbedFontException : ApplicationException
    {
        public XmlConverterEmbedFontException(string message) : base(message)
        {
        }
    }
}
