using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Activation
{
    /// <summary>
    /// Strongly-typed resource class for looking up images
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class ActivationResources
    {
        private static ResourceManager resourceManager;
        private static CultureInfo resourceCulture;

        internal ActivationResources()
        {
        }

        /// <summary>
        /// Cached ResourceManager instance used by this class
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("ZendaVik.Html5PointSdk.Properties.Resources", typeof(ActivationResources).Assembly);
                }
                return resourceManager;
            }
        }

        /// <summary>
        /// Culture used for resource lookups
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Free version logo image
        /// </summary>
        internal static Bitmap Html5FreeLogo
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("Html5FreeLogo", resourceCulture);
            }
        }
    }
}
