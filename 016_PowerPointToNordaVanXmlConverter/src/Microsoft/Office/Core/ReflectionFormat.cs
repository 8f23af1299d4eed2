/*
 * COM view of a shape's reflection settings. Type, Transparency and Size each have a setter and a
 * getter that share one dispatch id, so a write and a later read go to the same COM property.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Core
{
  [Guid("000C03BE-0000-0000-C000-000000000046")]
  [ComImport]
  public interface ReflectionFormat : _IMsoDispObj
  {
    [DispId(1)]
    MsoReflectionType Type { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// A float that is passed to the COM object as it is. No range is checked on the managed side.
    /// </summary>
    [DispId(2)]
    float Transparency { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// A float like Transparency, bound to dispatch id 3 for both reading and writing.
    /// </summary>
    [DispId(3)]
    float Size { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
}
