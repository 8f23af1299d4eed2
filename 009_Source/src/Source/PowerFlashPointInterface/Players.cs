using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    [Serializable]
    [XmlRoot("Players", Namespace = "", IsNullable = false)]
    [XmlType(AnonymousType = true)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("xsd", "2.0.50727.42")]
    public class Players : CollectionBase
    {
        [XmlArrayItem("Player", IsNullable = false)]
        public PlayersPlayer this[int index]
        {
            get { return (PlayersPlayer)base.List[index]; }
            set { base.List[index] = value; }
        }
        [XmlArrayItem("Question", IsNullable = false)]
        public PlayersPlayer this[string name]
        {
            get {
                foreach (PlayersPlayer answer in List)
                {
                    if (answer.Name == name) {
                        return answer;
                    }
                }
                return null;
            }
        }

        public void Add(PlayersPlayer value)
        {
            List.Add(value);
        }

        public bool Open(string sFilePath)
        {
            var obj = (Players)XmlHandler.DeSerializeAndLoadFromXml(sFilePath, typeof(Players));
            foreach (PlayersPlayer item in obj)
            {
                List.Add(item);
            }
            return true;
        }

        public bool Save(string sFilePath)
        {
            XmlHandler.SerializeAndSaveAsXml(sFilePath, typeof(Players), this);
            return true;
        }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class PlayersPlayer
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string BGImage { get; set; }
        [XmlAttribute]
        public string OverImage { get; set; }
        [XmlAttribute]
        public int OverImageLeft { get; set; }
        [XmlAttribute]
        public int OverImageTop { get; set; }
        [XmlAttribute]
        public int OverImageWidth { get; set; }
        [XmlAttribute]
        public int OverImageHeight { get; set; }
    }
}
