/*
 * Declares the COM dispatch interface for the SDK's main operations (opening, converting,
 * cancelling and closing a presentation) and for access to its Settings.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using ZendaVik.Log;
using log4net;
using System.Windows.Forms;

using ZendaVik.PowerPointToNordaVanXmlConverter;
using ZendaVik.HTML5Point.WelteVo;

namespace ZendaVik.HTML5PointSDK
{
    [Guid("C771A548-E254-47ea-8DE1-FA9C7CFA7A10")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IHtml5PointSdkInterface
    {
        [DispId(2001)]
        void OpenPresentation(string filePath);

        [DispId(2002)]
        void Convert(string outputFilename);

        [DispId(2003)]
        void CancelConversion();

        [DispId(2004)]
        void ClosePresentation();

        /// <summary>
        /// Typed as the concrete Settings class rather than ISettings, so this property hands that
        /// class itself across COM.
        /// </summary>
        [DispId(2005)]
        Settings Settings { get; set; }

   }
}
