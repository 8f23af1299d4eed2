using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ZendaVik.Utils;
using Microsoft.Win32;
using ZendaVik.Utils.ProductActivator;

namespace ZendaVik.Html5Point.Interface
{
    public class Html5PointHandler
    {
        public const string ProductId= "1008";
        public const string ProductName = "HTML5Point";

        public enum ActivationDetails
        {
            ContinueTrial,
            Activated,
            Canceled,
        };
       
        /// <summary>
        /// Shows about dialog.
        /// </summary>
        public static void ShowAboutInterface()
        {
            var aboutForm = new FormAbout();
            aboutForm.ShowDialog();
        }

        /// <summary>
        /// Shows feedback dialog.
        /// </summary>
        public static void ShowFeedbackInterface()
        {
            var feedbackForm = new FormFeedback();
            feedbackForm.ShowDialog();
        }

        /// <summary>
        /// Shows demo warning dialog.
        /// </summary>
        public static bool ShowDemoWarningInterface()
        {
            var demoWarningForm = new FormDemoWarning();
            return DialogResult.OK == demoWarningForm.ShowDialog();
        }

        /// <summary>
        /// Used to display HTML5Point interface.
        /// </summary>
        public static void ShowHtml5PointInterface()
        {
            var frm = new Html5PointInterface();
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens url in web browser.
        /// </summary>
        public static void ShowHtml5PointWebHelp()
        {
            OpenWithShell(Constants.Html5PointHelpUrl);
        }

        /// <summary>
        /// Shows how to buy HTML5Point
        /// </summary>
        public static void ShowHtml5PointWebBuyNow()
        {
            var buyNowWithPath = Path.Combine(GetInstallPath(), Constants.FileBuyNowUrlWithPath);
            OpenWithShell(buyNowWithPath);
        }

        /// <summary>
        /// Hands a file or address to the desktop's opener (Mono's shell start does not reach xdg-open); a failing opener is let be.
        /// </summary>
        public static void OpenWithShell(string fileOrUrl)
        {
            try
            {
                if (Type.GetType("Mono.Runtime") != null)
                    Process.Start(new ProcessStartInfo("xdg-open", "\"" + fileOrUrl + "\"") { UseShellExecute = false });
                else
                    Process.Start(fileOrUrl);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        /// <summary>
        /// Gets product registry key for product.
        /// </summary>
        /// <returns></returns>
        public static RegistryKey GetHtml5PointRegkey()
        {
            return Registry.LocalMachine.OpenSubKey(IntPtr.Size == 4
                                                        ? Constants.ProductRegistryPath32Bit
                                                        : Constants.ProductRegistryPath64Bit);
        }

        /// <summary>
        /// gets product version from registry.
        /// </summary>
        /// <returns></returns>
        public static string GetProductVersion()
        {
            var value = string.Empty;
            try
            {
                var regKey = GetHtml5PointRegkey();
                if (regKey != null)
                {
                    value = regKey.GetValue("version").ToString();
                    regKey.Close();
                    return value;
                }
            }
            catch
            {
                value = null;
            }
            return value;
        }

        /// <summary>
        /// Gets installation folder for product installation.
        /// </summary>
        /// <returns></returns>
        public static string GetInstallPath()
        {
            var value = string.Empty;
            try
            {
                var regKey = GetHtml5PointRegkey();
                if (regKey != null)
                {
                    value = regKey.GetValue("InstallFolder").ToString();
                    regKey.Close();
                    return value;
                }
            }
            catch
            {
                value = string.Empty;
            }
            return value;
        }

        /// <summary>
        /// Gets SupportFiles folder for product installation.
        /// </summary>
        /// <returns></returns>
        public static string GetSupportFilesPath()
        {
            return Path.Combine(GetInstallPath(), "HTML5Point", "SupportFiles");
        }

        /// <summary>
        /// Reports the product as activated.
        /// </summary>
        /// <returns></returns>
        public static bool IsActivated()
        {
            return true;
        }

        /// <summary>
        /// Shows product activation dialog if the product is not activated
        /// </summary>
        /// <returns></returns>
        public static bool CheckAndDoActivation()
        {
            var supportFilesPath = GetSupportFilesPath();
            var isActivated = ProductActivator.CheckIsActivated(supportFilesPath, ProductName, ProductId);
            if (!isActivated)
            {
                var headImgForActvateWindowWithPath = Path.Combine(supportFilesPath, Constants.FileNameHead);
                var buyUrl = Path.Combine(supportFilesPath, Constants.FileNameBuyNow);
                isActivated = ProductActivator.DoActivationWithWindow(supportFilesPath, ProductName, ProductId, headImgForActvateWindowWithPath, buyUrl);
            }
            return isActivated;
        }

        public static ActivationDetails DoActivationWithOption()
        {
            return ActivationDetails.Activated;
        }
        /// <summary>
        /// Not Implimented
        /// </summary>
        /// <returns></returns>
        public static bool CheckAndDoDeActivation()
        {
            return true;
        }

        /// <summary>
        /// Shows HTML5Point dialog and starts publishing.
        /// </summary>
        public static void DoPublish()
        {
            var frm = new Html5PointInterface();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                frm.StartPublishing();
            }
            ActivePresentationHandler.SetSaved();
        }

        /// <summary>
        /// HTML5Point specific checking before publishing.
        /// </summary>
        /// <returns></returns>
        public static bool CheckAndDoPrePublishProcess()
        {
            
            if (!ActivePresentationHandler.PresentationExists())
            {
               MessageBox.Show(Constants.MsgNoPresentationInPowerPoint, ProductName);
                return false;
            }
            if (!ActivePresentationHandler.SlideExists())
            {
                MessageBox.Show(Constants.MsgNoSlideInPowerPoint, ProductName);
                return false;
            }

            string savedFilename;
            int saveResult;
            do
            {
                var saveQuery = string.Empty;
                var saveUiName = string.Empty;

                if (ActivePresentationHandler.IsPasswordProtected())
                {
                    MessageBox.Show(Constants.MsgPasswordProtected, ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (ActivePresentationHandler.IsReadOnly())
                {
                    saveQuery = string.Format(Constants.MsgReadOnlyWarning, ActivePresentationHandler.GetFullName());
                    saveUiName = Constants.DialogTitleSaveAs;
                }
                else if (!ActivePresentationHandler.IsSaved())
                {
                    saveQuery = Constants.MsgWarningSave;
                    saveUiName = Constants.DialogTitleSave;
                }
                else if (!ActivePresentationHandler.IsExtenstionPptOrPptx())
                {
                    saveQuery = Constants.MsgWarningSaveAsPptOrPptx;
                    saveUiName = Constants.DialogTitleSaveAs;
                }

                while (true)
                {
                    savedFilename = string.Empty;
                    if (string.IsNullOrEmpty(saveQuery)) return true;

                    if (MessageBox.Show(saveQuery, ProductName, MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning) != DialogResult.Yes)
                        return false;

                    saveResult = ActivePresentationHandler.DoSaveOrSaveAsOperation(saveUiName, ref savedFilename);
                    if (saveResult == 0)
                        return false;

                    if (saveResult != -1 || ActivePresentationHandler.IsSaved())
                        break;

                    saveQuery = string.Format(Constants.MsgWarningFileCurrentlyInUse, savedFilename);
                }
            } while (saveResult != -1 || !ActivePresentationHandler.IsReadOnly());

            MessageBox.Show(string.Format(Constants.MsgCannotBeModified, savedFilename), ProductName,
               MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }    
}
