/*
 * Runs a clipboard listener form on its own STA thread and lets callers poll it. StartWorker
 * launches the thread, RefreshState records the form's current line count as a baseline, and
 * WaitForChange blocks until the form signals, then reports whether the count grew past that
 * baseline. The Contains and TrySave methods query or dump clipboard data directly. m_form is
 * assigned on the worker thread, so the form must exist before RefreshState or WaitForChange is
 * called; only StopWorker checks it for null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Threading;

namespace AnimationConversion
{
    class ClipboardDialogWorker
    {
        ClipboardListenerForm m_form;
        Thread m_clicker;
        /// <summary>
        /// The baseline that WaitForChange compares against the form's count; StartWorker resets it
        /// to 0 and only RefreshState updates it.
        /// </summary>
        long lastNumOfLinesInClipboard;

        public ClipboardDialogWorker()
        {
        }

        public bool StartWorker()
        {
            try
            {
                lastNumOfLinesInClipboard = 0;
                m_clicker = new Thread(RunListenerForm);
                // The form's modal loop runs on this thread, so the apartment state has to be set
                // to STA before Start.
                m_clicker.SetApartmentState(ApartmentState.STA);
                m_clicker.Start(new object[] { });
                return true;
            }
            catch { }
            return false;
        }

        public void StopWorker()
        {
            if (m_form != null) m_form.StopClipboardListening();
        }

        internal void RefreshState()
        {
            m_form.GetClipboardUpdates();
            lastNumOfLinesInClipboard = m_form.iNumOfLinesInClipboard;
        }

        internal bool WaitForChange(
            int msTimeout = 50,
            int loops = 100)
        {
            if (!m_form.Started) return false;
            // With the defaults this waits at most 100 × 50 ms, about 5 seconds, and the first
            // signal ends the wait whether or not the count grew.
            for (int q = 0; q < loops; q++)
            {
                if (m_form.ChangeWaitHandle.WaitOne(msTimeout))
                {
                    if (lastNumOfLinesInClipboard < m_form.iNumOfLinesInClipboard)
                        return true;
                    else
                        return false;
                }
            }
            return false;
        }

        internal bool ContainsAllData(
            string[] formatNames)
        {
            bool allPresent = true;
            // &= evaluates every format without stopping early, and an empty array yields true.
            foreach (string s in formatNames)
                allPresent &=
                    System.Windows.Clipboard.ContainsData(s);
            return allPresent;
        }

        public bool ContainsData(
            string formatName)
        {
            return System.Windows.Clipboard.ContainsData(formatName);
        }

        public bool TrySaveClipboardData(
            string fileName,
            string formatName,
            int maxTries = 3)
        {
            int attempt = 1;
            // The do-while makes at least one attempt even when maxTries is 0 or less; an absent
            // format or any exception moves on to the next attempt, but a null stream returns
            // false at once.
            do
            {
                try
                {
                    System.Windows.IDataObject dataObject = System.Windows.Clipboard.GetDataObject();

                    if (dataObject.GetDataPresent(formatName))
                    {
                        System.IO.MemoryStream dataStream
                            = (System.IO.MemoryStream)dataObject.GetData(
                            StringTable.ReadEncodedString(10992));
                        if (dataStream == null) return false;

                        System.IO.FileStream fileStream = new System.IO.FileStream(fileName,
                            System.IO.FileMode.Create);
                        dataStream.CopyTo(fileStream);
                        fileStream.Close();
                        dataStream.Close();
                        dataStream.Dispose();
                        dataStream = null;
                        return true;
                    }
                }
                catch { }
                attempt++;
            } while (attempt <= maxTries);
            return false;
        }

        private void RunListenerForm(object arg)
        {
            m_form = new ClipboardListenerForm();
            DialogResult dialogResult = m_form.ShowDialog();
        }
    }
}
