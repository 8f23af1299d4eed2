/*
 * Defines an application exception that carries only a text message, plus a class of constant
 * English message strings covering file, index, XML, tagging, saving, loading and slide-creation
 * failures.
 */
using System;

namespace ZendaVik.PowerQuizPoint.Common
{
	/// <summary>
	/// Pqp Exception Class
	/// </summary>
	public class PqpXmlHandlerException : System.ApplicationException
	{
		/// <summary>
		/// Hands the message straight to the ApplicationException base, so the text is the
		/// exception's only payload and no inner exception is kept.
		/// </summary>
		public PqpXmlHandlerException(string message):base(message)
		{
		}
	}


	/// <summary>
	/// Pqp Messages Class
	/// </summary>
	public class PqpMessages
	{
		/// <summary>
		/// Being const, these strings are copied into each calling assembly when it compiles, so
		/// edited text reaches callers only once they are rebuilt.
		/// </summary>
		public const string FileNotFound = "File not found.";
		public const string UnknownError = "Unknown error.";
		public const string InvalidDirectory = "Invalid directory.";
		public const string IndexOutOfRange = "Index was out of range.";
		public const string DatFileDecriptionError = "File .dat decription error.";

        public const string PqpLayoutPPTCreationFailure = "PQP Layout presentation creation failure.";
        public const string PqpLayoutInsertFromFileFailure = "PQP Layout insert from file failure.";
        public const string QuizSaveFailure = "PQP Presentation save failure.";
        public const string DesignChangeFailure = "PowerPoint design change failure.";
		/// <summary>
		/// Separate texts let serialization and deserialization failures be told apart.
		/// </summary>
		public const string XmlSerializationError = "XML serialization failure.";
		public const string XmlDeSerializationError = "XML deserialization failure.";
		public const string PqpTagSetFailure = "PQP Tag Set failure.";
		public const string SlideDeletionFailure = "Slide deletion failure.";
		public const string QuizLoadFailure = "Load quiz from active presentation failure.";
		/// <summary>
		/// Each kind of slide has its own creation-failure text.
		/// </summary>
		public const string StartSlideCreationFailure = "Start slide creation failure.";
		public const string EndSlideCreationFailure = "End slide creation failure.";
		public const string QuestionSlideCreationFailure = "Questin slide creation failure.";
		public const string CorrectSlideCreationFailure = "Correct slide creation failure.";
		public const string WrongSlideCreationFailure = "Wrong slide creation failure.";
	}
}
