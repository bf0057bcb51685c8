/*
 * Builds the fixture for the xUnit tests. It loads a DeviceBus from a data file, starts it on a
 * loopback port, opens frmMain and points the form's port field at that port. Tests then drive the
 * form through controls found by name with Get, Set, Start and Run. WaitFor pumps Windows
 * messages, so the form and the closing timer keep working while the test thread waits. Parallel
 * test runs are turned off for the assembly, so benches that share Application.OpenForms and
 * static WinForms flags never run side by side.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CydeTia;
using DeviceStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SB_COM.Tests
{
    // The program's main window as a user starts it (Settings.ini from the tests' folder),
    // talking over "TCP-IP" to the device stand-in on a free port within nudPortNr's range.
    // Message boxes are closed as they open; their texts are kept in Messages.
    internal sealed class Bench : IDisposable
    {
        public readonly DeviceBus Bus;
        public readonly frmMain Form;
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread only while messages are pumped, that is inside
        /// WaitFor's DoEvents or a message box's own modal loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer _closer = new System.Windows.Forms.Timer { Interval = 50 };

        public Bench(string devicesFile = "devices.txt")
        {
            // Resolved against the test binaries' folder, not the working directory.
            Bus = DeviceBus.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, devicesFile));
            int port = StartOnFreePort(Bus);
            _closer.Tick += (s, e) => CloseMessageBoxes();
            _closer.Start();
            Form = new frmMain();
            Form.Show();
            // Set after the bus has started, so the form connects to the port the bus actually
            // holds.
            Get<NumericUpDown>("nudPortNr").Value = port;
        }

        // a free port from 1500 to 20000, within nudPortNr's range
        public static int StartOnFreePort(DeviceBus bus)
        {
            // Starts at a random port and wraps from 20000 to 1500; a port in use throws
            // SocketException and the next one is tried, without end if none is free.
            for (int port = new Random().Next(1500, 20000); ; port = port < 20000 ? port + 1 : 1500)
            {
                try
                {
                    bus.Start(port);
                    return port;
                }
                catch (SocketException)
                {
                }
            }
        }

        public T Get<T>(string name) where T : Control
        {
            // Single throws unless exactly one control of that name exists anywhere in the form's
            // tree.
            return (T)Form.Controls.Find(name, true).Single();
        }

        public string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        public string Log
        {
            get { return Text("rtbLog"); }
        }

        public void Set(string numericUpDown, int value)
        {
            Get<NumericUpDown>(numericUpDown).Value = value;
        }

        // Selects the action, presses "Start Action" and returns when the action has ended.
        public void Run(string action, Action whileRunning = null)
        {
            Start(action);
            if (whileRunning != null)
                whileRunning();
            // The settings group becomes enabled again when the action has ended.
            WaitFor(() => Get<GroupBox>("gpbSettings").Enabled);
        }

        public void Start(string action)
        {
            Get<ComboBox>("cmbCalibrationMode").SelectedItem = action;
            Form.btnConnect_Click(Get<Button>("btnStartCalibration"), EventArgs.Empty);
            // The settings group must already be disabled when the click handler returns, which
            // shows that the action started.
            Assert.False(Get<GroupBox>("gpbSettings").Enabled);
        }

        public static void WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                // Fails the test once the limit passes (60 s by default); DoEvents lets the form
                // and the closing timer run between checks.
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private void CloseMessageBoxes()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                // The message box class and its msgbox_text field are private to the WinForms
                // implementation and are reached by name through reflection.
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // Each text is stored once, so Messages holds distinct texts.
                if (!Messages.Contains(text))
                    Messages.Add(text);
                box.BeginInvoke(new MethodInvoker(box.Close));
            }
        }

        public void Dispose()
        {
            // ToList copies the collection first, because closing forms changes
            // Application.OpenForms.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Close();
            Form.Dispose();
            _closer.Dispose();
            // Stops the listener and closes any client connection still open.
            Bus.Stop();
        }
    }
}
