/*
 * Writes an info.html page whose only content is a script. Once the page loads, the script posts
 * the presentation's height, width and title to the parent window, so an embedding page can size
 * itself and read the title.
 */
using ZendaVik.Html5Creator;
using ZendaVik.Log;
using System.Reflection;
using System;

namespace ZendaVik.WelteVo
{
    internal class InfoHtmlFileCreater
    {
        private static readonly LogHelper LogHelper = 
                            new LogHelper(MethodBase.GetCurrentMethod().DeclaringType.ToString());

        /// <summary>
        /// strHtmlFilePath is a folder, and the page is saved as info.html inside it. Returns 1
        /// when the page is saved and 0 when any step throws; the error is logged only when debug
        /// logging is on.
        /// </summary>
        public int CreateInfoHtml(string strHtmlFilePath, float fltPresentatoinHeight, 
                            float fltPresentationWidth, string strTitleOfHtmlPage)
        {

            if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Info("CreateInfoHtml START " +
                strHtmlFilePath + ", " + fltPresentatoinHeight + ", " + fltPresentationWidth + ", " +
                strTitleOfHtmlPage);
            try
            {
                // The message text is "info:" followed by height, width and title separated by
                // semicolons. Backslashes and single quotes in the title are escaped so the
                // JavaScript string stays intact; for example, 540, 720 and It's give
                // info:540;720;It\'s. A null title becomes empty, and the target origin '*' lets
                // any parent receive the message.
                Html html = new Html();
                // It writes the script into head tag
                Script script = new Script
                {
                 
                    //write scripts               
                    Value = "window.onload=function(){" 
                          + "if(window.addEventListener){" 
                          + "window.parent.postMessage('info:"
                          + fltPresentatoinHeight + ";" + fltPresentationWidth + ";" +
                          (strTitleOfHtmlPage ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'") +
                          "','*');"
                          + "}"
                          + "};"
                    ,

                    //set type
                    Type = "text/javascript"
                };
                
                html.Head.Nodes.Add(script); // adding script to head tag
                
                html.Save(strHtmlFilePath + "/info.html");
                if (LogHelper.Logger.IsDebugEnabled) LogHelper.Logger.Info("CreateInfoHtml END");
                return 1; // Success
            }
            catch (Exception ErrException)
            {
                if (LogHelper.Logger.IsDebugEnabled)
                    LogHelper.Logger.Error("CreateInfoHtml ERROR_MSG " + ErrException.Message);
                return 0; // Failure

            }

        }
    }
}
