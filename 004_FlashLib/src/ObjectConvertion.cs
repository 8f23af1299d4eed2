/*
 * Declares a callback delegate that receives one text message.
 */
using System.Drawing.Imaging;
using System.IO.Compression;
using ZendaVik.Utils;
using SWFScout;

namespace ZendaVik.FlashLib.FlashConverter
{
    public delegate void ObjectConversion(string message);
}
