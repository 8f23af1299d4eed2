/*
 * Exposes the activation window's two images, each read again from one shared ResourceManager on
 * every access and cast to Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace PfpSdkActivator.Properties
{
    /// <summary>The activation window's images (Resources.resx).</summary>
    internal static class Resources
    {
        private static readonly ResourceManager Manager = new ResourceManager("PfpSdkActivator.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap head { get { return (Bitmap)Manager.GetObject("head"); } }
        internal static Bitmap BackGround { get { return (Bitmap)Manager.GetObject("BackGround"); } }
    }
}
