/*
 * Declares a COM interop view of a movie-building component so that managed code can call it
 * without referencing a separate interop assembly. The interface and both enums carry GUIDs and
 * TypeIdentifier attributes, so the runtime treats them as equivalent to matching types with the
 * same identity. Each member is bound to the COM object by its DispId rather than by name or
 * position.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SWFScout
{
    /// <summary>
    /// Members have no managed body, and each call goes to the COM object through its DispId, so
    /// changing a DispId sends the call to a different member of the component.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("F380B108-C702-431F-AF30-5C426D26A8F8")]
    public interface IFlashMovie
    {
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(18)]
        void SHAPE_Rectangle([In] int XMin, [In] int YMin, [In] int XMax, [In] int YMax);
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(21)]
        int AddShape();
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(24)]
        int AddSprite();
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(28)]
        void BeginMovie([In] int XMin, [In] int YMin, [In] int XMax, [In] int YMax, 
            [In] SWFSystemCoord SystemCoord, [In] float FramesPerSecond, 
            [In] byte SWFVersion);
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(32)]
        void EndMovie();
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(34)]
        void RemoveObject([In] int Depth);
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(37)]
        void ShowFrame([In, DefaultParameterValue(1)] int Count);
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(39)]
        void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(42)]
        void SetBackgroundColor([In] byte Red, [In] byte Green, [In] byte Blue);
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(88)]
        void PLACE_SetRotate([In] float Angle);
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(91)]
        void PLACE_SetTranslate([In] int X, [In] int Y);
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(45)]
        void SHAPE_SetImageFill([In] int ImageIndex, [In] SWFFillImageMode FillMode);
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(150)]
        int PlaceSprite([In] int ObjectIndex, [In] int Depth);
        /// <summary>
        /// Read-only property whose getter carries the same DispId as the property itself.
        /// </summary>
        [DispId(139)]
        int CurrentMaxDepth { [MethodImpl(MethodImplOptions.InternalCall), DispId(139)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(120)]
        int SPRITE_PlaceShape([In] int ShapeIndex, [In] int Depth);
        [MethodImpl(MethodImplOptions.InternalCall), 
         DispId(236)]
        void InitLibrary([In, MarshalAs(UnmanagedType.BStr)] string UserName, 
            [In, MarshalAs(UnmanagedType.BStr)] string RegCode);
    }

    [Guid("E4A4E749-F979-4372-B08A-602395E2258F"), TypeIdentifier("16c24f63-5cfc-41ee-b1df-f5a2af747117", "SWFScout.SWFFillImageMode")]
    public enum SWFFillImageMode
    {
        sfimClip,
        sfimFit,
        sfimTile
    }

    [Guid("D405F52F-F512-436D-8C18-C7BB3124D040"), TypeIdentifier("16c24f63-5cfc-41ee-b1df-f5a2af747117", "SWFScout.SWFSystemCoord")]
    public enum SWFSystemCoord
    {
        sscTwips,
        sscPix
    }
}
