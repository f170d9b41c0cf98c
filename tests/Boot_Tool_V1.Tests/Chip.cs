/*
 * Helpers for the form tests. Chip starts the Python script isp_device.py on a fresh path and
 * collects every line it prints, so tests can count them by their first word. FormDriver shows a
 * Form1, finds controls by name, clicks buttons and pumps the message loop until a condition
 * holds. A test creates a Chip first and passes its Port to FormDriver.Open, then uses Count
 * inside WaitFor to follow what the script received; CloseDialogs wraps any step that opens a
 * modal window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Boot_Tool_V1.Tests
{
    /// <summary>
    /// Runs stubs/isp_device.py, the stand-in chip, and keeps the lines it prints.
    /// </summary>
    public class Chip : IDisposable
    {
        /// <summary>
        /// A unique path under the temp directory, passed to the script as its first argument;
        /// Dispose deletes whatever file is at it.
        /// </summary>
        public readonly string Port = Path.Combine(Path.GetTempPath(), "isp-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Lines = new List<string>();
        public readonly Process Process;

        public Chip(string Arguments = "")
        {
            string Root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' directory until stubs/isp_device.py is found; once
            // no parent is left, GetDirectoryName gives null and the walk ends in an exception.
            while (File.Exists(Path.Combine(Root, "stubs", "isp_device.py")) == false)
            {
                Root = Path.GetDirectoryName(Root.TrimEnd(Path.DirectorySeparatorChar));
            }
            // The -u flag turns off Python's output buffering, so each line reaches
            // OutputDataReceived as soon as it is printed.
            ProcessStartInfo Info = new ProcessStartInfo("python3", "-u " + Path.Combine(Root, "stubs", "isp_device.py") + " " + Port + " " + Arguments);
            Info.UseShellExecute = false;
            Info.RedirectStandardOutput = true;
            Process = Process.Start(Info);
            // The handler runs on a thread-pool thread, so Lines is locked here and in Count; a
            // null Data marks the end of the stream and is skipped.
            Process.OutputDataReceived += (sender, e) => { lock (Lines) { if (e.Data != null) Lines.Add(e.Data); } };
            Process.BeginOutputReadLine();
            // The constructor returns only after the script has printed its ready line, and it
            // fails the assert if that takes more than 5 s.
            Assert.True(FormDriver.WaitFor(() => Count("ready") == 1));
        }

        /// <summary>
        /// How many printed lines start with the word, such as a command's name.
        /// </summary>
        public int Count(string Word)
        {
            lock (Lines)
            {
                return Lines.Count(line => line.StartsWith(Word + " "));
            }
        }

        public void Dispose()
        {
            // Kill is needed only while the script still runs; WaitForExit makes sure it is gone
            // before its file is deleted.
            if (Process.HasExited == false)
            {
                Process.Kill();
            }
            Process.WaitForExit();
            File.Delete(Port);
        }
    }

    /// <summary>
    /// Drives Form1 as a user does: shown as Program shows it, clicked, and pumped until a text shows.
    /// </summary>
    public static class FormDriver
    {
        public static Form1 Open(string Port)
        {
            Form1 form = new Form1();
            form.Show();
            form.Controls.Find("comboPortName", true)[0].Text = Port;
            return form;
        }

        public static string Text(Form form, string Name)
        {
            return form.Controls.Find(Name, true)[0].Text;
        }

        public static void Click(Form form, string Name)
        {
            ((Button)form.Controls.Find(Name, true)[0]).PerformClick();
        }

        public static bool WaitFor(Func<bool> Condition, int Milliseconds = 5000)
        {
            Stopwatch Watch = Stopwatch.StartNew();
            // Pumps the message loop every 5 ms so form timers and handlers run on this thread;
            // WaitFor(() => false, n) serves as a pumped pause of n ms.
            while ((Condition() == false) && (Watch.ElapsedMilliseconds < Milliseconds))
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // Returns the condition's own last value, so a success that comes just at the deadline
            // still counts.
            return Condition();
        }

        public static bool PortOpen(Form1 form)
        {
            return ((SerialPort)typeof(Form1).GetField("comm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).IsOpen;
        }

        /// <summary>
        /// Closes every other window that opens while it runs, such as a MessageBox, and returns
        /// the message (Mono's MessageBox form keeps it in msgbox_text) or title of each. Mono's
        /// open-file dialog is given FileName instead and its Open button clicked.
        /// </summary>
        public static List<string> CloseDialogs(Action Action, string FileName = null)
        {
            List<string> Seen = new List<string>();
            System.Windows.Forms.Timer Closer = new System.Windows.Forms.Timer();
            Closer.Interval = 50;
            // A Windows Forms timer ticks on the UI thread and only while messages are pumped, for
            // example inside the modal loop a MessageBox runs or inside WaitFor.
            Closer.Tick += (sender, e) =>
            {
                foreach (Form Dialog in Application.OpenForms.Cast<Form>().Where(f => (f is Form1) == false).ToList())
                {
                    FieldInfo Message = Dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Seen.Add(Message != null ? (string)Message.GetValue(Dialog) : Dialog.Text);
                    Button Open = Dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open");
                    if ((FileName != null) && (Open != null))
                    {
                        // Mono's file-name box is taken to be the ComboBox whose text is empty;
                        // First throws if there is none.
                        Dialog.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = FileName;
                        Open.PerformClick();
                    }
                    else
                    {
                        Dialog.Close();
                    }
                }
            };
            Closer.Start();
            try
            {
                Action();
            }
            finally
            {
                Closer.Stop();
                Closer.Dispose();
            }
            return Seen;
        }
    }
}
