using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZendaVik.HTML5Point.Interface
{
    /// <summary>
    /// About form of HTML5Point plugin
    /// </summary>
    public partial class FormAbout : DevComponents.DotNetBar.Office2007Form
    {
       
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FormAbout"/> class.
        /// </summary>
        public FormAbout()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Procedure

        /// <summary>
        /// Handles the Load event of the FormAbout control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FormAboutLoad(object sender, EventArgs e)
        {
            Html5PointInterface objHtml5PointInterface = new Html5PointInterface();
            if (objHtml5PointInterface.DemoVersion)
            {
                labelTrial.Width = 300;
                labelTrial.Text = GetProductVersion() + " (Trial version)";
            }
            else
            {
                labelTrial.Text = GetProductVersion();
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Handles the Click event of the buttonX1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ButtonX1Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// This function is used to get the product version from the registry.
        /// </summary>
        /// <returns>Product version</returns>
        private string GetProductVersion()
        {
            string strVersion = string.Empty;
            try
            {
                RegistryKey objRegistryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ZendaVik\\HTML5Point\\");
                if (objRegistryKey != null)
                {
                    strVersion = objRegistryKey.GetValue("version").ToString();
                    objRegistryKey.Close();
                    return strVersion;
                }
            }
            catch
            {
                strVersion = null;
            }
            return strVersion;
        }
        #endregion
    }

}
