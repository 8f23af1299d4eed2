/*
 * Runs PfpSdkActivator's entry point while the local licence server process is running, and fills
 * in its activation form twice. The first attempt, with an empty email, must be stopped by the
 * form's own check. The second, with a well-formed address, must reach the server and be refused.
 * Each step waits on the number of messages shown so far before it acts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZendaVik.Tests
{
    [Collection("Windows")]
    public class PfpSdkActivatorTests
    {
        // PfpSdkActivator.exe's start: Activate checks the email, then the licence server refuses the key.
        [Fact]
        public void ActivateChecksTheEmailThenIsRefusedByTheLicenceServer()
        {
            var shown = new List<string>();
            Form form = null;
            // Fills in the form and posts the Activate click without waiting for it, so the
            // message box it raises does not block the step; it returns true so it can complete a
            // step's condition.
            Func<string, bool> activate = email =>
            {
                form.Controls.Find("textBoxName", true).Single().Text = "User Name";
                form.Controls.Find("textBoxEmail", true).Single().Text = email;
                form.Controls.Find("textBoxlicenseKey", true).Single().Text = "KEY-1";
                form.BeginInvoke((Action)((Button)form.Controls.Find("buttonActivate", true).Single()).PerformClick);
                return true;
            };
            // The licence server runs only for as long as the activator runs.
            using (new LicenseServerStandIn())
            {
                TestWindows.Run("PowerFlashPointSDK", shown, () => typeof(PfpSdkActivator.ActivationForm).Assembly.EntryPoint.Invoke(null, null),
                    () => (form = Application.OpenForms.OfType<PfpSdkActivator.ActivationForm>().FirstOrDefault(f => f.Visible)) != null && activate(""),
                    () => shown.Count == 1 && activate("user@example.com"),
                    () => shown.Count == 2,
                    () =>
                    {
                        form.Close();
                        return true;
                    });
            }
            // Exactly these two messages must appear, in this order, with none in between.
            Assert.Equal(new[] { "Please enter a valid email address.", "The license key you have entered is not a valid one." }, shown);
        }
    }
}
