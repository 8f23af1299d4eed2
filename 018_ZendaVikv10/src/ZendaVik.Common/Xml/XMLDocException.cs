using System;

namespace ZendaVik.Utils.Xml
{
	/// <summary>
	/// Summary description for XMLDocException.
	/// </summary>
	public class XMLDocException: System.ApplicationException
	{
		public XMLDocException(string message) : base(message)
		{
		}
	}
}
