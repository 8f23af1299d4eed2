/*
 * Collects warnings about media files that could not be loaded, and turns them into XML and back.
 * Save reads each Warning's public properties by reflection and writes them as attributes of a
 * Warning element under a Warnings root. It returns that text and can also write it to a file.
 * Open reads Warning elements back by their Type and FilePath attributes and appends each through
 * Add.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Reflection;

namespace ZendaVik.Html5PointSdk.Warnings
{
    /// <summary> types of warning </summary>
    public enum WarningType
    {
        /// <summary> video file cound not be loaded </summary>
        VideoFileMissing = 0,
        /// <summary> audio file cound not be loaded </summary>
        AudioFileMissing = 1,
    };

    public class Warning
    {
        public WarningType Type { get; set; }
        public string FilePath { get; set; }
    }

    public class Warnings
    {
        /// <summary>
        /// Open appends to this list without clearing it, so reading into an instance that already
        /// holds warnings keeps the earlier ones.
        /// </summary>
        public List<Warning> Warning = new List<Warning>();

        public void Add(Warning warning)
        {
            Warning.Add(warning);
        }

        /// <summary> returns warnings in XML format </summary>
        public string Save(string filePath)
        {
            string RetVal = "";
            using (TextWriter stringWriter = new Utf8StringWriter())
            {
                using (XmlWriter writer = XmlWriter.Create(stringWriter))
                {
                    writer.WriteStartElement("Warnings");
                    for (int i = 0; i < Warning.Count; i++)
                    {
                        Warning warning = Warning[i];
                        System.Type objType = typeof(Warning);
                        System.Reflection.PropertyInfo[] pi = objType.GetProperties();
                        // Type is a non-nullable enum, so its boxed value is never null and every
                        // warning gets an element; a null FilePath is just left out as an
                        // attribute.
                        bool IsWarning = false;
                        foreach (System.Reflection.PropertyInfo p in pi)
                        {
                            object o = p.GetValue(warning, null);
                            if (o != null)
                            {
                                if (!IsWarning)
                                {
                                    IsWarning = true;
                                    writer.WriteStartElement("Warning");
                                }
                                // An enum's ToString gives the member name, such as
                                // "AudioFileMissing", which is the text Open compares against.
                                writer.WriteAttributeString(p.Name, o.ToString());
                            }
                        }
                        if (IsWarning)
                            writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.Close();
                }
                // Read after the XmlWriter is closed, so all its output has reached the string.
                RetVal = stringWriter.ToString();
            }
            if (!string.IsNullOrEmpty(filePath))
            {
                // Encoding.UTF8 writes a byte order mark before the text.
                File.WriteAllText(filePath, RetVal, System.Text.Encoding.UTF8);
            }
            return RetVal;
        }


        public void Open(string xmlPath)
        {
            using (FileStream xmlStream = File.Open(xmlPath, FileMode.Open))
            {
                Open(xmlStream);
            }
        }

        public void Open(Stream xmlStream)
        {
            XmlTextReader reader = new XmlTextReader(xmlStream);
            reader.DtdProcessing = DtdProcessing.Prohibit;
            reader.Read();
            while (reader.Read())
            {
                if ("Warning" == reader.Name)
                {
                    string sType = reader.GetAttribute("Type");
                    string sPath = reader.GetAttribute("FilePath");
                    // Any Type other than "VideoFileMissing", including a missing attribute,
                    // becomes AudioFileMissing.
                    Warning info = new Warning
                    {
                        Type = "VideoFileMissing" == sType ? WarningType.VideoFileMissing : WarningType.AudioFileMissing,
                        FilePath = sPath
                    };
                    Add(info);
                }
            }
            reader.Close();
        }
    }


    public class Utf8StringWriter : StringWriter
    {
        /// <summary>
        /// StringWriter otherwise reports UTF-16, and XmlWriter puts this encoding into the XML
        /// declaration.
        /// </summary>
        public override System.Text.Encoding Encoding
        {
            get { return System.Text.Encoding.UTF8; }
        }
    }
}
