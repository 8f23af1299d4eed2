/*
 * Hidden form that listens to clipboard changes. On load it registers its window as a clipboard
 * format listener. Each WM_CLIPBOARDUPDATE raises a counter and signals ChangeWaitHandle, which
 * another thread can wait on. Closing the form unregisters it.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace AnimationConversion
{
    /// <summary>
    /// Hidden window that counts the clipboard's updates (WM_CLIPBOARDUPDATE) for ClipboardDialogWorker.
    /// </summary>
    class ClipboardListenerForm : Form
    {
        private const int WM_CLIPBOARDUPDATE = 0x031D;
        private long updates;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool AddClipboardFormatListener(IntPtr hwnd);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RemoveClipboardFormatListener(IntPtr hwnd);

        public ClipboardListenerForm()
        {
            ShowInTaskbar = false;
            // Opacity 0 keeps the window invisible even while it is shown.
            Opacity = 0;
            // An AutoResetEvent releases one waiter and then resets, so several updates before a
            // wait collapse into one signal, while the counter still counts each of them.
            ChangeWaitHandle = new AutoResetEvent(false);
        }

        public bool Started { get; private set; }

        public AutoResetEvent ChangeWaitHandle { get; private set; }

        public long iNumOfLinesInClipboard
        {
            // Interlocked.Read keeps the 64-bit read whole even on 32-bit processes, while the
            // window thread increments it.
            get { return Interlocked.Read(ref updates); }
        }

        // Forgets a change signalled before now.
        public void GetClipboardUpdates()
        {
            ChangeWaitHandle.Reset();
        }

        public void StopClipboardListening()
        {
            // BeginInvoke runs Close on the form's own thread; without a window handle BeginInvoke
            // would throw, so nothing happens then.
            if (IsHandleCreated) BeginInvoke(new MethodInvoker(Close));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Handle exists only once the window is created; Started stays false if registration
            // fails, and then no unregistering follows.
            Started = AddClipboardFormatListener(Handle);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (Started) RemoveClipboardFormatListener(Handle);
            Started = false;
            base.OnFormClosed(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CLIPBOARDUPDATE)
            {
                Interlocked.Increment(ref updates);
                ChangeWaitHandle.Set();
            }
            // Passing every message on keeps the form's normal message handling.
            base.WndProc(ref m);
        }
    }
}
