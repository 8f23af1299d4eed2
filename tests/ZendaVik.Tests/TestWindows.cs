/*
 * Helpers shared by the window tests: running the registry setup script, finding controls by name,
 * and showing a window on an STA thread while a timer closes message boxes and runs scripted
 * steps. Run is the centre: its timer ticks in the same message loop as the window, so the steps
 * act on the form from the form's own thread. Errors raised in a step close every window and are
 * rethrown on the test thread after Join.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZendaVik.Tests
{
    /// <summary>The README's setup step, and the products' windows driven as a person would.</summary>
    internal static class TestWindows
    {
        // The registry keys of the install folders (install/setup-registry.sh); answers the repository's folder.
        internal static string SetupRegistry()
        {
            // BaseDirectory ends with a separator, so the separator is trimmed before going up:
            // "/repo/tests/bin/" becomes "/repo/tests", not "/repo/tests/bin".
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "install", "setup-registry.sh")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            // Blocks until the setup script has finished.
            using (Process setup = Process.Start(new ProcessStartInfo("sh", "\"" + Path.Combine(dir, "install", "setup-registry.sh") + "\"") { UseShellExecute = false }))
                setup.WaitForExit();
            return dir;
        }

        internal static Control Find(Form form, string name)
        {
            // Searches all nested child controls; Single throws if no control or more than one
            // control has that name.
            return form.Controls.Find(name, true).Single();
        }

        // Shows a window on its own thread; a timer there closes the product's message boxes (captioned `caption`, or
        // shown on that thread), keeping their texts in `shown`, and runs the steps in turn, each until it answers true.
        internal static void Run(string caption, List<string> shown, Action show, params Func<bool>[] steps)
        {
            // Shared by the thread and the caller, and read only after Join.
            Exception error = null;
            int next = 0;
            var thread = new Thread(() =>
            {
                // A WinForms timer ticks on the thread that runs the message loop, so the ticks
                // happen inside show's modal loop.
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        try
                        {
                            // Mono's message boxes are matched by type name; ToArray takes a
                            // snapshot because closing changes OpenForms.
                            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && (f.Text == caption || !f.InvokeRequired) && f.Visible).ToArray())
                            {
                                // The message is taken as the box's first non-null private string
                                // field that is not its caption.
                                string text = box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string))
                                    .Select(f => (string)f.GetValue(box)).FirstOrDefault(t => t != null && t != caption);
                                // Tag marks a box that is already recorded, because the queued
                                // Close runs later and the next tick can still see the box.
                                if (box.Tag == null) lock (shown) shown.Add(text);
                                box.Tag = "closed";
                                box.BeginInvoke((Action)box.Close);
                            }
                            // At most one step runs per tick; a step that returns false is tried
                            // again on the next tick.
                            if (next < steps.Length && steps[next]()) next++;
                        }
                        catch (Exception ex)
                        {
                            error = ex;
                            // Stops the steps and closes every window so that show returns and the
                            // thread can end.
                            next = steps.Length;
                            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.BeginInvoke((Action)f.Close);
                        }
                    };
                    timer.Start();
                    // Blocks here while the window's loop runs the timer.
                    try { show(); }
                    catch (Exception ex) { error = error ?? ex; }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The three-minute limit, with the recorded messages added to help diagnose a hang.
            Assert.True(thread.Join(TimeSpan.FromSeconds(180)), "the window did not close; messages: " + string.Join(" | ", shown));
            if (error != null) throw error;
            // Fails if the window closed before every step had returned true.
            Assert.True(next == steps.Length, "the window closed before step " + (next + 1) + "; messages: " + string.Join(" | ", shown));
        }
    }
}
