/*
 * Runs one Html5Point add-in command from the command line. It first opens the presentation named
 * by the first argument in PowerPoint, and then runs the command named by the second argument. It
 * returns 1 when no presentation is given and 0 otherwise.
 */
using System;
using System.IO;
using ZendaVik.Html5Point.Interface;

namespace Html5PointAddin
{
    /// <summary>
    /// PowerPoint's part: the presentation is opened in PowerPoint (the stand-in), then the add-in's command is called.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: Html5PointAddin deck.pptx [publish|settings|about|activate|help|buynow]");
                return 1;
            }
            new Microsoft.Office.Interop.PowerPoint.Application().Presentations.Open(Path.GetFullPath(args[0]));
            // With no second argument, or with one not listed, control falls to the default, and
            // DoPublish runs only when the pre-publish check returns true.
            switch (args.Length > 1 ? args[1] : "publish")
            {
                case "settings":
                    Html5PointHandler.ShowHtml5PointInterface();
                    break;
                case "about":
                    Html5PointHandler.ShowAboutInterface();
                    break;
                case "activate":
                    Console.WriteLine(Html5PointHandler.CheckAndDoActivation() ? "activated" : "not activated");
                    break;
                case "help":
                    Html5PointHandler.ShowHtml5PointWebHelp();
                    break;
                case "buynow":
                    Html5PointHandler.ShowHtml5PointWebBuyNow();
                    break;
                default:
                    if (Html5PointHandler.CheckAndDoPrePublishProcess())
                        Html5PointHandler.DoPublish();
                    break;
            }
            return 0;
        }
    }
}
