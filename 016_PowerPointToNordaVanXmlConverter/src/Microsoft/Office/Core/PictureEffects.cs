/*
 * COM collection of picture effects. Count gives the size, the int indexer returns one
 * PictureEffect, IEnumerable lets foreach walk them, and Insert adds an effect of the given type
 * and returns it.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Core
{
  [Guid("000C03D2-0000-0000-C000-000000000046")]
  [ComImport]
  public interface PictureEffects : _IMsoDispObj, IEnumerable
  {
    [DispId(0)]
    PictureEffect this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// If Position is left out, -1 is passed to the COM call as the position.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    PictureEffect Insert([In] MsoPictureEffectType EffectType, [In] int Position = -1);

    [DispId(1)]
    int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
}
