/*
 * Plain settings object reachable from COM only through IPlayerSettings, since
 * ClassInterfaceType.None generates no class interface. It holds whether a thumbnail is included
 * and the skin name, and it checks neither value.
 */
using System;
using System.Runtime.InteropServices;
namespace ZendaVik.PowerFlashPointSDK.PFPConverter {
    // Written from its callers (Settings.Player, IPlayerSettings, PFPConverter).
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IPlayerSettings))]
    [ComVisible(true)]
    public class PlayerSettings : IPlayerSettings
    {
        // Fields
        private bool m_IncludeThumbnail;
        private string m_Skin;

        // Properties
        public bool IncludeThumbnail
        {
            get { return m_IncludeThumbnail; }
            set { m_IncludeThumbnail = value; }
        }

        public string Skin
        {
            get { return m_Skin; }
            set { m_Skin = value; }
        }
    }
}
