/*
 * Builds a new XML document in memory by creating a root element and then appending elements, text
 * and attributes at a current node, which each add call can optionally move to the new element.
 * The current node starts null, so CreateRootNode must run before the other add calls;
 * SaveDocument from the base class writes the result out.
 */
using System;
using System.Xml;

namespace ZendaVik.Utils.Xml
{
	/// <summary>
	/// Summary description for XMLDocWriter.
	/// </summary>
	public class XMLDocWriter: XMLDocBase
	{
		public XMLDocWriter()
		{
			currentNode = null;
		}

        /// <summary>
        /// Succeeds only once per writer: returns false without changes when a root already exists
        /// or the name is null.
        /// </summary>
        public bool CreateRootNode(string rootNodeName)
		{
			bool ret = false;
            
			if(rootNode == null )
			{
				if(rootNodeName != null)
				{
					try
					{
						currentNode = xmlDocument.CreateElement (rootNodeName);
						XmlNode node = xmlDocument.AppendChild (currentNode);
						rootNode = currentNode;
						ret = true;
					}
					catch(XmlException xmlException)
					{
						throw new XMLDocException(xmlException.Message);
					}
				}
			}

			return ret;
			
		}
		/// <summary>
		/// Appends a new element as the last child of node; returns null and adds nothing when node
		/// or the name is null.
		/// </summary>
		private XmlNode AddChildToTheGivenNode(XmlNode node, string childNodeName)
		{
			XmlNode childNode = null;

			if(node != null)
			{
				if(childNodeName != null)
				{
					childNode = xmlDocument.CreateElement (childNodeName);
					XmlNode curChildNode = node.AppendChild (childNode);
				}
			}	
		
		
			return childNode;
		}
		public XmlNode AddChildNode(string childNodeName, bool setNewlyAddedNodeAsCurrentNode)
		{
			if(currentNode == null)
			{
				throw new XMLDocException("CurrentNode cannot be null.");
			}

			XmlNode childNode;
			
			try
			{
				childNode = AddChildToTheGivenNode(currentNode, childNodeName);
			}
			catch(XmlException xmlException)
			{
				throw new XMLDocException(xmlException.Message);
			}

			// When the name is null childNode is null, so asking to move here leaves the current
			// node null and later current-node calls throw.
			if(setNewlyAddedNodeAsCurrentNode == true)
			{
				currentNode = childNode;
			}

			return childNode;
		}
		public XmlNode AddChildNodeToRoot(string childNodeName, bool setNewlyAddedNodeAsCurrentNode)
		{
			if(rootNode == null)
			{
				throw new XMLDocException("CurrentNode cannot be null.");
			}

			XmlNode childNode;

			try
			{
				childNode = AddChildToTheGivenNode(rootNode, childNodeName);
			}
			catch(XmlException xmlException)
			{
				throw new XMLDocException(xmlException.Message);
			}
			
			if(setNewlyAddedNodeAsCurrentNode == true)
			{
				currentNode = childNode;
			}

			return childNode;
		}
		public XmlNode AddSiblingNode(string childNodeName, bool setNewlyAddedNodeAsCurrentNode)
		{
			if(rootNode == null)
			{
				throw new XMLDocException("CurrentNode cannot be null.");
			}

			if(rootNode.Equals(currentNode))
			{
				throw new XMLDocException("Cannot add sibling to the root node .");
			}

			XmlNode siblingNode;

			try
			{
				// The sibling is appended at the end of the current node's parent, not directly
				// after the current node; the root is refused because a document holds only one
				// element at its top.
				siblingNode = AddChildToTheGivenNode (currentNode.ParentNode, childNodeName);
			}
			catch(XmlException xmlException)
			{
				throw new XMLDocException(xmlException.Message);
			}
			
			if( setNewlyAddedNodeAsCurrentNode )
				currentNode = siblingNode;

			return siblingNode;
		}
		public void AddInnerText(string innerText)
		{
			if(currentNode == null)
			{
				throw new XMLDocException("CurrentNode cannot be null.");
			}
			
			// Setting InnerText replaces all existing children of the current node with a single
			// text node.
			currentNode.InnerText = innerText;
		}

		public void AddAttribute(string attributeName,string attributeValue)
		{
			if(currentNode == null)
			{
				throw new XMLDocException("CurrentNode cannot be null.");
			}
			
			try
			{
				XmlAttribute attribNode = xmlDocument.CreateAttribute (attributeName);
				attribNode.Value = attributeValue;
				// Appending an attribute whose name is already on the node replaces the old one.
				XmlAttribute newlyAddedAttribNode = currentNode.Attributes.Append (attribNode);
			}
			catch(XmlException xmlException)
			{
				throw new XMLDocException(xmlException.Message);
			}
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
	}
}
