using System;
using System.Windows.Forms;

namespace PfpSdkActivator
{
    /// <summary>The start of 034's activation window, which has none of its own.</summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new ActivationForm("PowerFlashPointSDK"));
        }
    }
}
