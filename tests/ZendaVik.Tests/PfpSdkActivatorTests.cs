using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZendaVik.Tests
{
    [Collection("Windows")]
    public class PfpSdkActivatorTests
    {
        // Fills the window, clicks Activate, answers the text of the message box that follows.
        private static string[] Activate(string email)
        {
            string[] shown = null;
            var thread = new Thread(() =>
            {
                var form = new PfpSdkActivator.ActivationForm("PowerFlashPoint SDK");
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        shown = box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(f => f.GetValue(box)).OfType<string>().ToArray();
                        box.Close();
                        form.Close();
                    }
                    else if (shown == null && form.Visible && timer.Tag == null)
                    {
                        timer.Tag = form;
                        form.Controls.Find("textBoxName", true).Single().Text = "User Name";
                        form.Controls.Find("textBoxEmail", true).Single().Text = email;
                        form.Controls.Find("textBoxlicenseKey", true).Single().Text = "KEY-1";
                        form.BeginInvoke((Action)((Button)form.Controls.Find("buttonActivate", true).Single()).PerformClick);
                    }
                };
                timer.Start();
                form.ShowDialog();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the window did not close");
            return shown;
        }

        [Fact]
        public void ActivateChecksTheEmailThenIsRefusedByTheLicenceServer()
        {
            Assert.Contains("Please enter a valid email address.", Activate(""));
            using (var server = new LicenseServerStandIn())
            {
                Assert.Contains("The license key you have entered is not a valid one.", Activate("user@example.com"));
                Assert.Contains(server.Requests, r => r.Contains("encrypted_data="));
            }
        }
    }
}
