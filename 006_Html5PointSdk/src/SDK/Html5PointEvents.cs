/*
 * Declares the COM dispatch callback interface through which conversion progress is reported, plus
 * the ConversionStatus value passed to OnConversionEnd.
 */
using System;
using System.Runtime.InteropServices;

namespace ZendaVik.HTML5PointSDK
{
    public enum ConversionStatus
    {
        Success,
        Failed,
        Cancelled
    }

    /// <summary>
    /// Clients that bind late call these members by the DispId numbers 1002 to 1007, so those
    /// numbers must stay fixed.
    /// </summary>
    [Guid("C72C234C-C224-4cb9-A47E-656D69DCCE85")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IHtml5PointEvents
    {
        [DispId(1002)]
        void OnConversionStart(int slidesCount);

        [DispId(1003)]
        void OnConversionEnd(ConversionStatus status);

        [DispId(1004)]
        void OnMediaProcessingStart(string itemName);

        [DispId(1005)]
        void OnMediaProcessingEnd();

        [DispId(1006)]
        void OnPresentationReadProgress(int slideIndex, int itemIndex, float readProgress);

        [DispId(1007)]
        void OnHtml5WriteProgress(int slideIndex, int itemIndex, float writeProgress);
    }
}
