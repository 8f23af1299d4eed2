/*
 * Typed access to the add-in's string and image resources through one shared ResourceManager. Each
 * property looks its key up on every read, so strings follow the UI culture current at that
 * moment. A key that is absent from the resources gives null rather than an exception.
 */
using System.Drawing;
using System.Resources;

namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface.Properties
{
    /// <summary>The add-in screens' strings and images (Resources.resx).</summary>
    internal static class Resources
    {
        /// <summary>
        /// The base name must match the embedded resources' namespace-qualified name in this
        /// assembly; if it differs, the first lookup throws MissingManifestResourceException.
        /// </summary>
        private static readonly ResourceManager Manager = new ResourceManager("ZendaVik.PowerFlashPoint.PowerFlashPointInterface.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Looked up with the current UI culture, falling back to the neutral resources when that
        /// culture has no entry.
        /// </summary>
        internal static string CONST_PERCENTAGE_SIGN { get { return Manager.GetString("CONST_PERCENTAGE_SIGN"); } }
        internal static string CONST_PUBLISH { get { return Manager.GetString("CONST_PUBLISH"); } }
        internal static string CONST_UPLOAD { get { return Manager.GetString("CONST_UPLOAD"); } }
        internal static string CONST_SPACE { get { return Manager.GetString("CONST_SPACE"); } }
        internal static string SLIDESERVE_DEFINITION_CONST { get { return Manager.GetString("SLIDESERVE_DEFINITION_CONST"); } }

        /// <summary>
        /// The cast throws InvalidCastException if the stored object is of another type.
        /// </summary>
        internal static Bitmap sub1 { get { return (Bitmap)Manager.GetObject("sub1"); } }
        internal static Bitmap main1 { get { return (Bitmap)Manager.GetObject("main1"); } }
        internal static Bitmap bgTemp { get { return (Bitmap)Manager.GetObject("bgTemp"); } }
        internal static Bitmap _01 { get { return (Bitmap)Manager.GetObject("_01"); } }
        internal static Bitmap _02 { get { return (Bitmap)Manager.GetObject("_02"); } }
        internal static Bitmap _03 { get { return (Bitmap)Manager.GetObject("_03"); } }
        internal static Bitmap _04 { get { return (Bitmap)Manager.GetObject("_04"); } }
        internal static Bitmap _05 { get { return (Bitmap)Manager.GetObject("_05"); } }
    }
}
