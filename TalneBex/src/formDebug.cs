/*
 * Lists the threads of the running process in a debug window each time Refresh is clicked.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TalneBex
{
    public partial class formDebug : Form
    {
        public formDebug()
        {
            InitializeComponent();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // The list is cleared first so each click shows only the current snapshot, one line
            // per thread with its Id, ToString text and start time.
            listThreads.Items.Clear();
            Process process = Process.GetCurrentProcess();
            ProcessThreadCollection threadCollection = process.Threads;

            foreach (ProcessThread thread in threadCollection)
            {
                listThreads.Items.Add("thread:" + thread.Id + ", Name: " + thread.ToString() + ", started: " + thread.StartTime.ToShortTimeString());
            }
        }

    }
}
