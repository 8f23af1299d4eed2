using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ZendaVik.Tests
{
    /// <summary>SlideServe's stand-in (stubs/SlideServe, built beside the tests) on a free port of 127.0.0.1; stopped on Dispose.</summary>
    internal sealed class SlideServeStandIn : IDisposable
    {
        private readonly Process _process;

        public string Address { get; }

        public SlideServeStandIn()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SlideServe.exe");
            _process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Address) { UseShellExecute = false, RedirectStandardOutput = true });
            _process.StandardOutput.ReadLine(); // it says where it serves once it listens
        }

        public void Dispose()
        {
            _process.Kill();
            _process.WaitForExit();
        }
    }
}
