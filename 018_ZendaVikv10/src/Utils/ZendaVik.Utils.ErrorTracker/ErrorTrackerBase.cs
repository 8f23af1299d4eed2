/*
 * Keeps one process-wide XML document of errors under an Errors root and rewrites the whole file
 * after each recorded error. Callers get the shared instance from CreateInstance, set the output
 * path and product attributes once with SetLogingInfo, and turn recording on with EnableTracking.
 * Until the path is set and tracking is on, both TrackError overloads do nothing. Each recorded
 * call appends one Error element to the in-memory document and then saves all of it, so the file
 * holds every error tracked so far.
 */
using System;
using System.IO;
using System.Xml;

namespace ZendaVik.Utils.ErrorTracker
{
    public class ErrorTrackerBase
    {
        #region Singleton Object

        /// <summary>
        /// Created lazily by CreateInstance and kept for the life of the process.
        /// </summary>
        static ErrorTrackerBase m_thisInstance = null;
        /// <summary>
        /// The constructor is private, so instances come only from CreateInstance. Tracking starts
        /// disabled, and the document starts with an empty Errors root that every Error element is
        /// appended to.
        /// </summary>
        private ErrorTrackerBase()
        {
            _enableTracking = false;
            m_errorXML = new XmlDocument();
            m_errorRootNode = m_errorXML.CreateElement("Errors");
            m_errorXML.AppendChild(m_errorRootNode);
        }
        public static ErrorTrackerBase CreateInstance()
        {
            if (m_thisInstance == null)
                m_thisInstance = new ErrorTrackerBase();

            return m_thisInstance;
        }

        #endregion

        #region Members

        /// <summary>
        /// Null until SetLogingInfo stores a path, and while it is null both TrackError overloads
        /// skip recording.
        /// </summary>
        private string m_fileNameWithPath;
        private bool _enableTracking;
        private XmlDocument m_errorXML;
        private XmlNode m_errorRootNode;

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Creates the attribute through the shared document so that it belongs to it, and ignores
        /// a null node. If the node already has an attribute with the same name, Append replaces
        /// it.
        /// </summary>
        private void CreateAttribute(XmlNode xmlNode, string attributeName, string attributeValue)
        {
            if (xmlNode != null)
            {
                //Create Attribute and add it
                XmlAttribute productNameAttr = m_errorXML.CreateAttribute(attributeName);
                XmlAttribute xmlAttribute = xmlNode.Attributes.Append(productNameAttr);
                xmlAttribute.Value = attributeValue;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only the first call with a non-null path takes effect. For example, a call with path A
        /// followed by one with path B keeps saving to A. A call with a null path leaves the path
        /// unset but still writes the product attributes, and a later call replaces them.
        /// </summary>
        public void SetLogingInfo(string fileNameWithPath, string productName, string productVersion)
        {
            if (m_fileNameWithPath == null)
            {
                m_fileNameWithPath = fileNameWithPath;

                CreateAttribute(m_errorRootNode, "ProductName", productName);
                CreateAttribute(m_errorRootNode, "ProductVersion", productVersion);
            }
        }

        public void EnableTracking() { _enableTracking = true; }
        public void DisableTracking() { _enableTracking = false; }

        /// <summary>
        /// Stores the plain-text error as the text of a new Error element, then saves. Any
        /// exception, including a failed save, is caught and discarded, so the caller is never told
        /// of a failure.
        /// </summary>
        public void TrackError(string logingString)
        {
            try
            {
                if (_enableTracking && m_fileNameWithPath != null)
                {
                    XmlNode errorNode = m_errorXML.CreateElement("Error");
                    // Assigning InnerText escapes markup characters, so the text is stored as text
                    // and not parsed as XML.
                    errorNode.InnerText = logingString;

                    // The element is appended before saving, so if Save throws, it stays in memory
                    // and is written out by the next successful save.
                    XmlNode addedErrNode = m_errorRootNode.AppendChild(errorNode);

                    /*=========================================================================================================
                                                                S A V E
                    ===========================================================================================================*/

                    m_errorXML.Save(m_fileNameWithPath);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Records a structured error: an Error element holding File and Function children that
        /// carry their names as Name attributes, plus a Description child with the text. It uses
        /// the same gating and exception handling as the plain-text overload.
        /// </summary>
        public void TrackError(string fileName, string functionName, string description)
        {
            try
            {
                if (_enableTracking)
                {
                    if (m_fileNameWithPath != null)
                    {
                        // The Error element and its children are built first and attached to the
                        // root only afterwards, so a failure while building them leaves the
                        // document unchanged.
                        XmlNode errorNode = m_errorXML.CreateElement("Error");
                        /*=========================================================================================================
                                                                F I L E   N A M E  
                        ===========================================================================================================*/
                        XmlNode fileNode = m_errorXML.CreateElement("File");
                        CreateAttribute(fileNode, "Name", fileName);
                        XmlNode addedFileNode = errorNode.AppendChild(fileNode);

                        /*=========================================================================================================
                                                          F U N C T I O N   N A M E  
                        ===========================================================================================================*/
                        XmlNode functionNameNode = m_errorXML.CreateElement("Function");
                        CreateAttribute(functionNameNode, "Name", functionName);
                        XmlNode addedFunctionNameNode = errorNode.AppendChild(functionNameNode);


                        /*=========================================================================================================
                                                           I N N E R   E R R O R   T E X T
                        ===========================================================================================================*/
                        XmlNode errorText = m_errorXML.CreateElement("Description");
                        errorText.InnerText = description;
                        XmlNode addedErrText = errorNode.AppendChild(errorText);

                        /*=========================================================================================================
                                                                A D D   T R A C K E D   E R R O R
                        ===========================================================================================================*/

                        XmlNode addedErrNode = m_errorRootNode.AppendChild(errorNode);

                        /*=========================================================================================================
                                                                S A V E
                        ===========================================================================================================*/

                        m_errorXML.Save(m_fileNameWithPath);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        #endregion
    }
}
