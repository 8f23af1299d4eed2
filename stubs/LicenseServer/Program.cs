// Stands in for ZendaVik's licence (activation) server at the address of 018's string table,
// http://127.0.0.1:8731/ProductActivation/DoActivate.asp: it answers every request with 0 (InvalidLicenseKeyError),
// that is, it always refuses. Each request is printed on a line of its own; it runs until it is ended.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace LicenseServer
{
    internal static class Program
    {
        private static void Main()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:8731/ProductActivation/DoActivate.asp/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:8731/ProductActivation/DoActivate.asp");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                using (var reader = new StreamReader(context.Request.InputStream))
                    Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + reader.ReadToEnd());
                byte[] refusal = Encoding.ASCII.GetBytes("0");
                context.Response.OutputStream.Write(refusal, 0, refusal.Length);
                context.Response.Close();
            }
        }
    }
}
