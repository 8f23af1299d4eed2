using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public class PresentationXmlReader
    {
        /// <summary>
        /// PowerPoint packed into a NordaVan.
        /// </summary>
        private Presentation presentation;
        /// <summary>
        /// Prepaze new presentation to be parsed.
        /// </summary>
        public PresentationXmlReader() { this.Presentation = new Presentation(); }
        /// <summary>
        /// Gets or sets NordaVan {PowerPoint}.
        /// </summary>
        public Presentation Presentation
        {
            get { return presentation; }
            set { presentation = value; }
        }
        /// <summary>
        /// Safe presentation to local disk under a Serialized XML format.
        /// </summary>
        /// <param name="path">Absolute path to XML-File [*.xml]</param>
        public void Save(string path)
        {
            XmlHandler.SerializeAndSaveAsXml(path, this.Presentation.GetType(), this.Presentation);
        }
        /// <summary>
        /// Extract Power¬Point from a Serialized XML file.
        /// </summary>
        /// <param name="path">Absolute path to optional XML-File [*.xml]</param>
        public void Open(string path)
        {
            this.Presentation = (Presentation)XmlHandler.DeSerializeAndLoadFromXml(path, this.Presentation.GetType());
            foreach (PresentationSlide pSlide in this.Presentation.Slide)
            {
                try
                {
                    if (pSlide.SlideMaster != null)
                    {
                        if (this.Presentation.Masters.Master != null)
                        {
                            pSlide.Master = Array.Find<PresentationSlideMaster>(this.Presentation.Masters.Master,
                                cSlideMaster => cSlideMaster.path == pSlide.SlideMaster.masterpath);
                            pSlide.CustomLayout = Array.Find<PresentationSlideCustomLayout>(this.Presentation.Layouts.Layout,
                                cSlideMaster => cSlideMaster.path == pSlide.SlideMaster.layoutpath);
                        }
                    }
                }
                catch { }
            }
        }
    }
}
