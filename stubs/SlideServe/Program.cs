// Stands in for SlideServe's web service (www.slideserve.com), the pages the PowerFlashPoint add-in (009) asks for: it lists
// one category (PFPGetCategories.php) and refuses every sign-in (PFPlogin.php); any other page is not found.
// SlideServe.exe [address], the address (default http://127.0.0.1:8732/) being what SlideServeSettings/ServiceAddress names;
// it serves until it is stopped.
using System;
using System.Net;
using System.Text;

namespace SlideServe
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://127.0.0.1:8732/";
            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            Console.WriteLine("SlideServe stand-in at " + address);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string answer = null;
                switch (context.Request.Url.AbsolutePath)
                {
                    case "/PFPGetCategories.php": answer = "Education*education,"; break;
                    case "/PFPlogin.php": answer = "failure"; break;
                    default: context.Response.StatusCode = 404; break;
                }
                Console.WriteLine(context.Request.Url.AbsolutePath + " " + (answer ?? "not found"));
                byte[] body = Encoding.ASCII.GetBytes(answer ?? "");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
