/*
 * COM view of bullet formatting. Visible is the default member at dispatch id 0 and takes
 * MsoTriState values, so true is -1. Font returns the bullet's own font object.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
  [Guid("91493497-5A91-11CF-8700-00AA0060263B")]
  [DefaultMember("Visible")]
  [ComImport]
  public interface BulletFormat
  {
    [DispId(0)]
    Microsoft.Office.Core.MsoTriState Visible { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The Font here is the PowerPoint interop Font, not the Office Core Font2 that TextRange2
    /// uses.
    /// </summary>
    [DispId(2007)]
    Font Font { [DispId(2007), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }
}
