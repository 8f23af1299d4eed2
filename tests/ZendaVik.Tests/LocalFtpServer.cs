/*
 * Starts vsftpd in the foreground with a generated configuration that serves a fresh temp root to
 * anonymous users on the loopback address, and stops it on Dispose. Root and Port are fixed before
 * the process starts. The constructor returns only after a TCP connection to the port succeeds, so
 * callers can connect right away; otherwise it stops the process and throws.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ZendaVik.Tests
{
    /// <summary>
    /// Debian's vsftpd on 127.0.0.1 for the upload tests: anonymous login, files go to Root/upload; stopped on Dispose.
    /// </summary>
    internal sealed class LocalFtpServer : IDisposable
    {
        private readonly Process _process;

        public string Root { get; }
        public int Port { get; }

        public LocalFtpServer()
        {
            // Each server gets its own GUID-named folder holding the root, the configuration file
            // and the log.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ftp" + Guid.NewGuid().ToString("N"))).FullName;
            Root = Directory.CreateDirectory(Path.Combine(dir, "root")).FullName;
            // The upload folder exists from the start and is empty.
            Directory.CreateDirectory(Path.Combine(Root, "upload"));
            // Binding to port 0 lets the system pick a free port; the port is read and then
            // released for vsftpd to take.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string conf = Path.Combine(dir, "vsftpd.conf");
            // background=NO keeps vsftpd as the started process so that Dispose can kill it;
            // anonymous users log in without a password and may upload and create folders under
            // Root; passive mode answers on 127.0.0.1.
            File.WriteAllLines(conf, new[]
            {
                "listen=YES", "listen_ipv6=NO", "listen_address=127.0.0.1", "listen_port=" + Port, "background=NO",
                "run_as_launching_user=YES", "seccomp_sandbox=NO", "local_enable=NO",
                "anonymous_enable=YES", "no_anon_password=YES", "anon_root=" + Root, "write_enable=YES", "anon_upload_enable=YES",
                "anon_mkdir_write_enable=YES", "anon_other_write_enable=YES", "anon_world_readable_only=NO", "anon_umask=022",
                "pasv_enable=YES", "pasv_address=127.0.0.1", "vsftpd_log_file=" + Path.Combine(dir, "vsftpd.log")
            });
            _process = Process.Start(new ProcessStartInfo("/usr/sbin/vsftpd", conf) { UseShellExecute = false });
            // Tries to connect up to 50 times, 100 ms apart, about five seconds in all; the first
            // success returns from the constructor.
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // If the server never accepts a connection, the process is stopped before the
            // exception so it does not outlive the failed constructor.
            Dispose();
            throw new InvalidOperationException("vsftpd did not start on port " + Port);
        }

        public void Dispose()
        {
            // Kills the process only if it is still running; WaitForExit then waits in both cases.
            if (!_process.HasExited)
                _process.Kill();
            _process.WaitForExit();
        }
    }
}
