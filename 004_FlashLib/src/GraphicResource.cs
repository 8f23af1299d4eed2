using System.Drawing.Imaging;
using System.IO.Compression;

namespace ZendaVik.FlashLib.FlashConverter
{
    /// <summary>
    /// This enum will define the current status of the conversion procedure.
    /// </summary>
    enum ConversionStatus
    {/// <summary>
    /// 没有准备就绪
    /// </summary>
        NotReadyToConvert,
    /// <summary>
    /// 准备转换
    /// </summary>
    ReadyToConvert,
    /// <summary>
    /// 正在转换
    /// </summary>
    Converting,
    /// <summary>
    /// 终止转换
    /// </summary>
    ConversionStopped,
    /// <summary>
    /// 转换完成
    /// </summary>
    Converted
    }      //ConversionStatus
}
