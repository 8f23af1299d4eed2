// Starts the licence server stand-in, stubs/LicenseServer (mono LicenseServer.exe, which refuses every key), and ends it.
using System;
using System.Diagnostics;
using System.IO;

namespace ZendaVik.Tests
{
    public sealed class LicenseServerStandIn : IDisposable
    {
        private readonly Process process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LicenseServer.exe") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });

        public LicenseServerStandIn()
        {
            process.StandardOutput.ReadLine(); // "listening on ..."
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
