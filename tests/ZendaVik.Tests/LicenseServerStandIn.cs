// Stands in for the activation (licence) server at the address of the activation's string table,
// http://127.0.0.1:8731/: it answers every request with 0 (InvalidLicenseKeyError), that is, it always refuses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace ZendaVik.Tests
{
    public sealed class LicenseServerStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public List<string> Requests { get; } = new List<string>();

        public LicenseServerStandIn()
        {
            listener.Prefixes.Add("http://127.0.0.1:8731/");
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try { context = listener.EndGetContext(result); }
            catch (Exception) { return; } // stopped
            listener.BeginGetContext(OnRequest, null);
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                lock (Requests) Requests.Add(context.Request.Url.PathAndQuery + " " + reader.ReadToEnd());
            }
            byte[] refusal = Encoding.ASCII.GetBytes("0");
            context.Response.OutputStream.Write(refusal, 0, refusal.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
