/*
 * COM collection of action settings. It extends Collection and is indexed by mouse activation
 * instead of by position.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
  [Guid("9149348C-5A91-11CF-8700-00AA0060263B")]
  [ComImport]
  public interface ActionSettings : Collection
  {
    /// <summary>
    /// The key is a PpMouseActivation value, not an ordinal. Each value picks the ActionSetting for
    /// that kind of activation.
    /// </summary>
    [DispId(0)]
    ActionSetting this[[In] PpMouseActivation Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(11)]
    int Count { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
}
