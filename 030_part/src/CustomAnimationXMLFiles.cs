/*
 * Loads an XML file once at construction and looks up the Name attribute tied to an Effect element
 * by its ID. The constructor sets the loaded flag only when the path is non-blank and the file
 * exists; otherwise lookups leave the output unchanged. Three public wrappers pass a level code to
 * one private search, which reads the Name from the matching element, its parent or its
 * grandparent.
 */
using System;
using System.IO;
using System.Xml;

namespace CustomXMLFilesModule
{
	public class CustomAnimationXMLFiles
	{
		private string pathOfTheXMLFile = "";
		private XmlDocument xmlDocumentObject;
		private bool isTheXMLFileOpenedAlready;
		/// <summary>
		/// Set to -103 only when a non-blank path names no existing file; a blank path leaves it at
		/// zero.
		/// </summary>
		private int errorCode;

		//
		// Constructor
		// 
		public CustomAnimationXMLFiles(string xmlFilePath)
		{
			isTheXMLFileOpenedAlready = false;

			pathOfTheXMLFile = xmlFilePath;
			if (pathOfTheXMLFile.Trim().Length > 0)
			{
				FileInfo xmlFileAvailabilityInfo = new FileInfo(xmlFilePath);
				if (xmlFileAvailabilityInfo.Exists)
				{
					xmlDocumentObject = new XmlDocument();
					// A null resolver keeps the document from fetching external resources it
					// references while loading.
					xmlDocumentObject.XmlResolver = null;
					xmlDocumentObject.Load(pathOfTheXMLFile);
					this.isTheXMLFileOpenedAlready = true;
				}
				else
				{
					errorCode = -103;
				}
			}
		}

		//
		// Get the effect name, subgroup name or effect-group name based on the user option
		// 
		private int GetEffectIDsName(string effectID, int typeOfValueToBeReturned, ref string returnedResult)
		{
			int nFlag = 0;
			if (isTheXMLFileOpenedAlready)
			{
				XmlAttribute elementAttribute = null;
				XmlNodeList xmlElements = xmlDocumentObject.GetElementsByTagName("Effect");
				// The loop does not stop at the first match, so with duplicate IDs the last match
				// that has a Name wins.
				foreach (XmlNode element in xmlElements)
				{
					elementAttribute = element.Attributes["ID"];
					if (effectID == elementAttribute.Value)
					{
						switch (typeOfValueToBeReturned)
						{
							case 1:
								elementAttribute = element.Attributes["Name"];
								break;
							case 2:
								elementAttribute = element.ParentNode.Attributes["Name"];
								break;
							case 3:
								elementAttribute = element.ParentNode.ParentNode.Attributes["Name"];
								break;
						}
						// For a level code outside 1 to 3, elementAttribute is still the ID
						// attribute, so the ID itself is returned.
						if (elementAttribute != null)
						{
							returnedResult = elementAttribute.Value;
							nFlag = 1;
						}
					}
				}
			}
			return nFlag;
		}

		//
		// Get the Effect Name
		// 
		public bool GetEffectNameFromEffectID(string effectID, ref string outputResult)
		{
			this.GetEffectIDsName(effectID, 1, ref outputResult);
			// Returns true whether or not a match was found; on no match, outputResult keeps the
			// value the caller passed in.
			return true;
		}

		//
		// Get the subgroup-name
		// 
		public bool GetSubGroupNameFromEffectID(string effectID, ref string outputResult)
		{
			this.GetEffectIDsName(effectID, 2, ref outputResult);
			return true;
		}

		//
		// Get the effect-group name
		// 
		public bool GetEffectGroupNameFromEffectID(string effectID, ref string outputResult)
		{
			this.GetEffectIDsName(effectID, 3, ref outputResult);
			return true;
		}
	}
}
