using System.Collections;
using System.Xml.Serialization;
using ZendaVik.Html5Point.Common;

namespace ZendaVik.Html5Point.Interface.PlayersXmlHandler
{
    /// <summary>
    /// The players of Players.xml (the install folder's Players folder, one sub-folder per player).
    /// </summary>
    [XmlRoot("Players", Namespace = "", IsNullable = false)]
    public class Players : CollectionBase
    {
        // The folder that holds Players.xml and the players' folders.
        [XmlIgnore]
        public string Path { get; set; }

        public Player this[int index]
        {
            get { return (Player)List[index]; }
            set { List[index] = value; }
        }

        public Player this[string name]
        {
            get
            {
                foreach (Player player in List)
                {
                    if (player.Name == name)
                        return player;
                }
                return null;
            }
        }

        public void Add(Player value)
        {
            List.Add(value);
        }

        public static Players Open(string filePath)
        {
            var players = (Players)XmlHandler.DeSerializeAndLoadFromXml(filePath, typeof(Players));
            players.Path = System.IO.Path.GetDirectoryName(filePath);
            return players;
        }
    }

    public class Player
    {
        [XmlAttribute]
        public string Name { get; set; }

        public PlayerPreview Preview { get; set; }
    }

    /// <summary>
    /// How the settings window previews a player: its picture, and where the slide goes in it.
    /// </summary>
    public class PlayerPreview
    {
        public PreviewImage PlayerImg { get; set; }

        public PreviewImage BackgroundImg { get; set; }
    }

    public class PreviewImage
    {
        [XmlAttribute]
        public string FileName { get; set; }
        [XmlAttribute]
        public int ImgLef { get; set; }
        [XmlAttribute]
        public int ImgTop { get; set; }
        [XmlAttribute]
        public int ImgWidth { get; set; }
        [XmlAttribute]
        public int ImgHeight { get; set; }
    }
}
