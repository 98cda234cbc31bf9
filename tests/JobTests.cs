using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using PrecTempNS;
using Xunit;
using ZedGraph;

namespace PrecisionTemp.Tests
{
    /// <summary>One test a job of shared/JOBS.md; all in one class, so they run one at a time.</summary>
    public class JobTests
    {
        // The conversion of units from 2013003 on, and of unit 2013002
        static double Poly(double x) => -1.028547E-14 * x * x * x * x - 2.833418E-11 * x * x * x + 2.935988E-07 * x * x - 0.01006307 * x + 50.89545;
        /// <summary>
        /// Differs from Poly only in the fourth-power, square and linear coefficients, so the
        /// 2013002 readings can be told apart from newer units'.
        /// </summary>
        static double Poly2013002(double x) => -1.029E-14 * x * x * x * x - 2.833418E-11 * x * x * x + 2.9359876552E-07 * x * x - 0.0100630725698 * x + 50.89545;

        [Fact]
        public void Job01_StartsWithoutUnitInSimulationMode()
        {
            using (var rig = new Rig(0))
            {
                rig.Open();
                Assert.Equal("Warning", rig.DialogTitle);
                var curves = rig.Get<ZedGraphControl>("Z").GraphPane.CurveList;
                // The pane holds ten curves although the grid shows only eight channels.
                Assert.Equal(10, curves.Count);
                Assert.Equal(8, rig.Grid.Rows.Count);
                for (int i = 0; i < 8; i++)
                {
                    Assert.Equal(curves[i].Color, rig.Grid[7, i].Style.BackColor);
                    // Column 7 takes its back colour from the matching curve and names the colour,
                    // except row 1, which reads "(Yellow)" instead of the colour's name.
                    Assert.Equal(i == 1 ? "(Yellow)" : curves[i].Color.Name, rig.Cell(7, i));
                }
            }
        }

        [Fact]
        public void Job02_FindsTheUnitAndItsSerialNumber()
        {
            using (var rig = new Rig(2014001))
            {
                rig.Open();
                Assert.Null(rig.DialogTitle);
                Assert.Contains("s/n 2014001 detected.", rig.Get<TextBox>("EventLog").Text);
                // Take(3) checks the order of the first commands as well as their presence.
                Assert.Equal(new[] { "AA", "0C", "05" }, rig.Log.Take(3));
            }
        }

        [Fact]
        public void Job03_04_LiveReadingsUseThePolynomialAndTheUnitsCalibration()
        {
            // The calibration string is eight gain and offset pairs split by R, one pair per
            // channel: Ch 2 gets 1.5 and -2, Ch 8 gets 0.5 and 3, and every other channel gets 1
            // and 0.
            using (var rig = new Rig(2014001, "1R0R1.5R-2R1R0R1R0R1R0R1R0R1R0R0.5R3"))
            {
                rig.Codes(1000, 2000, 3000, 4095, 0, 2000, 2000, 2500);
                rig.Open();
                Assert.Equal(Poly(1000).ToString("0.00"), rig.Cell(2, 0));
                Assert.Equal((1.5 * Poly(2000) - 2).ToString("0.00"), rig.Cell(2, 1));
                // Ch 4 at the top code 4095 with gain 1 and offset 0 must show the bare
                // polynomial.
                Assert.Equal(Poly(4095).ToString("0.00"), rig.Cell(2, 3));
                Assert.Equal((0.5 * Poly(2500) + 3).ToString("0.00"), rig.Cell(2, 7));
                // With constant input, columns 3 and 4 settle on the same value as column 2.
                Assert.Equal(rig.Cell(2, 0), rig.Cell(3, 0));
                Assert.Equal(rig.Cell(2, 0), rig.Cell(4, 0));
                Assert.Equal(Poly(1000), double.Parse(rig.Cell(5, 0)), 3);
                var points = rig.Get<ZedGraphControl>("Z").GraphPane.CurveList[1].Points;
                Assert.True(points.Count > 2);
                // The last plotted point of Ch 2's curve carries the calibrated value, not the raw
                // polynomial.
                Assert.Equal(1.5 * Poly(2000) - 2, points[points.Count - 1].Y, 6);
            }
        }

        [Fact]
        public void Job05_OlderUnitTakesItsCalibrationFromTheEmbeddedFile()
        {
            using (var rig = new Rig(2013002))
            {
                rig.Codes(1500, 1500, 1500, 1500, 1500, 1500, 1500, 3500);
                rig.Open();
                Assert.Equal(Poly2013002(1500).ToString("0.00"), rig.Cell(2, 0));
                Assert.Equal(Poly2013002(3500).ToString("0.00"), rig.Cell(2, 7));
                // No "0C" command in the log means the calibration is not read from this unit.
                Assert.DoesNotContain("0C", rig.Log);
            }
        }

        [Fact]
        public void Job06_MainsFilterIsSentToTheUnit()
        {
            using (var rig = new Rig(2014001))
            {
                rig.Open();
                Assert.Contains("06 F3 D5", rig.Log);
                rig.Get<RadioButton>("Sample50Hz").Checked = true;
                Rig.Pump(200);
                Assert.Contains("06 F1 64", rig.Log);
                // 50 Hz must also change the sample time to 0.625 ms.
                Assert.Equal(0.625E-3, rig.Get<double>("SampleTime"));
            }
        }

        [Fact]
        public void Job07_SampleListsTheCurrentValuesAndCopiesThem()
        {
            using (var rig = new Rig(2014001))
            {
                rig.Codes(1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700);
                rig.Open();
                rig.Click("SampleButton");
                string text = rig.Get<TextBox>("EventLog").Text;
                for (int i = 0; i < 8; i++)
                    Assert.Contains("#" + (i + 1) + ": " + Poly(1000 + 100 * i).ToString("0.000"), text);
                // The clipboard must hold the whole event log text, not only the new lines.
                Assert.Equal(text, Clipboard.GetText());
            }
        }

        [Fact]
        public void Job08_CopyTableToClipboard()
        {
            using (var rig = new Rig(2014001))
            {
                rig.Open();
                rig.Click("CopyTable");
                string text = Clipboard.GetText();
                // The Rig constructor fed code 2000 to every channel, so the table holds that
                // reading.
                Assert.Contains(Poly(2000).ToString("0.00"), text);
                Assert.Contains("Brown", text);
            }
        }

        [Fact]
        public void Job09_ResetDataStartsTheStatisticsAgain()
        {
            using (var rig = new Rig(2014001))
            {
                rig.Open();
                rig.Codes(1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000);
                rig.ResetData();
                // Without the reset the smoothing would still lag behind the step.
                Assert.Equal(Poly(1000).ToString("0.00"), rig.Cell(2, 0));
                Assert.Equal(rig.Cell(2, 0), rig.Cell(4, 0));
            }
        }

        [Fact]
        public void Job10_GraphDurationAndResetGraph()
        {
            using (var rig = new Rig(2014001))
            {
                rig.Open();
                var pane = rig.Get<ZedGraphControl>("Z").GraphPane;
                rig.Get<NumericUpDown>("GraphScaleTime").Value = 10;
                // A 10 s duration gives a 1 s major step with 0.5 s minor steps; 60 s gives a 5 s
                // major step.
                Assert.Equal(10, pane.XAxis.Scale.Max);
                Assert.Equal(1, pane.XAxis.Scale.MajorStep);
                Assert.Equal(0.5, pane.XAxis.Scale.MinorStep);
                rig.Get<NumericUpDown>("GraphScaleTime").Value = 60;
                Assert.Equal(5, pane.XAxis.Scale.MajorStep);
                Assert.True(pane.CurveList[0].Points.Count > 0);
                rig.Click("ResetGraph");
                // Reset Graph must empty every curve and set the graph time back to zero.
                Assert.All(pane.CurveList, c => Assert.Equal(0, c.Points.Count));
                Assert.Equal(0.0, rig.Get<double>("GraphTime"));
            }
        }

        [Fact]
        public void Job10_GraphMaximumBelowMinimumPlusOneMovesTheMinimum()
        {
            using (var rig = new Rig(0))
            {
                rig.Open();
                var pane = rig.Get<ZedGraphControl>("Z").GraphPane;
                rig.Get<NumericUpDown>("GraphMax").Value = 20.5m;
                // The maximum 20.5 leaves less than one degree above the minimum, so the minimum
                // is pushed to 20.5 - 1 = 19.5.
                Assert.Equal(19.5m, rig.Get<NumericUpDown>("GraphMin").Value);
                Assert.Equal(20.5, pane.YAxis.Scale.Max);
                Assert.Equal(19.5, pane.YAxis.Scale.Min);
                rig.Get<NumericUpDown>("GraphMax").Value = 23;
                // Max 23 with min 19.5 is a 3.5 degree span and gives a 0.5 step; min 22 narrows
                // the span to 1 degree and gives 0.1.
                Assert.Equal(0.5, pane.YAxis.Scale.MajorStep);
                rig.Get<NumericUpDown>("GraphMin").Value = 22;
                Assert.Equal(0.1, pane.YAxis.Scale.MajorStep);
            }
        }

        [Fact]
        public void Job11_GraphColumnTurnsAChannelsCurveOff()
        {
            using (var rig = new Rig(2014001))
            {
                rig.Open();
                var curves = rig.Get<ZedGraphControl>("Z").GraphPane.CurveList;
                Action toggle = () =>
                {
                    // The grid handles content clicks on its current cell, so the Graph cell of
                    // row 2 (Ch 3) is made current first.
                    rig.Grid.CurrentCell = rig.Grid[6, 2];
                    // OnCellContentClick is protected, so it is invoked by reflection, as a mouse
                    // click on the check box would raise it.
                    typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(rig.Grid, new object[] { new DataGridViewCellEventArgs(6, 2) });
                };
                toggle();
                Assert.Equal(false, rig.Grid[6, 2].Value);
                int off = curves[2].Points.Count, on = curves[3].Points.Count;
                Rig.Pump(1000);
                // While its box is clear, Ch 3's curve gets no new points, but Ch 4's curve keeps
                // growing.
                Assert.Equal(off, curves[2].Points.Count);
                Assert.True(curves[3].Points.Count > on);
                toggle();
                Assert.Equal(true, rig.Grid[6, 2].Value);
            }
        }

        [Fact]
        public void Job12_LocationsAndGraphFlagsAreKeptBetweenRuns()
        {
            // The Rig here only supplies a unit for the three runs; it never opens a form itself.
            using (new Rig(2014001))
            {
                // Each Run starts the program afresh, so a value seen at the start of the next run
                // must have come from the stored settings.
                Run("Inlet", false);
                // Run 1 stored "Inlet" and a cleared box for Ch 3; Run 2 sees both, then clears
                // the locations and sets the box again.
                Assert.Equal("Inlet False True", Run(null, true));
                // Run 3 sees an empty location and both boxes set.
                Assert.Equal(" True True", Run(null, true));
            }
        }

        /// <summary>
        /// Runs the program as it starts, in a domain of its own with the program's own config: names
        /// Ch 1's location (null: clicks Clear Locations), sets Ch 3's Graph box and closes the window.
        /// Tells what Ch 1's location and the Graph boxes of Ch 3 and Ch 4 were at the start.
        /// </summary>
        static string Run(string name, bool graph)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Pointing the domain at the program's config file makes its settings load and save as
            // they do when it runs alone.
            var domain = AppDomain.CreateDomain("run", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = Path.Combine(bin, "PrecisionTemp.exe.config") });
            // Values cross into the new domain only through SetData and GetData.
            domain.SetData("name", name);
            domain.SetData("graph", graph);
            // The idle handler must be added before ExecuteAssembly, which runs Main and does not
            // return until the window closes.
            domain.DoCallBack(EditAndClose);
            domain.ExecuteAssembly(Path.Combine(bin, "PrecisionTemp.exe"));
            string seen = (string)domain.GetData("seen");
            // Unloading after each run keeps the next run from sharing any static state.
            AppDomain.Unload(domain);
            return seen;
        }

        static void EditAndClose()
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var form = Application.OpenForms.OfType<PrecTempMainForm>().SingleOrDefault();
                if (form == null)
                    return;
                // The handler takes itself off before it closes the form, so it runs once per run.
                Application.Idle -= idle;
                var grid = Rig.Get<DataGridView>(form, "TempGrid");
                var domain = AppDomain.CurrentDomain;
                // The start values are recorded before any edit, so they show what the previous
                // run left behind.
                domain.SetData("seen", grid[1, 0].Value + " " + grid[6, 2].Value + " " + grid[6, 3].Value);
                if (domain.GetData("name") == null)
                    Rig.Get<Button>(form, "ClearLocationsButton").PerformClick();
                else
                    grid[1, 0].Value = domain.GetData("name");
                grid[6, 2].Value = domain.GetData("graph");
                form.Close();
            };
            Application.Idle += idle;
        }

        [Fact]
        public void Job13_CalibrationAtTwoReferenceTemperatures()
        {
            const string file = "CALDATA.txt";
            using (var rig = new Rig(2014001, "2R5R2R5R2R5R2R5R2R5R2R5R2R5R2R5"))
            {
                rig.Open();
                rig.Get<CheckBox>("CalMode").Checked = true;
                // Code 2600 is taken as the 20 degree reference and code 1400 as the 40 degree
                // one; ResetData clears the old smoothing before each reading.
                foreach (int code in new[] { 2600, 1400 })
                {
                    rig.Codes(code, code, code, code, code, code, code, code);
                    rig.ResetData();
                    Assert.Equal(Poly(code).ToString("0.00"), rig.Cell(2, 0));
                    rig.Get<NumericUpDown>("RefTemp").Value = code == 2600 ? 20 : 40;
                    rig.Click("Calibrate");
                }
                // This line maps both references: m * Poly(2600) + b = 20, and m * Poly(1400) + b
                // = 20 + m * (Poly(1400) - Poly(2600)) = 40.
                double m = 20 / (Poly(1400) - Poly(2600)), b = 20 - m * Poly(2600);
                string[] lines = File.ReadAllLines(file);
                // The file is deleted before the asserts, so a failing test leaves no calibration
                // behind for the next one.
                File.Delete(file);
                Assert.Equal(16, lines.Length);
                Assert.Equal(m, double.Parse(lines[14]), 4);
                Assert.Equal(b, double.Parse(lines[15]), 4);
                rig.Get<CheckBox>("CalMode").Checked = false;
                rig.ResetData();
                // With calibration mode off and code 1400 still fed, the new calibration turns the
                // reading into exactly 40.00.
                Assert.Equal("40.00", rig.Cell(2, 3));
            }
        }

        [Fact]
        public void Job14_ShowHumidityFromDryAndWetBulb()
        {
            using (var rig = new Rig(2014001))
            {
                rig.Open();
                rig.Get<CheckBox>("ShowHumid").Checked = true;
                Rig.Pump(500);
                // equal dry and wet bulb readings mean saturated air
                Assert.StartsWith(Poly(2000).ToString("0.0") + "°C\r\n100.0%\r\n", rig.Get<TextBox>("RHIndicator").Text);
                rig.Codes(2000, 2400, 2000, 2000, 2000, 2000, 2000, 2000);
                rig.ResetData();
                double rh = double.Parse(rig.Get<TextBox>("RHIndicator").Text.Split('\n')[1].TrimEnd('%', '\r'));
                // Ch 2 at code 2400 reads differently from Ch 1, so the humidity must leave
                // saturation but stay within a plausible range.
                Assert.InRange(rh, 50, 99);
            }
        }

        [Fact]
        public void Job15_HumidityRigSwapsChannels2And3AndComputesHumidity()
        {
            using (var rig = new Rig(2012001))
            {
                // Ch2 (dry) and Ch4 equal, so row 3 (wet bulb, fed by Ch4) equals row 2
                rig.Codes(1500, 2000, 2500, 2000, 1500, 1500, 1500, 1500);
                rig.Open();
                // The label of row 2 shows that this serial number moves the wet bulb onto the
                // third row.
                Assert.Equal("T2 Wet Bulb", rig.Cell(1, 2));
                Assert.Equal(rig.Cell(2, 1), rig.Cell(2, 2));
                // Row 3 shows Ch 3's code 2500, which differs from the dry reading.
                Assert.NotEqual(rig.Cell(2, 1), rig.Cell(2, 3));
                Assert.Equal("100.0", rig.Cell(2, 4));
                double t = double.Parse(rig.Cell(2, 1)); // saturated: mg/L is the whole water content at T2 dry
                // The expected mg/L is computed from the dry temperature as the grid shows it, so
                // it is compared only to one decimal.
                Assert.Equal((3.3564E-06 * t * t * t * t + 8.58412E-05 * t * t * t + 0.0124591816 * t * t + 0.3082618495 * t + 4.9871944443).ToString("0.0"), rig.Cell(2, 5));
            }
        }

        [Fact]
        public void Job16_HeaterRelayOnTestUnit()
        {
            using (var rig = new Rig(2014002))
            {
                rig.Open();
                Assert.True(rig.Get<CheckBox>("Relay").Visible);
                Assert.True(rig.Get<CheckBox>("Heating").Visible);
                Assert.True(rig.Get<NumericUpDown>("ControlPoint").Visible);
                // Ch1 is above the control point (25 degC) while cooling: the relay goes on, then off
                Rig.Pump(3500);
                // Only the relay commands are kept, since other commands are logged between them.
                var relay = rig.Log.Where(l => l == "C0" || l == "C1").ToArray();
                Assert.Equal(new[] { "C0", "C1" }, relay.Take(2));
            }
        }

        [Fact]
        public void Job17_WatchdogResetsASilentUnit()
        {
            using (var rig = new Rig(0))
            {
                rig.Open();
                Assert.DoesNotContain("WDT event @", rig.Get<TextBox>("EventLog").Text);
                // With no unit answering, the watchdog must log an event within ten seconds.
                Rig.Pump(10000);
                Assert.Contains("WDT event @", rig.Get<TextBox>("EventLog").Text);
            }
        }

        [Fact]
        public void Job18_PT104ReferenceProbes()
        {
            using (var rig = new Rig(2014001))
            {
                rig.Start("pt104", Rig.PICOLink, 100, 110);
                // Mono never raises DataReceived: the test does that host's part, from the start of
                // the constructor on, whenever bytes wait on the PT-104's port.
                var form = (PrecTempMainForm)FormatterServices.GetUninitializedObject(typeof(PrecTempMainForm));
                var port = typeof(PrecTempMainForm).GetField("PICOBox", BindingFlags.NonPublic | BindingFlags.Instance);
                var raise = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
                // These event args are built once by reflection, because their constructor is not
                // public, and reused for every raise.
                var args = typeof(SerialDataReceivedEventArgs).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)[0]
                    .Invoke(new object[] { SerialData.Chars });
                new Thread(() =>
                {
                    // The thread is a background thread and stops when the form is disposed.
                    while (!form.IsDisposed)
                    {
                        try
                        {
                            var p = (SerialPort)port.GetValue(form);
                            if (p != null && p.IsOpen && p.BytesToRead > 0)
                                raise.Invoke(p, new[] { args });
                        }
                        catch { }
                        Thread.Sleep(5);
                    }
                }) { IsBackground = true }.Start();
                rig.Open(() =>
                {
                    // The constructor runs on the object the helper thread already watches, so no
                    // bytes sent during start-up go unhandled.
                    typeof(PrecTempMainForm).GetConstructor(Type.EmptyTypes).Invoke(form, null);
                    return form;
                });
                Assert.Contains("PICO PT-104 found", rig.Get<TextBox>("EventLog").Text);
                // The two probes add rows 8 and 9 to the eight channel rows.
                Assert.Equal(10, rig.Grid.Rows.Count);
                Assert.Equal("0.00", rig.Cell(2, 8));
                Assert.Equal("25.68", rig.Cell(2, 9));
                Assert.Equal(12.843, (double)rig.Get<NumericUpDown>("RefTemp").Value, 3);
                rig.Close();
                // Closing the form must also close the PT-104's port.
                Assert.False(((SerialPort)port.GetValue(form)).IsOpen);
            }
        }

        [Fact]
        public void Job19_CloseSavesAndTellsTheUnit()
        {
            using (var rig = new Rig(2014001))
            {
                rig.Open();
                rig.Close();
                Thread.Sleep(200);
                Assert.Equal(new[] { "C1", "43" }, rig.Log.Skip(rig.Log.Length - 2)); // relay off, then stop
            }
        }
    }
}
