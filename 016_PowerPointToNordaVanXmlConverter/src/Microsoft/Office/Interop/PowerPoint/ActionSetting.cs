/*
 * COM view of one action setting. It gives the linked Hyperlink and the PpActionType that the
 * Action property both reads and writes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
  [Guid("9149348D-5A91-11CF-8700-00AA0060263B")]
  [ComImport]
  public interface ActionSetting
  {
    [DispId(2008)]
    Hyperlink Hyperlink { [DispId(2008), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// The setter and the getter share dispatch id 2003.
    /// </summary>
    [DispId(2003)]
    PpActionType Action { [DispId(2003), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(2003), MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
}
