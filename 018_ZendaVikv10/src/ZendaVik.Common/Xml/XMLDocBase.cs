/*
 * Holds the state the XML reader and writer share: one XmlDocument, its root node and a current
 * node that later calls move and work on, and saves the document to a file.
 */
using System.Xml;
using ZendaVik.Utils.ErrorTracker;

namespace ZendaVik.Utils.Xml
{
	//
	// Constants to be used across all the child classes .
	//
	public class XMLDocBase
	{
		protected XmlDocument xmlDocument;
		protected XmlNode rootNode;
		protected XmlNode currentNode;

		protected ErrorTrackerBase errorTracker;

		public XMLDocBase()
		{
			xmlDocument = new XmlDocument();
			rootNode = null;
		}
		public ErrorTrackerBase ErrorTracker
		{
			get { return errorTracker; }
		}
		public void SaveDocument(string fileName)
		{
			// Write failures surface as XMLDocException with the original message;
			// DirectoryNotFoundException is caught before IOException, its base class.
			try
			{	
				xmlDocument.Save(fileName);
			}
			catch(XmlException xmlException)
			{
				throw new XMLDocException(xmlException.Message);
			}
			catch(System.IO.DirectoryNotFoundException directoryNotFoundException)
			{
				throw new XMLDocException(directoryNotFoundException.Message);
			}
			catch(System.IO.IOException ioException)
			{
				throw new XMLDocException(ioException.Message);
			}
		}

		public void SetRootAsCurrentNode() { currentNode = rootNode; }

		/// <summary>
		/// (-R)
		/// </summary>
		public XmlDocument xmlDocumentObject { get { return xmlDocument; } }
	}
}
