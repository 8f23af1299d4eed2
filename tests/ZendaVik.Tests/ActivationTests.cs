using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Xunit;
using ZendaVik.Utils.ProductActivator;
using ZendaVik.Utils.ProductActivator.Interface;

namespace ZendaVik.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, never in parallel with each other.
    /// </summary>
    [Collection("Windows")]
    public class ActivationTests
    {
        private const string Refusal = "The license key you have entered is not a valid one.";
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own new, empty folder.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        [Fact]
        public void CheckIsActivatedAnswersFalseOnThisMachine()
        {
            Assert.False(ProductActivator.CheckIsActivated(folder, "Html5Point", "1020"));
        }

        [Fact]
        public void ActivationReachesTheLicenceServerAndIsRefused()
        {
            using (new LicenseServerStandIn())
            {
                // Assert.Throws matches the exact type, so the refusal must be a plain Exception
                // and not a subclass.
                var error = Assert.Throws<Exception>(() => ProductActivator.DoActivation(folder, "Html5Point", "1020", "User", "user@example.com", "KEY-1", ""));
                Assert.Equal(Refusal, error.Message);
            }
            Assert.False(ProductActivator.CheckIsActivated(folder, "Html5Point", "1020"));
        }

        // The wizard's trial and Cancel close it; "Activate the product" leads to the key form, which refuses an empty key
        // and a key alike. The product stays unactivated.
        [Fact]
        public void ActivationWizardsChoiceIsFollowed()
        {
            // A null choice stands for pressing Cancel without ticking a box.
            foreach (string choice in new[] { "checkBoxSelectTrial", null, "checkBoxContinueActivated" })
            {
                var shown = new List<string>();
                DeActivationForm keyForm = null;
                // Starts true, so the final Assert.False also shows that the activation call
                // returned false.
                bool activated = true;
                Func<string, bool> ok = key =>
                {
                    // Gives false while no key form is visible yet; keyForm is kept for the last
                    // step's title check.
                    if ((keyForm = Application.OpenForms.OfType<DeActivationForm>().FirstOrDefault(f => f.Visible)) == null) return false;
                    TestWindows.Find(keyForm, "TxtLicenseFile").Text = key;
                    // The click is posted to the form's message loop so that this step returns at
                    // once; run inline, a modal message raised by the click would block the step
                    // until it closed.
                    keyForm.BeginInvoke((Action)((Button)TestWindows.Find(keyForm, "Btnok")).PerformClick);
                    return true;
                };
                var steps = new List<Func<bool>>
                {
                    () =>
                    {
                        var wizard = Application.OpenForms.OfType<ActivationWizardForm>().FirstOrDefault(f => f.Visible);
                        if (wizard == null) return false;
                        if (choice != null) ((CheckBoxX)TestWindows.Find(wizard, choice)).Checked = true;
                        ((Button)TestWindows.Find(wizard, choice == null ? "buttonCancel" : "buttonNext")).PerformClick();
                        return true;
                    }
                };
                if (choice == "checkBoxContinueActivated")
                    steps.AddRange(new Func<bool>[] { () => ok(""), () => shown.Count == 1 && ok("KEY-1"), () => shown.Count == 2, () =>
                    {
                        Assert.Equal("Html5Point 激活码申请", keyForm.Text);
                        keyForm.Close();
                        return true;
                    } });
                TestWindows.Run("Html5Point", shown, () => activated = ProductActivator.DoActivationWithWindow(folder, "Html5Point", "1020", null, null), steps.ToArray());
                // Trial and Cancel show no messages; the key path shows the empty-key message
                // first, then the server's refusal.
                Assert.Equal(choice == "checkBoxContinueActivated" ? new[] { "激活码不能为空！", Refusal } : new string[0], shown);
                Assert.False(activated);
            }
        }
    }
}
