using System;
using System.Runtime.InteropServices;

namespace ZendaVik.PowerFlashPoint.PowerFlashPointInterface
{
    /// <summary>The running PowerPoint. Where Marshal.GetActiveObject isn't had (Mono), a new Application: PowerPoint runs once.</summary>
    public static class RunningPowerPoint
    {
        public static Microsoft.Office.Interop.PowerPoint.Application Get()
        {
            try
            {
                return (Microsoft.Office.Interop.PowerPoint.Application)Marshal.GetActiveObject("PowerPoint.Application");
            }
            catch (NotImplementedException)
            {
                return new Microsoft.Office.Interop.PowerPoint.Application();
            }
        }
    }
}
