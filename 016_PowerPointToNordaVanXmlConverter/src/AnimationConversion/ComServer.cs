using System;

namespace AnimationConversion
{
    /// <summary>
    /// PowerPoint and the maker's COM servers. Where COM cannot give them (Mono has neither GetActiveObject
    /// nor activation by CLSID) the classes of the same names stand in.
    /// </summary>
    internal static class ComServer
    {
        // The running PowerPoint; it runs as one instance, so a new Application is that one.
        internal static Microsoft.Office.Interop.PowerPoint.Application GetActivePowerPoint()
        {
            try
            {
                return (Microsoft.Office.Interop.PowerPoint.Application)System.Runtime.InteropServices.Marshal.GetActiveObject("PowerPoint.Application");
            }
            catch (NotImplementedException)
            {
                return new Microsoft.Office.Interop.PowerPoint.Application();
            }
        }

        internal static object Create(string clsid, Func<object> standIn)
        {
            try
            {
                return Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(clsid), true));
            }
            catch (Exception)
            {
                return standIn();
            }
        }
    }

    /// <summary>
    /// The project's code releases every PowerPoint and ATL object it gets as a COM object; the stand-ins'
    /// objects are none, and there is nothing to release.
    /// </summary>
    internal static class Marshal
    {
        internal static int ReleaseComObject(object o)
        {
            return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;
        }

        internal static int FinalReleaseComObject(object o)
        {
            return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.FinalReleaseComObject(o) : 0;
        }
    }
}

namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    using System;

    /// <summary>
    /// AnimationConversion.Marshal for this namespace's code (and its other Marshal calls).
    /// </summary>
    internal static class Marshal
    {
        internal static int ReleaseComObject(object o)
        {
            return AnimationConversion.Marshal.ReleaseComObject(o);
        }

        internal static int FinalReleaseComObject(object o)
        {
            return AnimationConversion.Marshal.FinalReleaseComObject(o);
        }

        internal static void Copy(IntPtr source, byte[] destination, int startIndex, int length)
        {
            System.Runtime.InteropServices.Marshal.Copy(source, destination, startIndex, length);
        }

        internal static void Copy(byte[] source, int startIndex, IntPtr destination, int length)
        {
            System.Runtime.InteropServices.Marshal.Copy(source, startIndex, destination, length);
        }
    }
}
