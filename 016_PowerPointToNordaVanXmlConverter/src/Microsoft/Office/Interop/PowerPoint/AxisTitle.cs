/*
 * COM view of an axis title. Its only member is Caption, a string marshaled as a BSTR when read
 * and when written.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
  [Guid("92D41A54-F07E-4CA4-AF6F-BEF486AA4E6F")]
  [ComImport]
  public interface AxisTitle
  {
    [DispId(2001)]
    string Caption { [DispId(2001), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [DispId(2001), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
  }
}
