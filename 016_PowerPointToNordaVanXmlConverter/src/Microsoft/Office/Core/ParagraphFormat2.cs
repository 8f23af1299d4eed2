/*
 * COM view of paragraph formatting, reached through TextRange2.ParagraphFormat. Each member is
 * bound to the dispatch id in its DispId attribute.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Core
{
  [Guid("000C0399-0000-0000-C000-000000000046")]
  [ComImport]
  public interface ParagraphFormat2 : _IMsoDispObj
  {
    [DispId(4)]
    BulletFormat2 Bullet { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// The setter and the getter share dispatch id 18 and both carry MsoTextDirection values.
    /// </summary>
    [DispId(18)]
    MsoTextDirection TextDirection { [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
}
