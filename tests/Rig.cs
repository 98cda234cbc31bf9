using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PrecTempNS;

namespace PrecisionTemp.Tests
{
    /// <summary>
    /// Runs the device stand-ins from stubs/ and the main form as Program.Main creates it, with the
    /// message loop pumped by the test.
    /// </summary>
    sealed class Rig : IDisposable
    {
        static readonly string Stubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/");
        public const string USBLink = "/dev/ttyUSB0";
        public static readonly string PICOLink = Path.Combine(Environment.CurrentDirectory, "COM4");
        readonly string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly List<Process> Devices = new List<Process>();
        public PrecTempMainForm Form;
        public string DialogTitle;

        /// <summary>Serial 0: no unit attached.</summary>
        public Rig(int serial, string cal = null)
        {
            Directory.CreateDirectory(Dir);
            if (serial != 0)
            {
                Codes(2000, 2000, 2000, 2000, 2000, 2000, 2000, 2000);
                Start("usbtemp", USBLink, serial, Dir + "/codes", Dir + "/log", cal);
            }
        }

        public void Start(string stub, params object[] args)
        {
            Devices.Add(Process.Start(Stubs + stub, string.Join(" ", args.Where(a => a != null))));
            while (!File.Exists((string)args[0]))
                Thread.Sleep(10);
        }

        public void Codes(params int[] codes) => File.WriteAllText(Dir + "/codes", string.Join(" ", codes));

        public string[] Log => File.ReadAllLines(Dir + "/log");

        /// <summary>Creates and shows the form; closes any dialog that it opens on the way.</summary>
        public PrecTempMainForm Open(Func<PrecTempMainForm> create = null)
        {
            Thread.Sleep(200); // the unit's stand-in reads the codes again
            var closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => !(f is PrecTempMainForm)).ToList())
                {
                    DialogTitle = f.Text;
                    f.Close();
                }
            };
            closer.Start();
            Form = create == null ? new PrecTempMainForm() : create();
            closer.Dispose();
            Form.Show();
            if (Devices.Count == 0)
                Pump(2000);
            else
            {
                // the grid shows nothing until channel 1 has 200 samples
                PumpUntil(() => Cell(2, Grid.Rows.Count - 1) != null, 10000);
                Pump(500);
            }
            return Form;
        }

        public static void Pump(int ms) => PumpUntil(() => false, ms);

        public static void PumpUntil(Func<bool> done, int ms)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(2);
            }
        }

        public T Get<T>(string field) => Get<T>(Form, field);

        public static T Get<T>(PrecTempMainForm form, string field) => (T)typeof(PrecTempMainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        public DataGridView Grid => Get<DataGridView>("TempGrid");

        public string Cell(int column, int row) => Grid[column, row].Value as string;

        public void Click(string button) => Get<Button>(button).PerformClick();

        /// <summary>Lets the unit's stand-in send the new codes, then clicks Reset Data and waits for readings.</summary>
        public void ResetData()
        {
            Pump(300);
            Click("ResetStoredData");
            Pump(1500);
        }

        /// <summary>Closes the form and stops its timers, which outlive it in this process.</summary>
        public void Close()
        {
            Form.Close();
            foreach (var timer in new[] { "USBPollTimer", "ScreenRefresh", "WatchDog" })
                Get<System.Windows.Forms.Timer>(timer).Stop();
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
                Close();
            foreach (var p in Devices)
                p.Kill();
            File.Delete(USBLink);
            File.Delete(PICOLink);
            Directory.Delete(Dir, true);
        }
    }
}
