using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Xunit;
using ZendaVik.Utils.ProductActivator;
using ZendaVik.Utils.ProductActivator.Interface;

namespace ZendaVik.Tests
{
    [Collection("Windows")]
    public class ActivationTests
    {
        private const string Refusal = "The license key you have entered is not a valid one.";
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        [Fact]
        public void CheckIsActivatedAnswersFalseOnThisMachine()
        {
            Assert.False(ProductActivator.CheckIsActivated(folder, "Html5Point", "1020"));
        }

        [Fact]
        public void ActivationReachesTheLicenceServerAndIsRefused()
        {
            using (var server = new LicenseServerStandIn())
            {
                var error = Assert.Throws<Exception>(() => ProductActivator.DoActivation(folder, "Html5Point", "1020", "User", "user@example.com", "KEY-1", ""));
                Assert.Equal(Refusal, error.Message);
                Assert.Contains(server.Requests, r => r.Contains("encrypted_data="));
            }
            Assert.False(ProductActivator.CheckIsActivated(folder, "Html5Point", "1020"));
        }

        [Fact]
        public void ActivationWizardReturnsTheChoiceMade()
        {
            var choices = new[] { Tuple.Create("checkBoxContinueActivated", "buttonNext", DialogResult.Yes), Tuple.Create("checkBoxSelectTrial", "buttonNext", DialogResult.OK), Tuple.Create((string)null, "buttonCancel", DialogResult.Cancel) };
            foreach (var choice in choices)
            {
                ActivationWizardForm wizard = null;
                bool activated = true;
                RunWindow(() => activated = ProductActivator.DoActivationWithWindow(folder, "Html5Point", "1020", null, null),
                    () => (wizard = Application.OpenForms.OfType<ActivationWizardForm>().FirstOrDefault()) != null,
                    () =>
                    {
                        if (choice.Item1 != null) ((CheckBoxX)Find(wizard, choice.Item1)).Checked = true;
                        ((Button)Find(wizard, choice.Item2)).PerformClick();
                        return true;
                    });
                Assert.Equal(choice.Item3, wizard.DialogResult);
                Assert.False(activated);
            }
        }

        [Fact]
        public void DeActivationFormOkReachesVerifyLicenseKey()
        {
            string[] shown = null;
            using (var form = new DeActivationForm("Html5Point") { ProductId = "1020", ActivatonPath = folder })
            {
                RunWindow(() => form.ShowDialog(),
                    () => form.Visible,
                    () =>
                    {
                        Find(form, "TxtLicenseFile").Text = "KEY-1";
                        form.BeginInvoke((Action)((Button)Find(form, "Btnok")).PerformClick);
                        return true;
                    },
                    () =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                        if (box == null) return false;
                        shown = box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(f => f.GetValue(box)).OfType<string>().ToArray();
                        box.Close();
                        return true;
                    },
                    () => { form.Close(); return true; });
            }
            Assert.Contains(Refusal, shown);
        }

        private static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true).Single();
        }

        // Shows a window on its own thread; a timer there runs the steps in turn, each until it answers true.
        private static void RunWindow(Action show, params Func<bool>[] steps)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                int next = 0;
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        try { if (next < steps.Length && steps[next]()) next++; }
                        catch (Exception ex) { error = ex; next = steps.Length; foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close(); }
                    };
                    timer.Start();
                    try { show(); }
                    catch (Exception ex) { error = error ?? ex; }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the window did not close");
            if (error != null) throw error;
        }
    }
}
