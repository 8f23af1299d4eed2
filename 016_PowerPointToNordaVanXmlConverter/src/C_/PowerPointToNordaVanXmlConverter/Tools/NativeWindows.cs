using System;
using System.Runtime.InteropServices;

namespace AnimationConversion
{
    /// <summary>
    /// The thread message queue (user32), pumped while PowerPoint works.
    /// </summary>
    internal static class MessageQueueNative
    {
        [StructLayout(LayoutKind.Sequential)]
        internal struct NativeMessage
        {
            public IntPtr Handle;
            public uint Message;
            public IntPtr WParameter;
            public IntPtr LParameter;
            public uint Time;
            public int X;
            public int Y;
        }

        [Flags]
        internal enum PeekMessageOptions : uint
        {
            NoRemove = 0,
            Remove = 1
        }

        [DllImport("user32.dll")]
        internal static extern bool PeekMessage(ref NativeMessage message, IntPtr window, uint filterMin, uint filterMax, PeekMessageOptions options);

        [DllImport("user32.dll")]
        internal static extern bool TranslateMessage(ref NativeMessage message);

        [DllImport("user32.dll")]
        internal static extern int DispatchMessage(ref NativeMessage message);
    }

    /// <summary>
    /// Brings PowerPoint's window forward, so that a dialog it waits on gets answered.
    /// </summary>
    internal static class Housekeeping
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr window);

        [DllImport("user32.dll")]
        private static extern IntPtr GetLastActivePopup(IntPtr window);

        // PowerPoint hosting the add-in: its main window.
        internal static void ActivateForPowerpointAddInAlways()
        {
            IntPtr window = FindWindow("PPTFrameClass", null);
            if (window != IntPtr.Zero) SetForegroundWindow(window);
        }

        // PowerPoint driven by automation: its last popup (a dialog) if any.
        internal static void ActivatePowerpointAutomation()
        {
            IntPtr window = FindWindow("PPTFrameClass", null);
            if (window != IntPtr.Zero) SetForegroundWindow(GetLastActivePopup(window));
        }
    }
}
