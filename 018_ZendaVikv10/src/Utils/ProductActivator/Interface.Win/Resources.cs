/*
 * Exposes the activation wizard's text as static properties, each looking its key up through one
 * shared ResourceManager.
 */
using System.Resources;

namespace ZendaVik.Utils.ProductActivator.Interface
{
    /// <summary>The activation wizard's strings (Resources.resx).</summary>
    internal static class Resources
    {
        /// <summary>
        /// Created once for the class; each property asks it again on every read, so the current UI
        /// culture picks the text and a missing key gives null.
        /// </summary>
        private static readonly ResourceManager Manager = new ResourceManager("ZendaVik.Utils.ProductActivator.Interface.Resources", typeof(Resources).Assembly);

        internal static string Application_Activation { get { return Manager.GetString("Application_Activation"); } }

        internal static string Thank_You_For_Choosing { get { return Manager.GetString("Thank_You_For_Choosing"); } }

        internal static string Your_Trial_For_Expired { get { return Manager.GetString("Your_Trial_For_Expired"); } }

        internal static string Staring { get { return Manager.GetString("Staring"); } }
    }
}
