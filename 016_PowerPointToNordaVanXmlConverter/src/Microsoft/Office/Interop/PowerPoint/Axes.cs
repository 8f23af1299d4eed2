/*
 * COM collection of chart axes. An axis is chosen by its XlAxisType and its XlAxisGroup, not by
 * position.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
    [Guid("92D41A52-F07E-4CA4-AF6F-BEF486AA4E6F")]
    [DefaultMember("_Default")]
    [ComImport]
    public interface Axes : IEnumerable
    {
        /// <summary>
        /// If AxisGroup is left out, XlAxisGroup.xlPrimary is sent.
        /// </summary>
        [DispId(170)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Axis Item([In] XlAxisType Type, [In] XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary);

        /// <summary>
        /// The default member, dispatch id 0, with the same arguments and defaults as Item.
        /// Late-bound default access ends up here.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Axis _Default([In] XlAxisType Type, [In] XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary);
    }
}
