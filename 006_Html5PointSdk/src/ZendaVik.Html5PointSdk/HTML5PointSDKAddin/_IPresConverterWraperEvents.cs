/*
 * Declares the delegate types for a converter wrapper's COM event source. They cover conversion
 * start with a slide count, read and write progress per slide and item, media processing start
 * with a file name and end with no data, and conversion end with a status code. Each delegate
 * carries a TypeIdentifier with the same library GUID, so it is equivalent to the event handler
 * type in that library and can be used to attach handlers. Counts, indexes and status are 16-bit
 * shorts, which caps them at 32767.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Html5PointSDKAddin
{
    // Delegates
    [TypeIdentifier("B3DC019A-8B34-4044-B297-8C04D50FA7D8", "Html5PointSDKAddin._IPresConverterWraperEvents_OnPresConversionStartEventHandler")]
    public delegate void _IPresConverterWraperEvents_OnPresConversionStartEventHandler([In] short SlidesCount);

    /// <summary>
    /// SlideIndex and ItemIndex locate the item being written, and WriteProgress is a float. The
    /// shown code does not fix its range.
    /// </summary>
    [TypeIdentifier("B3DC019A-8B34-4044-B297-8C04D50FA7D8", "Html5PointSDKAddin._IPresConverterWraperEvents_OnPresConversionWriteProgressEventHandler")]
    public delegate void _IPresConverterWraperEvents_OnPresConversionWriteProgressEventHandler([In] short SlideIndex, [In] short ItemIndex, [In] float WriteProgress);

    /// <summary>
    /// FileName is marshalled from a BSTR, so the handler receives an ordinary .NET string.
    /// </summary>
    [TypeIdentifier("B3DC019A-8B34-4044-B297-8C04D50FA7D8", "Html5PointSDKAddin._IPresConverterWraperEvents_OnMediaProcessingStartEventHandler")]
    public delegate void _IPresConverterWraperEvents_OnMediaProcessingStartEventHandler([In, MarshalAs(UnmanagedType.BStr)] String FileName);

    /// <summary>
    /// This handler has the same shape as the write-progress handler, but reports reading instead.
    /// </summary>
    [TypeIdentifier("B3DC019A-8B34-4044-B297-8C04D50FA7D8", "Html5PointSDKAddin._IPresConverterWraperEvents_OnPresConversionReadProgressEventHandler")]
    public delegate void _IPresConverterWraperEvents_OnPresConversionReadProgressEventHandler([In] short SlideIndex, [In] short ItemIndex, [In] float ReadProgress);

    [TypeIdentifier("B3DC019A-8B34-4044-B297-8C04D50FA7D8", "Html5PointSDKAddin._IPresConverterWraperEvents_OnPresConversionEndEventHandler")]
    public delegate void _IPresConverterWraperEvents_OnPresConversionEndEventHandler([In] short Status);

    /// <summary>
    /// The media processing end handler takes no arguments, so the file it refers to is only known
    /// from the preceding start event.
    /// </summary>
    [TypeIdentifier("B3DC019A-8B34-4044-B297-8C04D50FA7D8", "Html5PointSDKAddin._IPresConverterWraperEvents_OnMediaProcessingEndEventHandler")]
    public delegate void _IPresConverterWraperEvents_OnMediaProcessingEndEventHandler();

}
