// Stands in for SlideServe's web service (www.slideserve.com) on 127.0.0.1: it lists one category and refuses every sign-in;
// any other request is not found.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ZendaVik.Tests
{
    internal sealed class SlideServeStandIn : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public string Address { get; }

        public SlideServeStandIn()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            _listener.Prefixes.Add(Address);
            _listener.Start();
            _listener.BeginGetContext(OnRequest, null);
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try { context = _listener.EndGetContext(result); }
            catch (Exception) { return; } // stopped
            _listener.BeginGetContext(OnRequest, null);
            string answer = null;
            switch (context.Request.Url.AbsolutePath)
            {
                case "/PFPGetCategories.php": answer = "Education*education,"; break;
                case "/PFPlogin.php": answer = "failure"; break;
                default: context.Response.StatusCode = 404; break;
            }
            byte[] body = Encoding.ASCII.GetBytes(answer ?? "");
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
