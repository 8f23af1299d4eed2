/*
 * Loads an XML file or string into the shared document and reads it relative to a current node,
 * which loading sets to the document element. Callers either walk the current node's children with
 * FindFirstNode followed by repeated FindNextNode, which share a private cursor, or look nodes and
 * attributes up by name. The instance lookups throw XMLDocException when no current node is set,
 * and a lookup that finds no match returns null.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace ZendaVik.Utils.Xml
{
	/// <summary>
	/// Summary description for XMLDocReader.
	/// </summary>
	public class XMLDocReader: XMLDocBase
	{
		public XMLDocReader()
		{}
		public void LoadDocument(string fileName)
		{
			try
			{
				// Both loaders replace the whole document and reset the current node to its root,
				// so any earlier navigation is lost.
				xmlDocument.Load (fileName);
				rootNode = xmlDocument.DocumentElement;
				currentNode = rootNode;              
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
		public void LoadDocumentXML(string xmlData)
		{
			try
			{
				// Only XmlException is translated here, since no file is read.
				xmlDocument.LoadXml (xmlData);
				rootNode = xmlDocument.DocumentElement;
				currentNode = rootNode;          
			}
			catch(XmlException xmlException)
			{
				throw new XMLDocException(xmlException.Message);
			}
		}
		/// <summary>
		/// Cursor shared by FindFirstNode and FindNextNode; it indexes into whatever CurrentNode is
		/// at each call, so CurrentNode has to stay the same during one walk.
		/// </summary>
		private int childNodeCount;
		private int childIndex;
		public bool FindFirstNode() 
		{
				bool ret = false;

				if(currentNode == null)
				{
					throw new XMLDocException("CurrentNode cannot be null.");
				}

                // The cursor is reset only when children exist; ChildNodes counts every child,
                // including text and comment nodes, not just elements.
                if(currentNode.HasChildNodes)
				{
					ret = true;
					childIndex = 0;
					childNodeCount = currentNode.ChildNodes.Count;
				}
				
				return ret;
		}
		public bool FindNextNode(ref XmlNode node)
		{
			bool ret = false;

			if(currentNode == null)
			{
				throw new XMLDocException("CurrentNode cannot be null.");
			}

            node = null;
			
			if(childIndex < childNodeCount)
			{
				node  = currentNode.ChildNodes.Item(childIndex);
				childIndex++;

                // The result says whether more children remain after the one returned. With three
                // children the calls give child 0 and true, child 1 and true, child 2 and false,
                // then null and false, so a loop that stops at false already holds the last child
                // in node.
                ret = childIndex < childNodeCount;
			}
			
			return ret;
		}
		/// <summary>
		/// Searches the whole document, not just below the current node, for elements named
		/// nodeName in document order, and returns the first whose attributeName value equals
		/// attributeValue ignoring case; for example "Main" matches a search for "MAIN".
		/// </summary>
		public XmlNode GetNode(string nodeName,string attributeName, string attributeValue)
		{
			XmlNode returnNode = null, attribute;
			
            if(currentNode == null)
			{
				throw new XMLDocException("CurrentNode cannot be null.");
			}

			//
			// none of the parameters can be null .
			//
			if(nodeName == null || attributeName == null || attributeValue == null)
			{
				return returnNode;
			}

			int i;
			XmlNodeList resultNodes;
			XmlNode resultNode;

			//
			// find all the nodes matching the nodeName .
			//
			resultNodes = xmlDocument.GetElementsByTagName (nodeName);

            if (resultNodes != null)
			{
				//
				// for each of the nodeName in the xml ..
				//
				for (i = 0; i < resultNodes.Count; ++i) 
				{
					resultNode = resultNodes.Item(i);

					//
					// if it has attributes ..
					//
					if(resultNode.Attributes != null)
					{
						//
						// still search ..
						//
						attribute = resultNode.Attributes.GetNamedItem(attributeName);

						if(attribute != null)
						{
							if(attribute.Value.ToLower() == attributeValue.ToLower())
							{
								returnNode = resultNode;
								break;
							}
						}
					}
				}//for
			}//if resultNodes != null
			
			return returnNode;
		}
		/// <summary>
		/// Looks only at direct children of the current node and compares names exactly, including
		/// case and any prefix; the first match wins.
		/// </summary>
		public XmlNode GetNode(string nodeName)
		{
			XmlNode returnNode = null;
			XmlNodeList childNodes = null;
			
			if(currentNode == null)
			{
				throw new XMLDocException("CurrentNode cannot be null.");
			}

			//
			// nodeName cannot be null .
			//
			if(nodeName == null)
			{
				return returnNode;
			}

			childNodes = currentNode.ChildNodes;

			if(childNodes == null)
			{
				return returnNode;
			}

			int i;

			for(i = 0; i < childNodes.Count; ++i)
			{
				if(childNodes.Item (i).Name == nodeName)
				{
					returnNode = childNodes.Item (i);
					break;
				}
			}

			return returnNode;
		}
		/// <summary>
		/// Static child lookup for any node; a null node or one without children gives null instead
		/// of an exception.
		/// </summary>
		public static XmlNode GetChildNode(XmlNode xmlNode, string childNodeName)
		{
			XmlNode returnNode = null, childNode;
			XmlNodeList childNodes = null;
			
			//
			// there is no enclosing node ..
			//
			if(xmlNode == null)
			{
				return returnNode;
			}

			//
			// check if there are child nodes ..
			//
			if(xmlNode.HasChildNodes)
			{
				//
				// get all the nodes below xmlNode ..
				//
				childNodes = xmlNode .ChildNodes;

				//
				// check for the appropriate node .
				//
				int i;
				for(i = 0; i < childNodes.Count; ++i)
				{
					childNode = childNodes.Item(i);

					if(childNode.Name == childNodeName)
					{
						returnNode = childNode;
						break;
					}//if
				}

				//
				// at this point returnNode will be the required node 
				// or is will be "null" .
				//
			}

			return returnNode;
		}
		/// <summary>
		/// Finds the node as the three-argument GetNode does, then reads attributeName from it;
		/// null when no node matches or it lacks that attribute.
		/// </summary>
		public string GetNodeAttributeValue(string nodeName, string attributeNameForSearching, 
									 string attributeValueForSearching,string attributeName)
		{
			string attributeValue = null;
			XmlNode attribute = null;
			XmlNode node = null;

			try
			{
				//
				// get the enclosing node that should contain the attribute .
				// 
				node = GetNode(nodeName,attributeNameForSearching,attributeValueForSearching);

				if(node != null)
				{
                    attribute = node.Attributes.GetNamedItem (attributeName);
				
					//
					// check if the attribute is to be found inside the node mentioned in
					// the arguements ..
					//
					if (attribute != null)
					{						
						attributeValue = attribute.Value;
					}
				}
			}
			catch(XmlException xmlException)
			{
				throw new XMLDocException(xmlException.Message);
			}
			
			return attributeValue;
		}
		public XmlNode CurrentNode
		{
			get 
			{
				return currentNode; 
			}
			set
			{ 
				currentNode = value; 
			}
		}
		/// <summary>
		/// xmlNode must be non-null and have an attribute collection, such as an element, because
		/// Attributes is used without a check; returns null when the attribute is absent.
		/// </summary>
		public static string GetAttributeValue(XmlNode xmlNode, string attributeName) 
		{
			XmlNode attributeNode;
			string ret = null;

			attributeNode = xmlNode.Attributes.GetNamedItem (attributeName);

			if(attributeNode != null)
			{
				ret = attributeNode.Value;
			}

			return ret;
		}	
	}
}
