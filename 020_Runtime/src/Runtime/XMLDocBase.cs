/*
 * Wraps an XmlDocument behind a cursor-style API. A shared base holds the document, its root and a
 * current node, and two subclasses move that cursor to build or read documents. The writer must
 * create the root first; each add method then appends an element under the current node, the root,
 * or the current node's parent, and can move the cursor onto the new element. The reader loads
 * from a file or a string, points root and cursor at the document element, and offers child
 * enumeration plus lookups by name and attribute. XmlException and IO exceptions are rethrown as
 * XMLDocException, keeping only the message.
 */
using System.Xml;

using ZendaVik.Utils.ErrorTracker;
namespace ZendaVik.Utils.XML
{
 /// <summary>
 /// Carries only the message text of the wrapped exception, not the exception itself.
 /// </summary>
 public class XMLDocException : System.ApplicationException
 {
  public XMLDocException(string message)
   : base(message) {}
 }

 public class XMLDocBase
 {
  protected XmlDocument xmlDocument;
  /// <summary>
  /// Root and cursor are null until a root is created or a document is loaded; the methods that
  /// need them throw XMLDocException while they are null.
  /// </summary>
  protected XmlNode rootNode;
  protected XmlNode currentNode;
  protected ErrorTrackerBase errorTracker; 

  public XMLDocBase()
  {
   xmlDocument = new XmlDocument();
   // With no resolver, external DTDs and entities referenced by a loaded document are not fetched.
   xmlDocument.XmlResolver = null;
   rootNode = null;
  }
  public ErrorTrackerBase ErrorTracker
  {
   get { return errorTracker; }
  }

  public void SaveDocument(string fileName)
  {
   try
   {
    xmlDocument.Save(fileName); 
   }
   catch (XmlException xmlExcep)
   {
    throw new XMLDocException(xmlExcep.Message);
   }
   catch (System.IO.DirectoryNotFoundException dirExcep)
   {
    throw new XMLDocException(dirExcep.Message);
   }
   catch(System.IO.IOException ioExcep)
   {
    throw new XMLDocException(ioExcep.Message);
   }
  }
  
  public void SetRootAsCurrentNode()
  {
   currentNode = rootNode;
  }
  public XmlDocument xmlDocumentObject 
  {
   get { return xmlDocument; }
  }
 }

 public class XMLDocWriter : XMLDocBase
 {
  public XMLDocWriter()
  {
   currentNode = null;
  }
  /// <summary>
  /// Only the first successful call creates a root. Later calls, or a null name, return false
  /// without throwing. On success the cursor moves to the new root.
  /// </summary>
  public bool CreateRootNode(string rootNodeName)
  {
   bool retVal = false;
   if(rootNode == null && rootNodeName != null)
   {
    try
    {
     currentNode = xmlDocument.CreateElement(rootNodeName);
     xmlDocument.AppendChild(currentNode);
     rootNode = currentNode;
     retVal = true;
    }
    catch(XmlException xmlExcep)
    {
     throw new XMLDocException(xmlExcep.Message);
    }
   }
   return retVal; 
  }

  /// <summary>
  /// Returns null without creating anything when either argument is null. CreateElement throws
  /// XmlException for an invalid name, and the public callers translate it.
  /// </summary>
  private XmlNode AddChildNode(XmlNode parentNode, string childNodeName)
  {
   XmlNode childNode = null; 
   if(parentNode != null && childNodeName != null)
   {
    childNode = xmlDocument.CreateElement(childNodeName);
    parentNode.AppendChild(childNode);
   }
   return childNode;
  }

  public XmlNode AddChildNode(string childNodeName, bool
 setNewlyAddedNodeAsCurrentNode)
  {
   if(currentNode == null)  throw new XMLDocException("Current node or root node is not set."); 
   XmlNode childNode; 
   try
   {
    childNode = AddChildNode(currentNode, childNodeName);
   }
   catch(XmlException xmlExcep)
   {
    throw new XMLDocException(xmlExcep.Message);
   }
   // If the name was null, childNode is null here, so asking to move the cursor leaves it null.
   // Later calls then throw until SetRootAsCurrentNode or the CurrentNode setter restores it.
   if(setNewlyAddedNodeAsCurrentNode) 
   {
    currentNode = childNode;
   }
   return childNode; 
  }

  public XmlNode AddChildNodeToRoot(string childNodeName, bool
 setNewlyAddedNodeAsCurrentNode)
  {
   if(rootNode == null)  throw new XMLDocException("Current node or root node is not set."); 
   XmlNode childNode; 
   try
   {
    childNode = AddChildNode(rootNode, childNodeName);
   }
   catch(XmlException xmlExcep)
   {
    throw new XMLDocException(xmlExcep.Message);
   }
   if(setNewlyAddedNodeAsCurrentNode) 
   {
    currentNode = childNode;
   }
   return childNode; 
  }

  public XmlNode AddSiblingNode(string childNodeName, bool
 setNewlyAddedNodeAsCurrentNode)
  {
   if(rootNode == null)  throw new XMLDocException("Current node or root node is not set."); 
   // The root's parent is the document itself, which can hold only one element, so siblings are
   // refused there.
   if(rootNode.Equals(currentNode)) throw new XMLDocException("Cannot add sibling node to root node."); 
   XmlNode childNode; 
   try
   {
    // Appending to the parent puts the new node after all of the current node's siblings, not
    // directly after the current node.
    childNode = AddChildNode(currentNode.ParentNode, childNodeName);
   }
   catch(XmlException xmlExcep)
   {
    throw new XMLDocException(xmlExcep.Message);
   }
   if(setNewlyAddedNodeAsCurrentNode) 
   {
    currentNode = childNode;
   }
   return childNode; 
  }

  public void AddInnerText(string innerText)
  {
   if(currentNode == null)  throw new XMLDocException("Current node or root node is not set."); 
   // Setting InnerText replaces every existing child of the node with a single text node.
   currentNode.InnerText = innerText;
  }
  public void AddAttribute(string attributeName, string attributeValue)
  {
   if(currentNode == null)  throw new XMLDocException("Current node or root node is not set."); 
   try
   {
    XmlAttribute attribute = xmlDocument.CreateAttribute(attributeName); 
    attribute.Value = attributeValue; 
    // If the node already has an attribute with this name, Append replaces it.
    currentNode.Attributes.Append(attribute); 
   }
   catch(XmlException xmlExcep)
   {
    throw new XMLDocException(xmlExcep.Message);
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

 public class XMLDocReader : XMLDocBase
 {
  /// <summary>
  /// Enumeration state filled in by FindFirstNode and advanced by FindNextNode; the count is
  /// captured once and is not refreshed if children change.
  /// </summary>
  private int childNodeCount;
  private int childNodeIndex;
  public XMLDocReader()
  {
  }
  
  public void LoadDocument(string fileName)
  {
   try
   {
    xmlDocument.Load(fileName);
    // If Load throws, rootNode and currentNode keep their previous values.
    rootNode = xmlDocument.DocumentElement; 
    currentNode = rootNode;
   }
   catch (XmlException xmlExcep)
   {
    throw new XMLDocException(xmlExcep.Message);
   }
   catch (System.IO.DirectoryNotFoundException dirExcep)
   {
    throw new XMLDocException(dirExcep.Message);
   }
   catch(System.IO.IOException ioExcep)
   {
    throw new XMLDocException(ioExcep.Message);
   }
  }

  public void LoadDocumentXML(string xmlData)
  {
   try
   {
    xmlDocument.LoadXml(xmlData);
    rootNode = xmlDocument.DocumentElement; 
    currentNode = rootNode;
   }
   catch (XmlException xmlExcep)
   {
    throw new XMLDocException(xmlExcep.Message);
   }
  }

  public bool FindFirstNode()
  {
   bool retVal = false;
   if(currentNode == null) 
    throw new XMLDocException("Current node or root node is not set."); 

   // With no children the method returns false and leaves the previous index and count as they
   // were.
   if(currentNode.HasChildNodes)
   {
    retVal = true; 
    childNodeIndex = 0;
    childNodeCount = currentNode.ChildNodes.Count;
   } 
   return retVal; 
  }
  
  /// <summary>
  /// The return value tells whether more children remain after the one handed out, so the last
  /// child comes with false. For three children the calls yield child0/true, child1/true,
  /// child2/false, then null/false. Callers must therefore use node before testing the result.
  /// Moving the cursor between calls makes the saved index apply to the new node's children.
  /// </summary>
  public bool FindNextNode(ref XmlNode node)
  {
   bool retVal = false;
   if(currentNode == null) 
    throw new XMLDocException("Current node or root node is not set."); 

   node = null;
   if(childNodeIndex < childNodeCount)
   {
    node = currentNode.ChildNodes.Item(childNodeIndex);
    childNodeIndex += 1;
    retVal = (childNodeIndex < childNodeCount);
   }
   return retVal; 
  }

  public XmlNode GetNode(string nodeName, string attributeName, string
 attributeValue)
  {
   XmlNode retVal = null; 
   if(currentNode == null) 
    throw new XMLDocException("Current node or root node is not set."); 

   if((nodeName == null) || (attributeName == null) || (attributeValue == null))
   {
    return retVal; 
   }

   // The search runs over the whole document in document order, not just under the cursor, even
   // though a cursor is required.
   XmlNodeList nodeList = xmlDocument.GetElementsByTagName(nodeName); 
   
   if(nodeList != null)
   {
    XmlNode attributeNode, node;
    for(int count =0; count < nodeList.Count; count++)
    {
     node = nodeList.Item(count);
     if(node.Attributes != null)
     {
      attributeNode = node.Attributes.GetNamedItem(attributeName);
      if(attributeNode != null)
      {
       // The value comparison ignores case, so a value of "Abc" matches "abc". The first node that
       // matches wins.
       if(attributeNode.Value.ToLower() == attributeValue.ToLower())
       {
        retVal = node;
        break; 
       }
      }
     }
    }
   }
   return retVal; 
  }

  public XmlNode GetNode(string nodeName)
  {
   XmlNode retVal = null; 
   XmlNodeList nodeList = null; 

   if(currentNode == null) 
    throw new XMLDocException("Current node or root node is not set."); 

   if(nodeName == null) 
   {
    return retVal; 
   }

   // Only the cursor's direct children are searched, with an exact, case-sensitive name match; the
   // first match is returned.
   nodeList = currentNode.ChildNodes;

   if(nodeList == null) 
   {
    return retVal; 
   }

   for(int nodeCount = 0; nodeCount < nodeList.Count; nodeCount++)
   {
    if(nodeList.Item(nodeCount).Name == nodeName)
    {
     retVal = nodeList.Item(nodeCount); 
     break; 
    } 
   }
   return retVal; 
  }

  /// <summary>
  /// Uses the same first-exact-match rule as GetNode(string), but on any given node and without
  /// needing a cursor; a null node gives null.
  /// </summary>
  public static XmlNode GetChildNode(XmlNode xmlNode, string childNodeName)
  {
   XmlNode retVal = null; 
   XmlNodeList nodeList = null; 

   if(xmlNode == null) 
   {
    return retVal; 
   }
   if(xmlNode.HasChildNodes) 
   {
    nodeList = xmlNode.ChildNodes;

    for(int nodeCount = 0; nodeCount < nodeList.Count; nodeCount++)
    {
     if(nodeList.Item(nodeCount).Name == childNodeName)
     {
      retVal = nodeList.Item(nodeCount); 
      break; 
     } 
    }
   } 
 
   return retVal;
  }

  /// <summary>
  /// Finds the node through the document-wide, case-insensitive GetNode, then returns the named
  /// attribute's value, or null when the node or the attribute is missing.
  /// </summary>
  public string GetNodeAttributeValue(string nodeName, string
 attributeNameForSearching, string attributeValueForSearching, string
 attributeName)
  {
   string retVal = null; 
   XmlNode xmlNode = null; 

   try
   {
    xmlNode = GetNode(nodeName, attributeNameForSearching,
 attributeValueForSearching); 

    if(xmlNode != null)
    {
     XmlNode attribute = xmlNode.Attributes.GetNamedItem(attributeName);
     if(attribute != null)
     {
      retVal = attribute.Value;
     }
    }  
   }
   catch(XmlException xmlExcep)
   {
    throw new XMLDocException(xmlExcep.Message);
   }

   return retVal; 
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
  /// Returns null when the node has no attribute with this name.
  /// </summary>
  public static string GetAttributeValue(XmlNode xmlNode, string attributeName)
  {
   XmlNode attribute;
   string retVal = null;
   attribute = xmlNode.Attributes.GetNamedItem(attributeName);

   if(attribute != null)
   {
    retVal = attribute.Value;
   }
   return retVal; 
  }
 }
}
