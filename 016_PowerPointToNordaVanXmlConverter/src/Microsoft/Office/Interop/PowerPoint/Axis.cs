/*
 * COM view of one chart axis. It gives the axis title, removes the axis with Delete, and turns
 * major and minor gridlines on or off through two bool properties, each of which can be read back.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Interop.PowerPoint
{
    [Guid("92D41A53-F07E-4CA4-AF6F-BEF486AA4E6F")]
    [ComImport]
    public interface Axis
    {
        [DispId(2003)]
        AxisTitle AxisTitle { [DispId(2003), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Delete returns a VARIANT, shown here as an object. The COM object decides what it holds.
        /// </summary>
        [DispId(2007)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Delete();

        /// <summary>
        /// Major and minor gridlines are separate switches on dispatch ids 2008 and 2009.
        /// </summary>
        [DispId(2008)]
        bool HasMajorGridlines { [DispId(2008), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(2008), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2009)]
        bool HasMinorGridlines { [DispId(2009), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(2009), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
