/*
 * Keeps error messages as Log elements under one ErrorTracker root in an in-memory XML document
 * and rewrites the log file after each entry. CreateInstance hands out one shared instance.
 * Nothing is kept until SetLogingInfo has given a file path and EnableTracking has switched
 * tracking on. Product name and version are stored as attributes on the root.
 */
using System;
using System.Xml;

namespace ZendaVik.Utils.ErrorTracker
{
    public class ErrorTrackerBase
    {
        /// <summary>
        /// Created on the first CreateInstance call and reused afterwards, so every caller appends
        /// to the same document and file.
        /// </summary>
        private static ErrorTrackerBase errorTrackerBase;
        private String logingFileName;
        private bool errorTrackingStart;

        private XmlDocument xmlDocument;
        private XmlNode rootNode;

        private ErrorTrackerBase()
        {
            // Tracking starts off, so TrackError drops entries until EnableTracking is called.
            this.errorTrackingStart = false;

            this.xmlDocument = new XmlDocument();
            this.rootNode = this.xmlDocument.CreateElement("ErrorTracker");
            this.xmlDocument.AppendChild(this.rootNode);
        }

        public static ErrorTrackerBase CreateInstance()
        {
            if (errorTrackerBase == null)
            {
                errorTrackerBase = new ErrorTrackerBase();
            }
            return errorTrackerBase;
        }

        /// <summary>
        /// Only the first call with a non-null path takes effect; later calls leave the path and
        /// the product attributes unchanged.
        /// </summary>
        public void SetLogingInfo(String fileNameWithPath, String productName, String productVersion)
        {
            if (this.logingFileName == null)
            {
                this.logingFileName = fileNameWithPath;
                this.AddAttribute(this.rootNode, "ProductName", productName);
                this.AddAttribute(this.rootNode, "ProductVersion", productVersion);                
            }
        }

        public void EnableTracking()
        {
            this.errorTrackingStart = true;
        }

        public void DisableTracking()
        {
            this.errorTrackingStart = false;
        }

        #region TrackError Method

        public void TrackError(String logingString)
        {
            // Any exception while building or saving the entry is caught and discarded, so callers
            // never see a failure.
            try
            {
                if (this.errorTrackingStart && this.logingFileName != null)
                {
                    XmlNode logNode = this.xmlDocument.CreateElement("Log");
                    logNode.InnerText = logingString;
                    this.rootNode.AppendChild(logNode);
                    // Save writes every entry kept since the instance was created, not just this
                    // one.
                    this.xmlDocument.Save(logingFileName);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Gated like the single-string overload, but splits the entry into SourceFile and Function
        /// elements with Name attributes, plus a Description element holding the text.
        /// </summary>
        public void TrackError(String fileName, String functionName , String description )
        {
            try
            {
                if (this.errorTrackingStart && this.logingFileName != null)
                {
                    XmlNode logNode = this.xmlDocument.CreateElement("Log");
                    XmlNode fileNode;

                    fileNode = this.xmlDocument.CreateElement("SourceFile");
                    this.AddAttribute(fileNode, "Name", fileName);
                    logNode.AppendChild(fileNode);

                    XmlNode functionNode = this.xmlDocument.CreateElement("Function");
                    this.AddAttribute(functionNode, "Name", functionName);
                    logNode.AppendChild(functionNode);

                    XmlNode descriptionNode = this.xmlDocument.CreateElement("Description");
                    descriptionNode.InnerText = description;
                    logNode.AppendChild(descriptionNode);

                    this.rootNode.AppendChild(logNode);
                    
                    this.xmlDocument.Save(logingFileName);      
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region AddAttribute Method

        private void AddAttribute(XmlNode xmlNode, String attributeName, String attributeValue)
        {
            // A null node is skipped without error.
            if (xmlNode != null)
            {
                XmlAttribute att = this.xmlDocument.CreateAttribute(attributeName);
                xmlNode.Attributes.Append(att).Value = attributeValue;
            }
        }

        #endregion
    }
}
