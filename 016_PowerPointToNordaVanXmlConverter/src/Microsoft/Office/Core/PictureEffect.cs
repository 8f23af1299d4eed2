/*
 * COM view of one picture effect, which PictureEffects hands out. Type is the default member and
 * dispatch id 0, so a late-bound read of the object itself gives its MsoPictureEffectType.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Core
{
  [DefaultMember("Type")]
  [Guid("000C03D1-0000-0000-C000-000000000046")]
  [ComImport]
  public interface PictureEffect : _IMsoDispObj
  {
    [DispId(0)]
    MsoPictureEffectType Type { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(3)]
    EffectParameters EffectParameters { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }
}
