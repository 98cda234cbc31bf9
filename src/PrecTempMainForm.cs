/*
 * Runs a Windows Forms monitor that reads temperature channels from a USB serial unit and, when it
 * answers, two more from a second serial device on PICOBox. It calibrates and smooths each reading
 * and shows it in a grid and a ZedGraph plot. The constructor probes both devices, sizes the
 * TempLog array from whether PICOBox streaming started, and starts three WinForms timers: a 1 ms
 * poll that decodes two-byte samples into TempLog entries, a 200 ms refresh that copies TempLog
 * values to the grid and graph, and a 500 ms watchdog. PICOBox frames arrive on the serial event
 * thread and feed the same UpdateChannel path. SerialNo, taken from the USB unit's reply, selects
 * the calibration source, conversion polynomial, channel labels and the extra humidity and heater
 * logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.IO.Ports;
using System.Threading;
using System.IO;
using Label = System.Windows.Forms.Label;


namespace PrecTempNS
{
    /// <summary>
    /// Main window; all device state, per-channel statistics and UI handlers live in this one class
    /// and share its fields without locking.
    /// </summary>
    public class PrecTempMainForm : Form
    {
        #region Form setup
        /// <summary>
        /// Graph control built in SetUpMainGraph; curve index i matches TempLog index i and grid
        /// row i.
        /// </summary>
        ZedGraphControl Z;
        /// <summary>
        /// One TempLog per channel: indexes 0 to 7 hold the USB unit's channels, and 8 and 9 hold
        /// PICOBox readings when streaming started.
        /// </summary>
        TempLog[] TL;
        /// <summary>
        /// Last PICOBox resistance and temperature, overwritten by each completed frame on channel
        /// 3.
        /// </summary>
        double Resistance;
        double Temperature;

        /// <summary>
        /// The order of the calls matters: SetUpPICO decides PICOSending before TL is sized, the
        /// graph must exist before SetUpTempGrid reads its curve colours, and ConnectToUSBModule
        /// must set SerialNo before SetUpTempLogArray picks a calibration source.
        /// </summary>
        public PrecTempMainForm()
        {
            InitializeComponent();
            // PICOBox_DataReceived runs on the serial port's worker thread and writes RefTemp, so
            // the cross-thread check is switched off for the whole process.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            // only required for the PICO device - Rx event is a function call
            // otherwise data reception is in the main polling timer
            PICOBox.DataReceived += new SerialDataReceivedEventHandler(PICOBox_DataReceived);
            // If the port cannot open or the device stays silent, PICOSending remains false and
            // only eight channels are set up.
            SetUpPICO();

            if (PICOSending)
                TL = new TempLog[10];
            else
                TL = new TempLog[8];

            SetUpMainGraph(); 
            ConnectToUSBModule();
            SetUpTempLogArray();
            SetUpTempGrid();
            SetUpTimerToCheckForUSBData();
            SetUpTimerForScreenRefresh();

            // Sends the mains-filter command and sets SampleTime; the designer checks Sample60Hz
            // by default, so SampleTime starts at the 60 Hz value.
            Sample50Hz_CheckedChanged(this, null);

            WatchDog.Interval = 500;
            WatchDog.Tick += new System.EventHandler(WatchDog_Tick);
            WatchDog.Enabled = true;

            #region Hardwired heater control and feedback - test mode only
            // This serial number shows the relay, set-point and heating controls and lets the
            // graph minimum go down to 5.
            if (SerialNo == 2014002)
            {
                Relay.Visible = true;
                ControlPoint.Visible = true;
                GraphMin.Minimum = 5;
                Heating.Visible = true;
            }
            #endregion
        }

        /// <summary>
        /// Restores saved channel names into column 1 and the graph on/off flags into column 6 for
        /// the first eight rows; OnOff must hold at least eight characters or indexing S throws.
        /// </summary>
        private void LoadLocations()
        {
            TempGrid[1, 0].Value = PrecisionTemp.Properties.Settings.Default.Ch1Name;
            TempGrid[1, 1].Value = PrecisionTemp.Properties.Settings.Default.Ch2Name;
            TempGrid[1, 2].Value = PrecisionTemp.Properties.Settings.Default.Ch3Name;
            TempGrid[1, 3].Value = PrecisionTemp.Properties.Settings.Default.Ch4Name;
            TempGrid[1, 4].Value = PrecisionTemp.Properties.Settings.Default.Ch5Name;
            TempGrid[1, 5].Value = PrecisionTemp.Properties.Settings.Default.Ch6Name;
            TempGrid[1, 6].Value = PrecisionTemp.Properties.Settings.Default.Ch7Name;
            TempGrid[1, 7].Value = PrecisionTemp.Properties.Settings.Default.Ch8Name;
            string S = PrecisionTemp.Properties.Settings.Default.OnOff;
            for (int i = 0; i < 8; i++)
                TempGrid[6, i].Value = S[i] == '1';
        }

        #endregion

        #region PICO support
        /// <summary>
        /// Handshake in three steps, each waiting 500 ms for PICOBox_DataReceived to set DataRxOK:
        /// an ident query expecting 5 bytes, a calibration read expecting 64 bytes, then a start
        /// command after which 5-byte frames stream in. A failure at any step sets NoReply, which
        /// also stops the receive loop.
        /// </summary>
        private void SetUpPICO()
        {
            try
            {
                PICOBox.Open();
            }
            catch (Exception)
            {
                // No port: return with NoReply still false and PICOSending false.
                return;
            }
            byte[] sendBuffer = { 3, 0 };

            PICOBox.Write(sendBuffer, 0, 2);
            ExpectedDataLength = 5;
            DataRxOK = false;

            // Delayms busy-waits on the UI thread while the receive event fills B and sets
            // DataRxOK from its own thread.
            Delayms(500);

            if (DataRxOK)
            {
                EventLog.AppendText("PICO PT-104 found");
                sendBuffer[0] = 1;
                PICOBox.Write(sendBuffer, 0, 1);
                ExpectedDataLength = 64;
                DataRxOK = false;
            }
            else
            {
                EventLog.AppendText("No connection to PICO");
                NoReply = true;
                return;
            }

            Delayms(500);

            if (DataRxOK)
            {
                for (int i = 0; i < 4; i++)
                {
                    // Each calibration word is four little-endian bytes starting at offset 18;
                    // CAL[1] to CAL[4] are filled and CAL[0] stays unused.
                    CAL[i + 1] = B[21 + i * 4] * 256 * 256 * 256 + B[20 + i * 4] * 256 * 256 + B[19 + i * 4] * 256 + B[18 + i * 4];
                }
            }
            else
            {
                EventLog.AppendText("CAL data Com problem");
                NoReply = true;
                return;
            }

            // From here ExpectedDataLength is 5 and PICOSending is true, so the receive handler
            // decodes frames instead of flagging DataRxOK.
            byte[] SendBuffer = new byte[2] {2,0x99};
            PICOBox.Write(SendBuffer, 0, 2);
            ExpectedDataLength = 5;
            DataRxOK = false;
            PICOSending = true;
        }

        /// <summary>
        /// Loops until NoReply or DataRxOK is set. During setup DataRxOK ends it after one full
        /// reply; while streaming DataRxOK is never set here, so the handler keeps reading every
        /// complete 5-byte frame until Dispose sets it.
        /// </summary>
        void PICOBox_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            while (!NoReply && !DataRxOK)
                if (PICOBox.BytesToRead >= ExpectedDataLength)
            {
                PICOBox.Read(B, 0, ExpectedDataLength);
                if (!PICOSending)
                    DataRxOK = true;

                if (PICOSending)
                {
                    // Low two bits of the first byte give the channel and the next two the mode;
                    // for example 0x0F gives Chan 3 and Mode 3, and 0x03 gives Chan 3 and Mode 0.
                    int Chan = B[0] & 3;
                    // The reading is four big-endian bytes, unlike the little-endian calibration
                    // words.
                    M[Chan] = B[1] * 256 * 256 * 256 + B[2] * 256 * 256 + B[3] * 256 + B[4];
                    int Mode = (B[0] & 0xC) >> 2;
                    if (Mode == 0 && Chan == 3)
                    {
                        // Only channel 3 completes a set, so M[0] to M[2] must already hold values
                        // from the same cycle; the result feeds TL[8] for mode 0 and TL[9] for
                        // mode 3.
                        Resistance = CAL[1] * (M[3] - M[2]) / (M[1] - M[0]) / 1000000;
                        Temperature = 0.0009989 * Resistance * Resistance + 2.35845287 * Resistance - 245.83250621; // Quad Fit
                        if (TL[8] != null) UpdateChannel(Temperature, 8);
                    }
                    if (Mode == 3 && Chan == 3)
                    {
                        Resistance = CAL[4] * (M[3] - M[2]) / (M[1] - M[0]) / 1000000;
                        Temperature = 0.0009989 * Resistance * Resistance + 2.35845287 * Resistance - 245.83250621; // Quad Fit
                        if (TL[9] != null)
                        {
                            UpdateChannel(Temperature, 9);
                            // The calibration reference follows the mean of the two PICOBox
                            // channels, so Calibrate_Click uses them as the reference when they
                            // stream.
                            RefTemp.Value = (decimal)(TL[8].Current + TL[9].Current) / 2;
                        }
                    }
                }
            }
        }
        #endregion 

        #region Helpers

        /// <summary>
        /// Spins for DT milliseconds: one DateTime tick is 100 ns, so DT * 10000 ticks is DT ms;
        /// the UI thread stays blocked the whole time.
        /// </summary>
        private void Delayms(int DT)
        {
            Int64 T1 = System.DateTime.Now.Ticks;
            do
            {

            } while (System.DateTime.Now.Ticks - T1 < DT * 10000);
        }

        /// <summary>
        /// Creates every TempLog, then loads gain M and offset B for the eight USB channels.
        /// </summary>
        private void SetUpTempLogArray()
        {
            for (int i = 0; i < TL.Length; i++)
                TL[i] = new TempLog();

            // Lower serial numbers, including the default 2000000 used when no unit is found, read
            // embedded resource files instead of asking the device.
            if (SerialNo < 2014000)
            {
                GetCalibrationDataOld2013();
            }
            else
            {
                USBWrite(new byte[] { 12 });     // Reqeust cal data string
                Thread.Sleep(300);
                string S = USBModule.ReadExisting(); // Get Cal data string
                // The reply holds sixteen numbers separated by 'R', alternating M and B per
                // channel; fewer fields make Info[i * 2] throw out of range.
                string[] Info = S.Split('R');
                for (int i = 0; i < 8; i++)
                {
                    TL[i].M = Convert.ToDouble(Info[i * 2]);
                    TL[i].B = Convert.ToDouble(Info[i * 2 + 1]);
                }
            }
        }

        /// <summary>
        /// needed for early units which had no cal data stored on the device
        /// </summary>
        private void GetCalibrationDataOld2013()
        {
            // Reads the embedded resource named after the serial number as sixteen lines, M then B
            // per channel, the same layout Calibrate_Click writes; any failure is swallowed and
            // leaves M and B at their defaults.
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            try
            {
                StreamReader sr = new StreamReader(assem.GetManifestResourceStream("PrecisionTemp." + SerialNo.ToString() + ".txt"));
                for (int j = 0; j < 8; j++)
                {
                    TL[j].M = Convert.ToDouble(sr.ReadLine());
                    TL[j].B = Convert.ToDouble(sr.ReadLine());
                }
                sr.Close();
            }
            catch { }
        }

        /// <summary>
        /// Any received byte resets SoftwareWDT to 1 in PollUSBModuleBuffer, so with data flowing
        /// it never climbs far; with none, twenty ticks of 500 ms (about 10 s) pass before command
        /// 5 is sent and the count restarts.
        /// </summary>
        private void WatchDog_Tick(object sender, EventArgs e)
        {
            // A count of 0 means a reset was just requested; command 4 is then sent once before
            // counting resumes.
            if (SoftwareWDT == 0)
                USBWrite(new byte[1] { 4 });
            SoftwareWDT++;
            if (SoftwareWDT > 20)
            {
                SoftwareWDT = 0;
                USBWrite(new byte[1] { 5 }); // MCLR the device
                EventLog.AppendText("WDT event @" + System.DateTime.Now.ToShortTimeString());
            }
        }

        /// <summary>
        /// Grid columns are 0 channel number, 1 location, 2 current, 3 max, 4 min, 5 average, 6
        /// graph on/off, 7 colour; one row per TempLog.
        /// </summary>
        void SetUpTempGrid()
        {
            TempGrid.Rows.Add(TL.Length);
            for (int i = 0; i < TL.Length; i++)
            {
                TempGrid[0, i].Value = (i + 1).ToString();
                TempGrid[6, i].Value = true; // graph on/off checkbox
                TempGrid[7, i].Value = Z.GraphPane.CurveList[i].Color.Name;
                TempGrid[7, i].Style.BackColor = Z.GraphPane.CurveList[i].Color;
            }
            TempGrid[7, 1].Value = "(Yellow)"; // cosmetic - obscure
            // Saved names are loaded first so the fixed labels below overwrite them for the listed
            // serial numbers.
            LoadLocations();

            // write in known channel content labels
            if (SerialNo == 2012001)
            {
                // On this unit rows 4 to 7 show computed humidity, time and water values written
                // by ScreenRefresh_Tick, not sensor readings.
                TempGrid[1, 0].Value = "T1 Chamber inlet";
                TempGrid[1, 1].Value = "T2 Dry (Delivered Gas)";
                TempGrid[1, 2].Value = "T2 Wet Bulb";
                TempGrid[1, 3].Value = "Room Ambient";
                TempGrid[1, 4].Value = "Tube outlet Relavive Humidity (%)";
                TempGrid[1, 5].Value = "Tube outlet Absolute Humidity (mg/L)";
                TempGrid[1, 6].Value = "Time (s)";
                TempGrid[1, 7].Value = "Estimated water output (ml)";
            }
            if (SerialNo == 2019001)
            {
                TempGrid[1, 0].Value = "Chamber Slug";
                TempGrid[1, 1].Value = "Room";
                TempGrid[1, 2].Value = "Sample";
                TempGrid[1, 3].Value = "Peltier Output";
                TempGrid[1, 4].Value = "";
                TempGrid[1, 5].Value = "";
                TempGrid[1, 6].Value = "";
                TempGrid[1, 7].Value = "";
            }
        }

        private void SetUpTimerForScreenRefresh()
        {
            ScreenRefresh.Interval = 200;
            ScreenRefresh.Tick += new EventHandler(ScreenRefresh_Tick);
            ScreenRefresh.Enabled = true;
        }

        private void SetUpTimerToCheckForUSBData()
        {
            // The poll drains everything waiting on each tick, so the interval only limits
            // latency, not throughput.
            USBPollTimer.Interval = 1;
            USBPollTimer.Tick += new EventHandler(PollUSBModuleBuffer);
            USBPollTimer.Enabled = true;
            USBWrite(new byte[1] { 5 }); // switch on faster periodic polling on device
        }

        /// <summary>
        /// Reads bytes until the receive buffer is empty; each completed two-byte sample becomes
        /// one calibrated update, and every sample, from any channel, advances the graph clock by
        /// SampleTime / 60 minutes and the elapsed-time counter by SampleTime seconds. Exceptions
        /// end the drain silently until the next tick.
        /// </summary>
        private void PollUSBModuleBuffer(Object sender, EventArgs e)
        {
            try
            {
                while (USBModule.BytesToRead != 0)
                {
                    SoftwareWDT = 1; // any reply from device is counted as a good comms
                    if (ExtractChannelAndData_ReturnTrueIfReady())
                    {
                        double T = ConvertToTemperature();
                        UpdateChannel(T, Channel);
                        GraphTime += SampleTime / 60;
                        WeightTime += SampleTime;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies gain and offset, seeds statistics on the first sample and afterwards smooths
        /// Current and tracks Max, Min and Ave. It is called from the poll timer for USB channels
        /// and from the serial event thread for PICOBox channels 8 and 9.
        /// </summary>
        private void UpdateChannel(double T, int Channel)
        {
            // Unit 2012001 has channels 2 and 3 exchanged, so its samples are swapped here before
            // indexing TL.
            if (SerialNo == 2012001 && Channel == 3)
                Channel = 2;
            else if (SerialNo == 2012001 && Channel == 2)
                Channel = 3;
            TempLog tl = TL[Channel];
            // Calibration mode skips M and B so that Calibrate_Click captures uncalibrated values.
            if (Channel < 8) // don't apply Cal to PICO inputs
                if (!CalModeOn)
                    T = T * tl.M + tl.B;
            // SampleCount 0 marks a fresh or reset channel: the next value sets Current, Max and
            // Min directly.
            if (tl.SampleCount == 0)
            {
                tl.Current = T;
                tl.Max = T;
                tl.Min = T;
                tl.SampleCount = 1;

                // to push the first logged temperature to the graph earlier than the next screen update
                if (GraphTime == 0)
                    Z.GraphPane.CurveList[Channel].AddPoint(0, T);
            }
            else
            {
                // A time constant in seconds for the exponential smoothing
                double TC = 0.4;    // this damps down the display
                // Weight of a new sample: at 50 Hz 0.000625 / 0.4 * 8 = 0.0125, at 60 Hz about
                // 0.0103, so each sample moves Current by roughly 1 percent of the difference.
                double FilterC = SampleTime / TC * 8;
                if (Channel < 8)
                    tl.Current = T * FilterC + tl.Current * (1 - FilterC);
                else
                    tl.Current = T * 0.25 + tl.Current * 0.75;
                if (tl.Current > tl.Max)
                {
                    tl.Max = tl.Current;
                    // For unit 2012001 a new maximum on channel 1 also copies the current humidity
                    // cells into the Max column, so both humidity maxima stay aligned with it.
                    if (SerialNo == 2012001)  // mark Max of the humidities at the same time
                        if (Channel == 1)
                        {
                            TempGrid[3, 4].Value = TempGrid[2, 4].Value;
                            TempGrid[3, 5].Value = TempGrid[2, 5].Value;
                        }
                }
                if (tl.Current < tl.Min)
                    tl.Min = tl.Current;
                double Count = tl.SampleCount;
                // Running mean with Count as the number of earlier samples; while Count is below
                // 1000 the block below overwrites Ave, Max and Min with Current, so the statistics
                // only start to accumulate after 1000 samples.
                tl.Ave = ((Count - 1) / Count) * tl.Ave + tl.Current / Count;
                if (Count < 1000)
                {
                    tl.Ave = tl.Current;
                    tl.Max = tl.Current;
                    tl.Min = tl.Current;
                }
                tl.SampleCount++;
            }
        }

        /// <summary>
        /// Call once per available byte; USBDataCounter keeps the position in the two-byte frame
        /// across calls and timer ticks. For example 0x3A then 0x10 gives Channel 3 and USBData 0xA
        /// * 256 + 16 = 2576.
        /// </summary>
        private bool ExtractChannelAndData_ReturnTrueIfReady()
        {
            if (USBDataCounter == 0)
            {                                       // Each sample arrives as two Bytes
                int S = USBModule.ReadByte();  // First Byte: channel and high data bits
                Channel = (S & 0xF0) >> 4;         // The channel (T1,T2, etc) read is in the upper 4 bits
                USBData = (S & 0x0F) * 256;       // The Most Significant 4 bits of Data
            }
            if (USBDataCounter == 1)
                USBData += USBModule.ReadByte();   // The Least Sgnificant Byte
            USBDataCounter++;
            if (USBDataCounter == 2)
            {
                USBDataCounter = 0;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Converts the 12-bit count (0 to 4095) to a temperature with a polynomial chosen by
        /// SerialNo; the tests run in order, so 2013001 and the default 2000000 fall to the cubic
        /// fit.
        /// </summary>
        private double ConvertToTemperature()
        {
            double T = USBData;
            if (SerialNo == 2012001)
            {
                T = -1.118969E-14 * T * T * T * T - 2.833069E-11 * T * T * T + 2.856246E-07 * T * T - 0.01014595 * T + 50.61934; // Quartic Fit
                return T;
            }
            else if (SerialNo == 2013002)
            {
                T = -1.029E-14 * T * T * T * T - 2.833418E-11 * T * T * T + 2.9359876552E-07 * T * T - 0.0100630725698 * T + 50.89545; 
                return T;
            }
            else if (SerialNo >= 2013003)
            {
                T = -1.028547E-14 * T * T * T * T - 2.833418E-11 * T * T * T + 2.935988E-07 * T * T - 0.01006307 * T + 50.89545;
                return T;
            }
            else
            {
                T = -5.163963E-11 * T * T * T + 3.990701E-07 * T * T - 0.008703804 * T + 51.75063; // Cubic Fit
                return T;
            }
        }

        /// <summary>
        /// Every 200 ms, once channel 0 has over 200 samples, copies each TempLog into its grid row
        /// and, for rows whose column 6 box is ticked, appends a graph point. It then runs the
        /// relay logic, the humidity figures for the units that need them, redraws, and saves names
        /// every 50 ticks.
        /// </summary>
        private void ScreenRefresh_Tick(object sender, EventArgs e)
        {
            int ChLimit = 7; // more than the actual number to allow exclusion of unused higher number channels
            if (SerialNo == 2013001)
                ChLimit = 7;
            if (SerialNo >= 2013002)
                ChLimit = 7;
            if (SerialNo == 2012001)
                ChLimit = 3;
            // Loop bounds are inclusive: ChLimit 3 shows rows 0 to 3, 7 shows the eight USB rows
            // and 9 adds both PICOBox rows.
            if (PICOSending)
                ChLimit = 9;

            if (TL[0].SampleCount > 200) // don't do anything until the averages are up to speed
            {
                for (int i = 0; i < ChLimit + 1; i++)
                {
                    TempLog tl = TL[i];
                    TempGrid[2, i].Value = tl.Current.ToString("0.00");
                    TempGrid[3, i].Value = tl.Max.ToString("0.00");
                    TempGrid[4, i].Value = tl.Min.ToString("0.00");
                    TempGrid[5, i].Value = tl.Ave.ToString("0.000");
                    if ((bool)TempGrid[6,i].Value)
                        if (GraphTime < (double)GraphScaleTime.Value * 2)
                            Z.GraphPane.CurveList[i].AddPoint(GraphTime, tl.Current);
                }

                #region Hardwired heater control and feedback - test mode only
                // HeaterCounter cycles every 15 ticks (3 s). The relay may switch on only at tick
                // 10 and is always forced off at tick 15, so it is on for at most 1 s per cycle;
                // it turns off early when the temperature crosses the band of 0.01 either side of
                // the set point.
                if (SerialNo == 2012001 || SerialNo == 2014002)
                {
                    double CP = (double)ControlPoint.Value;
                    double HP = 0.01;
                    HeaterCounter++;
                    if (!Heating.Checked) // Cooling
                    {
                        if (TL[0].Current > CP + HP)
                            if (HeaterCounter == 10)
                                Relay.Checked = true;
                        if (TL[0].Current < CP - HP)
                            Relay.Checked = false;
                    }
                    if (Heating.Checked) // Heating
                    {
                        if (TL[0].Current > CP + HP)
                            Relay.Checked = false;
                        if (TL[0].Current < CP - HP)
                            if (HeaterCounter == 10)
                                Relay.Checked = true;
                    }
                    if (HeaterCounter == 15)
                    {
                        HeaterCounter = 0;
                        Relay.Checked = false;
                    }
                }
                #endregion
                ///////// Humidity Calcs
                if (SerialNo == 2012001)
                {
                    // Humidity is computed from the grid text, which holds values rounded to two
                    // decimals; T1 is dry bulb, T2 wet bulb.
                    double T1 = Convert.ToDouble(TempGrid[2, 1].Value);
                    double T2 = Convert.ToDouble(TempGrid[2, 2].Value);
                    double Ew1 = 6.112 * Math.Exp((17.67 * T1) / (243.5 + T1));
                    double Ew2 = 6.112 * Math.Exp((17.67 * T2) / (243.5 + T2));
                    // E is the wet-bulb saturation pressure minus a term growing with the dry-wet
                    // difference; dividing by the dry-bulb saturation pressure Ew1 gives relative
                    // humidity H in percent.
                    double E = Ew2 - 0.00066 * (1 + 0.00115 * T2) * (T1 - T2) * 1013;
                    double H = (E / Ew1) * 100;
                    
                    double Ci = 3.3564E-06 * T1 * T1 * T1 * T1 + 8.58412E-05 * T1 * T1 * T1 + 0.0124591816 * T1 * T1 + 0.3082618495 * T1 + 4.9871944443; // volume of water in 1m^3
                    double ICi = ((E / Ew1) * Ci);
                    TempGrid[2, 4].Value = H.ToString("0.0");
                    TempGrid[2, 5].Value = ICi.ToString("0.0");
                    // At one tick per 200 ms, a tick is 1/300 min; FlowRate (L/min) times ICi
                    // (mg/L) over 1/300 min gives mg, and the further /1000 gives g, so the
                    // divisor is 300 * 1000.
                    WaterOutput += (double)FlowRate.Value * ICi / 300000;
                    TempGrid[2, 6].Value = WeightTime.ToString("0.0");
                    TempGrid[2, 7].Value = WaterOutput.ToString("0.00");
                    if ((bool)TempGrid[6, 7].Value)
                        Z.GraphPane.CurveList[5].AddPoint(GraphTime, ICi);
                }
                // Uses grid rows 0 and 1 as dry and wet bulb with the same formulas as above.
                if (RHIndicator.Visible)
                {
                    double T1 = Convert.ToDouble(TempGrid[2, 0].Value);
                    double T2 = Convert.ToDouble(TempGrid[2, 1].Value);
                    double Ew1 = 6.112 * Math.Exp((17.67 * T1) / (243.5 + T1));
                    double Ew2 = 6.112 * Math.Exp((17.67 * T2) / (243.5 + T2));
                    double E = Ew2 - 0.00066 * (1 + 0.00115 * T2) * (T1 - T2) * 1013;
                    double H = (E / Ew1) * 100;

                    double Ci = 3.3564E-06 * T1 * T1 * T1 * T1 + 8.58412E-05 * T1 * T1 * T1 + 0.0124591816 * T1 * T1 + 0.3082618495 * T1 + 4.9871944443; // volume of water in 1m^3
                    double ICi = ((E / Ew1) * Ci);
                    RHIndicator.Text = T1.ToString("0.0") + "°C\r\n" + H.ToString("0.0") + "%\r\n" + ICi.ToString("0.0") + "mg/L";
                }



                Z.Invalidate();

                UpdateCounter++;
                if (UpdateCounter == 50) // save every 10 sec
                {
                    UpdateCounter = 0;
                    SaveLocations();
                }
            }
        }

        /// <summary>
        /// Tries each serial port in turn: opens it, sends the serial-number request, waits 5 ms
        /// and accepts the port only if the reply starts with "MPTU". The seven characters after
        /// the prefix become SerialNo when the reply is longer than 11 characters. If no port
        /// answers, a warning is shown, SerialNo stays at its default and USBWrite then sends
        /// nothing.
        /// </summary>
        private void ConnectToUSBModule()
        {
            string[] Ports = SerialPort.GetPortNames();
            foreach (string P in Ports)
            {
                USBModule.PortName = P;
                try
                {
                    USBModule.Open();
                    USBWrite(new byte[1] { 0xAA }); // GET SERIAL NUMBER
                    long T1 = DateTime.Now.Ticks;
                    do
                    {
                    } while (DateTime.Now.Ticks < T1 + 50000);  // Wait 5 msec
                    string S = USBModule.BytesToRead > 0 ? USBModule.ReadExisting() : null;
                    if (S != null)
                        if (S.Length > 4)
                            if (S.Substring(0, 4) == "MPTU")
                            {
                                if (S.Length > 11)
                                    SerialNo = Convert.ToInt32(S.Substring(4, 7));
                                EventLog.AppendText("DORVORIX Precision Temp s/n " + SerialNo.ToString() + " detected.");
                                return;
                            }
                    // A port that does not answer is closed so the loop can reuse USBModule for
                    // the next name.
                    if (USBModule.IsOpen)
                        USBModule.Close();
                }
                catch
                {
                }
            }

            MessageBox.Show("Unable to find DORVORIX's Precision Temperature USB Unit \n \n   Software will now run simulation mode \n \n   If the Unit is connected to a USB port: \n   - close DORVORIX software\n   - disconnect the Unit from the USB port\n   - reconnect the Unit to the USB port\n     (if it is a new USB port, allow the PC time to recognize)\n   - then restart DORVORIX software \n \nIf the problem remains please email equipment@dorvorix.example"
                            , "Warning");
        }
        #region Graph setup
        /// <summary>
        /// Builds ten curves whose colours and order define the channel colours shown in the grid,
        /// then sets the axes; the Y range set here is replaced at once by GraphMax_ValueChanged
        /// from the spin boxes.
        /// </summary>
        private void SetUpMainGraph()
        {
            Z = new ZedGraphControl();
            this.Controls.Add(Z);
            Z.Location = new System.Drawing.Point(10, 10);
            Z.Size = new System.Drawing.Size(1100, 350);
            Z.ScrollGrace = 0;
            Z.ScrollMaxX = 0;
            Z.ScrollMaxY = 0;
            Z.ScrollMaxY2 = 0;
            Z.ScrollMinX = 0;
            Z.ScrollMinY = 0;
            Z.ScrollMinY2 = 0;

            GraphPane GP = Z.GraphPane;

            GP.AddCurve("", new PointPairList(), Color.Gray, SymbolType.None);
            GP.AddCurve("", new PointPairList(), Color.DarkGoldenrod, SymbolType.None);
            GP.AddCurve("", new PointPairList(), Color.Blue, SymbolType.None);
            GP.AddCurve("", new PointPairList(), Color.Green, SymbolType.None);
            GP.AddCurve("", new PointPairList(), Color.Orange, SymbolType.None);
            GP.AddCurve("", new PointPairList(), Color.Red, SymbolType.None);
            GP.AddCurve("", new PointPairList(), Color.Purple, SymbolType.None);
            GP.AddCurve("", new PointPairList(), Color.Brown, SymbolType.None);
            GP.AddCurve("", new PointPairList(), Color.Chocolate, SymbolType.None);
            GP.AddCurve("", new PointPairList(), Color.Crimson, SymbolType.None);

            GP.Title.Text = "Temperature";
            GP.YAxis.Title.Text = "degC";
            GP.XAxis.Title.Text = "Time (min)";

            // Time bar settings
            double Tb = (double)GraphScaleTime.Value;
            Axis X = Z.GraphPane.XAxis;
            X.Scale.Max = Tb;
            X.Scale.FormatAuto = false;
            X.Scale.Format = "0";
            X.Scale.MajorStep = 5;
            X.Scale.MinorStep = 1;
            X.Scale.MajorStepAuto = true;
            X.MinorGrid.IsVisible = false;
            X.MajorGrid.IsVisible = true;
            X.MajorGrid.DashOff = 0;
            X.MajorGrid.DashOn = 10;
            X.MajorGrid.Color = Color.Pink;

            Axis Y = Z.GraphPane.YAxis;
            Y.Scale.Max = 45;
            Y.Scale.Min = 25;
            Y.Scale.MajorStep = 1;
            Y.Scale.MinorStep = 1;
            Y.MinorGrid.IsVisible = false;
            Y.MajorGrid.IsVisible = true;
            Y.MajorGrid.Color = Color.Pink;
            Y.IsAxisSegmentVisible = false;
            Y.MajorGrid.DashOff = 0;
            Y.MajorGrid.DashOn = 10;
            GraphMax_ValueChanged(this, null); // Forces the Y axis range and step size

        }
        #endregion 
        #endregion

        #region USB device comms
        /// <summary>
        /// Does nothing while the port is closed, so every command is silently dropped in
        /// simulation mode.
        /// </summary>
        private void USBWrite(byte[] B)
        {
            if (USBModule.IsOpen)
            {
                try
                {
                    // Under Mono the serial stream's BeginWrite takes no new write until the last
                    // one is ended, so the write is plain and each command goes out in order.
                    // Errors are ignored.
                    USBModule.Write(B, 0, B.Length);
                }
                catch { }
            }
        }
        #endregion

        #region User Interface
        /// <summary>
        /// With two radio buttons in one panel, this single handler fires on both check and uncheck
        /// of Sample50Hz and so covers either choice. It sends the device filter setting and sets
        /// SampleTime, which drives both the smoothing weight and the graph clock.
        /// </summary>
        private void Sample50Hz_CheckedChanged(object sender, EventArgs e)
        {
            if (Sample50Hz.Checked)
                USBWrite(new byte[] { 6, 0xF1, 100 });  // Mains noise reduction setting - 100/50 = 2 
            if (Sample60Hz.Checked)
                USBWrite(new byte[] { 6, 0xF3, 213 });  // Mains noise reduction setting - 213/60 = 3 

            if (Sample50Hz.Checked)
                SampleTime = 0.625E-3;
            if (Sample60Hz.Checked)
                SampleTime = 0.0005154639175257732;
        }

        /// <summary>
        /// Writes the current value of the eight USB channels to EventLog and copies that text to
        /// the clipboard.
        /// </summary>
        private void SampleButtonClick(object sender, EventArgs e)
        {
            EventLog.Clear();
            EventLog.AppendText("Sample @ " + System.DateTime.Now.ToLongTimeString() + ": \n");
            for (int i = 0; i < 8; i++)
                EventLog.AppendText("#" + (i + 1).ToString() + ": " + TL[i].Current.ToString("0.000") + "\n");
            TempGrid.ClearSelection();
            Clipboard.SetText(EventLog.Text);
        }

        /// <summary>
        /// The poll timer is paused while SampleCount is zeroed so no sample lands mid-reset; the
        /// next sample reseeds each channel, and the screen stays frozen until channel 0 passes 200
        /// samples again.
        /// </summary>
        private void ResetStoredData_Click(object sender, EventArgs e)
        {
            USBPollTimer.Enabled = false;
            for (int i = 0; i < TL.Length; i++)
                TL[i].SampleCount = 0;
            WaterOutput = 0;
            USBPollTimer.Enabled = true;
        }

        /// <summary>
        /// Picks grid steps from the span in minutes: under 5 gives 1 and 0.25, under 11 gives 1
        /// and 0.5, otherwise 5 and 1, so a 30 minute span uses major steps of 5.
        /// </summary>
        private void GraphScaleTime_ValueChanged(object sender, EventArgs e)
        {
            double T = (double)GraphScaleTime.Value;
            Z.GraphPane.XAxis.Scale.Max = T;
            double MaxStep = 10;
            double MinStep = 1;
            if (T < 5)
            {
                MaxStep = 1;
                MinStep = 0.25;
            }
            else if (T < 11)
            {
                MaxStep = 1;
                MinStep = 0.5;
            }
            else
            {
                MaxStep = 5;
                MinStep = 1 ;
            }
            Z.GraphPane.XAxis.Scale.MajorStep = MaxStep;
            Z.GraphPane.XAxis.Scale.MinorStep = MinStep;
        }

        /// <summary>
        /// Keeps the Y span at least 1 degree and picks the major step from the span as entered: 20
        /// to 40 gives step 1, 20.5 to 22 gives 0.1. Writing GraphMin raises its ValueChanged,
        /// which re-enters this method with the corrected range.
        /// </summary>
        private void GraphMax_ValueChanged(object sender, EventArgs e)
        {
            double Max = (double)GraphMax.Value;
            double Min = (double)GraphMin.Value;
            double TotalD = Max - Min;
            if (TotalD < 1)
            {
                Min = Max - 1;
                GraphMin.Value = (decimal)Min;
            }
            Z.GraphPane.YAxis.Scale.Max = Max;
            Z.GraphPane.YAxis.Scale.Min = Min;
            double Step = 1;
            if (TotalD < 5)
                Step = 0.5;
            if (TotalD < 3)
                Step = 0.2;
            if (TotalD < 2)
                Step = 0.1;
            Z.GraphPane.YAxis.Scale.MajorStep = Step;
        }

        private void GraphMin_ValueChanged(object sender, EventArgs e)
        {
            GraphMax_ValueChanged(this, null);
        }

        /// <summary>
        /// Clears all ten curves and restarts the graph clock; the curve count is fixed by
        /// SetUpMainGraph.
        /// </summary>
        private void ResetGraph_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 10; i++)
            {
                Z.GraphPane.CurveList[i].Clear();
            }
            GraphTime = 0;
            Z.Invalidate();
        }

        /// <summary>
        /// Two-point calibration per USB channel, meant to run with calibration mode on. The first
        /// press stores Raw1 and Ref1; later presses store Raw2 and Ref2 and solve the line. For
        /// example Raw1 30.10 at Ref1 30.00 and Raw2 40.30 at Ref2 40.00 give M = 10 / 10.2 =
        /// 0.98039 and B = 30.00 - 0.98039 * 30.10 = 0.4902.
        /// </summary>
        private void Calibrate_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 8; i++)
            {
                TempLog tl = TL[i];
                if (tl.Raw1 == 0)
                {
                    tl.Raw1 = tl.Current;
                    tl.Ref1 = (double)RefTemp.Value;
                }
                else
                {
                    tl.Raw2 = tl.Current;
                    tl.Ref2 = (double)RefTemp.Value;
                    tl.M = (tl.Ref2 - tl.Ref1) / (tl.Raw2 - tl.Raw1);
                    tl.B = tl.Ref1 - tl.M * tl.Raw1;
                }
            }
            // Writes M then B for every TempLog, five decimals each, to CALDATA.txt in the working
            // folder, the layout GetCalibrationDataOld2013 reads.
            using (StreamWriter TW = new StreamWriter("CALDATA.txt"))
                for (int i = 0; i < TL.Length; i++)
                {
                    TW.WriteLine(TL[i].M.ToString("0.00000"));
                    TW.WriteLine(TL[i].B.ToString("0.00000"));
                }
        }

        /// <summary>
        /// Shows the calibration controls and sets CalModeOn, which makes UpdateChannel skip M and
        /// B.
        /// </summary>
        private void CalMode_CheckedChanged(object sender, EventArgs e)
        {
            bool CalP = CalMode.Checked;
            Calibrate.Visible = CalP;
            RefTemp.Visible = CalP;
            RefTempLabel.Visible = CalP;
            CalModeOn = CalP;
        }

        private void CopyTable_Click(object sender, EventArgs e)
        {
            TempGrid.SelectAll();
            DataObject D = TempGrid.GetClipboardContent();
            Clipboard.SetDataObject(D, true);
            TempGrid.ClearSelection();
        }

        private void FlowReset_Click(object sender, EventArgs e)
        {
            WaterOutput = 0;
            WeightTime = 0;
        }

        private void Relay_CheckedChanged(object sender, EventArgs e)
        {
            if (!Relay.Checked)
                USBWrite(new byte[1] { 0xC1 }); // Turns Relay Off
            if (Relay.Checked)
                USBWrite(new byte[1] { 0xC0 }); // Turns Relay On
        }

        private void ControlPoint_ValueChanged(object sender, EventArgs e)
        {

        }

        private void ClearLocationsButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 8; i++)
                TempGrid[1, i].Value = "";
        }

        /// <summary>
        /// Persists the eight names and an eight-character string of '1' and '0' from column 6 that
        /// LoadLocations reads back; a non-string location cell makes the cast throw.
        /// </summary>
        private void SaveLocations()
        {
            PrecisionTemp.Properties.Settings.Default.Ch1Name = (string)TempGrid[1, 0].Value;
            PrecisionTemp.Properties.Settings.Default.Ch2Name = (string)TempGrid[1, 1].Value;
            PrecisionTemp.Properties.Settings.Default.Ch3Name = (string)TempGrid[1, 2].Value;
            PrecisionTemp.Properties.Settings.Default.Ch4Name = (string)TempGrid[1, 3].Value;
            PrecisionTemp.Properties.Settings.Default.Ch5Name = (string)TempGrid[1, 4].Value;
            PrecisionTemp.Properties.Settings.Default.Ch6Name = (string)TempGrid[1, 5].Value;
            PrecisionTemp.Properties.Settings.Default.Ch7Name = (string)TempGrid[1, 6].Value;
            PrecisionTemp.Properties.Settings.Default.Ch8Name = (string)TempGrid[1, 7].Value;
            string S = "";
            for (int i = 0; i < 8; i++)
                if ((bool)TempGrid[6, i].Value)
                    S += "1";
                else
                    S += "0";
            PrecisionTemp.Properties.Settings.Default.OnOff = S;
            PrecisionTemp.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Flips the stored bool at once so ScreenRefresh_Tick and SaveLocations see the change
        /// without waiting for the cell edit to commit.
        /// </summary>
        private void TempGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (((DataGridView)sender).CurrentCell.ColumnIndex == 6)
                ((DataGridView)sender).CurrentCell.Value = !(bool)((DataGridView)sender).CurrentCell.Value;
        }

        private void ShowHumid_CheckedChanged(object sender, EventArgs e)
        {
            RHIndicator.Visible = ShowHumid.Checked;
        }





        #endregion
        #region Main variables
        /// <summary>
        /// Also chooses the calibration source, conversion polynomial, channel swap, fixed labels
        /// and the heater and humidity logic.
        /// </summary>
        int SerialNo = 2000000; // Needed for a 'pure software simulation mode'
        System.Windows.Forms.Timer USBPollTimer = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer ScreenRefresh = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer WatchDog = new System.Windows.Forms.Timer();
        int SoftwareWDT = 0; // A device reset is requested if there is no USB exchange for 20 watchdog intervals
        /// <summary>
        /// Counts refresh ticks from 0 to 15 for the relay cycle.
        /// </summary>
        int HeaterCounter = 0;
        /// <summary>
        /// Position within the two-byte USB sample: 0 expects the first byte, 1 the second.
        /// </summary>
        int USBDataCounter = 0;
        int USBData = 0;
        int Channel = 0;
        /// <summary>
        /// Graph x position in minutes, advanced per decoded sample.
        /// </summary>
        double GraphTime = 0;
        /// <summary>
        /// Seconds per sample, set only by Sample50Hz_CheckedChanged.
        /// </summary>
        double SampleTime = 0;
        /// <summary>
        /// Elapsed seconds shown in grid row 6 for unit 2012001; cleared by FlowReset.
        /// </summary>
        double WeightTime = 0;

        bool CalModeOn = false;
        #endregion
        #region PICO variables
        /// <summary>
        /// Shared receive buffer for PICOBox; the largest read is the 64-byte calibration block.
        /// </summary>
        byte[] B = new byte[100];
        int ExpectedDataLength = 0;
        /// <summary>
        /// Set by the receive handler when a setup reply is complete; cleared before each request.
        /// </summary>
        bool DataRxOK = false;
        /// <summary>
        /// Set when a setup step times out; also stops the receive loop.
        /// </summary>
        bool NoReply = false;
        /// <summary>
        /// Calibration words by input, indexes 1 to 4 used.
        /// </summary>
        float[] CAL = new float[5];
        /// <summary>
        /// Latest raw readings for PICOBox channels 0 to 3, combined when channel 3 arrives.
        /// </summary>
        float[] M = new float[4];
        bool PICOSending = false;
        #endregion

        /// <summary>
        /// Accumulated estimate updated every refresh tick for unit 2012001, cleared by
        /// ResetStoredData and FlowReset.
        /// </summary>
        double WaterOutput = 0;
        int UpdateCounter = 0;

        private System.ComponentModel.IContainer components = null;

        #region Dispose()
        /// <summary>
        /// On disposal saves names, sends relay off, ends the PICOBox receive loop by setting
        /// DataRxOK and closes that port, then sends command 67 before releasing components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                SaveLocations();
                USBWrite(new byte[1] { 0xC1 }); // Turns Relay Off
                if (PICOSending)
                {
                    DataRxOK = true; // kill the delayms function
                    PICOBox.RtsEnable = false;
                    PICOBox.DiscardInBuffer();
                    PICOBox.Close();
                }
                USBWrite(new byte[1] { 67 });
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Main TempLog class
        /// <summary>
        /// Per-channel state: smoothed Current, statistics, gain M and offset B applied as T * M +
        /// B, two calibration points, and a sample count; Raw1 equal to 0 means the first
        /// calibration point has not been taken yet.
        /// </summary>
        private class TempLog
        {
            public double Current;  // More clarity for the fields than a bunch of arrays
            public double Max;
            public double Min;
            public double Ave;
            public double M;        // Offset and gain adjustments for each sensor within the unit
            public double B;        // B is the temperature offset.  B = Tref - M*Traw
            public double Ref1 = 0; // used for calibration
            public double Raw1 = 0;
            public double Ref2 = 0;
            public double Raw2 = 0;
            public int SampleCount = 0;     // to track the initialization phase at start up.
        }
        #endregion

        #region Codegen
        /// <summary>
        /// Designer layout; GraphScaleTime, GraphMax and GraphMin defaults of 30, 40 and 20 set the
        /// initial axes, and PICOBox gets its port name, baud rate and RTS here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrecTempMainForm));
            this.USBModule = new System.IO.Ports.SerialPort(this.components);
            this.EventLog = new System.Windows.Forms.TextBox();
            this.Sample50Hz = new System.Windows.Forms.RadioButton();
            this.Sample60Hz = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SampleButton = new System.Windows.Forms.Button();
            this.ResetStoredData = new System.Windows.Forms.Button();
            this.GraphScaleTime = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.GraphMax = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.GraphMin = new System.Windows.Forms.NumericUpDown();
            this.TempGrid = new System.Windows.Forms.DataGridView();
            this.Ch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Loc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Current = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Max = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Min = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GrOn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColorOfGraph = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResetGraph = new System.Windows.Forms.Button();
            this.Calibrate = new System.Windows.Forms.Button();
            this.RefTemp = new System.Windows.Forms.NumericUpDown();
            this.CalMode = new System.Windows.Forms.CheckBox();
            this.RefTempLabel = new System.Windows.Forms.Label();
            this.PICOBox = new System.IO.Ports.SerialPort(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.CopyTable = new System.Windows.Forms.Button();
            this.FlowRate = new System.Windows.Forms.NumericUpDown();
            this.FlowRateLabel = new System.Windows.Forms.Label();
            this.FlowReset = new System.Windows.Forms.Button();
            this.StartWeight = new System.Windows.Forms.NumericUpDown();
            this.EndWeight = new System.Windows.Forms.NumericUpDown();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.Relay = new System.Windows.Forms.CheckBox();
            this.ControlPoint = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.Heating = new System.Windows.Forms.CheckBox();
            this.RHIndicator = new System.Windows.Forms.TextBox();
            this.ClearLocationsButton = new System.Windows.Forms.Button();
            this.ShowHumid = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GraphScaleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TempGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlowRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlPoint)).BeginInit();
            this.SuspendLayout();
            // 
            // EventLog
            // 
            this.EventLog.AcceptsReturn = true;
            this.EventLog.AcceptsTab = true;
            this.EventLog.Location = new System.Drawing.Point(13, 427);
            this.EventLog.Multiline = true;
            this.EventLog.Name = "EventLog";
            this.EventLog.Size = new System.Drawing.Size(136, 198);
            this.EventLog.TabIndex = 0;
            // 
            // Sample50Hz
            // 
            this.Sample50Hz.AutoSize = true;
            this.Sample50Hz.Location = new System.Drawing.Point(3, 3);
            this.Sample50Hz.Name = "Sample50Hz";
            this.Sample50Hz.Size = new System.Drawing.Size(50, 18);
            this.Sample50Hz.TabIndex = 1;
            this.Sample50Hz.Text = "50Hz";
            this.Sample50Hz.UseVisualStyleBackColor = true;
            this.Sample50Hz.CheckedChanged += new System.EventHandler(this.Sample50Hz_CheckedChanged);
            // 
            // Sample60Hz
            // 
            this.Sample60Hz.AutoSize = true;
            this.Sample60Hz.Checked = true;
            this.Sample60Hz.Location = new System.Drawing.Point(3, 28);
            this.Sample60Hz.Name = "Sample60Hz";
            this.Sample60Hz.Size = new System.Drawing.Size(50, 18);
            this.Sample60Hz.TabIndex = 1;
            this.Sample60Hz.TabStop = true;
            this.Sample60Hz.Text = "60Hz";
            this.Sample60Hz.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Sample60Hz);
            this.panel1.Controls.Add(this.Sample50Hz);
            this.panel1.Location = new System.Drawing.Point(10, 645);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(89, 54);
            this.panel1.TabIndex = 2;
            // 
            // SampleButton
            // 
            this.SampleButton.Location = new System.Drawing.Point(16, 397);
            this.SampleButton.Name = "SampleButton";
            this.SampleButton.Size = new System.Drawing.Size(109, 24);
            this.SampleButton.TabIndex = 4;
            this.SampleButton.Text = "Sample (copy)";
            this.SampleButton.UseVisualStyleBackColor = true;
            this.SampleButton.Click += new System.EventHandler(this.SampleButtonClick);
            // 
            // ResetStoredData
            // 
            this.ResetStoredData.Location = new System.Drawing.Point(876, 435);
            this.ResetStoredData.Name = "ResetStoredData";
            this.ResetStoredData.Size = new System.Drawing.Size(105, 24);
            this.ResetStoredData.TabIndex = 8;
            this.ResetStoredData.Text = "Reset Data";
            this.ResetStoredData.UseVisualStyleBackColor = true;
            this.ResetStoredData.Click += new System.EventHandler(this.ResetStoredData_Click);
            // 
            // GraphScaleTime
            // 
            this.GraphScaleTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GraphScaleTime.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.GraphScaleTime.Location = new System.Drawing.Point(926, 509);
            this.GraphScaleTime.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.GraphScaleTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.GraphScaleTime.Name = "GraphScaleTime";
            this.GraphScaleTime.Size = new System.Drawing.Size(84, 29);
            this.GraphScaleTime.TabIndex = 9;
            this.GraphScaleTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.GraphScaleTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.GraphScaleTime.ValueChanged += new System.EventHandler(this.GraphScaleTime_ValueChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(1016, 511);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 24);
            this.label15.TabIndex = 6;
            this.label15.Text = "min";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(873, 509);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(47, 28);
            this.label16.TabIndex = 6;
            this.label16.Text = "Graph \r\nDuration";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(873, 546);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(51, 28);
            this.label17.TabIndex = 6;
            this.label17.Text = "Graph \r\nMaximum";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(1016, 548);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(29, 24);
            this.label18.TabIndex = 6;
            this.label18.Text = "°C";
            // 
            // GraphMax
            // 
            this.GraphMax.DecimalPlaces = 1;
            this.GraphMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GraphMax.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.GraphMax.Location = new System.Drawing.Point(926, 546);
            this.GraphMax.Maximum = new decimal(new int[] {
            52,
            0,
            0,
            0});
            this.GraphMax.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.GraphMax.Name = "GraphMax";
            this.GraphMax.Size = new System.Drawing.Size(84, 29);
            this.GraphMax.TabIndex = 9;
            this.GraphMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.GraphMax.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.GraphMax.ValueChanged += new System.EventHandler(this.GraphMax_ValueChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(873, 583);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(47, 28);
            this.label19.TabIndex = 6;
            this.label19.Text = "Graph \r\nMinimum";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(1016, 586);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(29, 24);
            this.label20.TabIndex = 6;
            this.label20.Text = "°C";
            // 
            // GraphMin
            // 
            this.GraphMin.DecimalPlaces = 1;
            this.GraphMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GraphMin.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.GraphMin.Location = new System.Drawing.Point(926, 583);
            this.GraphMin.Maximum = new decimal(new int[] {
            51,
            0,
            0,
            0});
            this.GraphMin.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.GraphMin.Name = "GraphMin";
            this.GraphMin.Size = new System.Drawing.Size(84, 29);
            this.GraphMin.TabIndex = 9;
            this.GraphMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.GraphMin.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.GraphMin.ValueChanged += new System.EventHandler(this.GraphMin_ValueChanged);
            // 
            // TempGrid
            // 
            this.TempGrid.AllowUserToAddRows = false;
            this.TempGrid.AllowUserToDeleteRows = false;
            this.TempGrid.AllowUserToResizeColumns = false;
            this.TempGrid.AllowUserToResizeRows = false;
            this.TempGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TempGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Ch,
            this.Loc,
            this.Current,
            this.Max,
            this.Min,
            this.Ave,
            this.GrOn,
            this.ColorOfGraph});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.TempGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.TempGrid.Location = new System.Drawing.Point(155, 397);
            this.TempGrid.Name = "TempGrid";
            this.TempGrid.RowHeadersVisible = false;
            this.TempGrid.Size = new System.Drawing.Size(678, 280);
            this.TempGrid.TabIndex = 10;
            this.TempGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.TempGrid_CellContentClick);
            // 
            // Ch
            // 
            this.Ch.HeaderText = "Ch";
            this.Ch.Name = "Ch";
            this.Ch.ReadOnly = true;
            this.Ch.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Ch.Width = 35;
            // 
            // Loc
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Loc.DefaultCellStyle = dataGridViewCellStyle2;
            this.Loc.HeaderText = "Location";
            this.Loc.Name = "Loc";
            this.Loc.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Loc.Width = 210;
            // 
            // Current
            // 
            this.Current.HeaderText = "Current";
            this.Current.Name = "Current";
            this.Current.ReadOnly = true;
            this.Current.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Current.Width = 70;
            // 
            // Max
            // 
            this.Max.HeaderText = "Max";
            this.Max.Name = "Max";
            this.Max.ReadOnly = true;
            this.Max.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Max.Width = 70;
            // 
            // Min
            // 
            this.Min.HeaderText = "Min";
            this.Min.Name = "Min";
            this.Min.ReadOnly = true;
            this.Min.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Min.Width = 70;
            // 
            // Ave
            // 
            this.Ave.HeaderText = "Ave";
            this.Ave.Name = "Ave";
            this.Ave.ReadOnly = true;
            this.Ave.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Ave.Width = 70;
            // 
            // GrOn
            // 
            this.GrOn.HeaderText = "Graph";
            this.GrOn.Name = "GrOn";
            this.GrOn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.GrOn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.GrOn.Width = 50;
            // 
            // ColorOfGraph
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColorOfGraph.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColorOfGraph.HeaderText = "Graph Color";
            this.ColorOfGraph.Name = "ColorOfGraph";
            this.ColorOfGraph.ReadOnly = true;
            // 
            // ResetGraph
            // 
            this.ResetGraph.Location = new System.Drawing.Point(876, 467);
            this.ResetGraph.Name = "ResetGraph";
            this.ResetGraph.Size = new System.Drawing.Size(105, 24);
            this.ResetGraph.TabIndex = 11;
            this.ResetGraph.Text = "Reset Graph";
            this.ResetGraph.UseVisualStyleBackColor = true;
            this.ResetGraph.Click += new System.EventHandler(this.ResetGraph_Click);
            // 
            // Calibrate
            // 
            this.Calibrate.Location = new System.Drawing.Point(866, 657);
            this.Calibrate.Name = "Calibrate";
            this.Calibrate.Size = new System.Drawing.Size(75, 24);
            this.Calibrate.TabIndex = 12;
            this.Calibrate.Text = "Calibrate";
            this.Calibrate.UseVisualStyleBackColor = true;
            this.Calibrate.Visible = false;
            this.Calibrate.Click += new System.EventHandler(this.Calibrate_Click);
            // 
            // RefTemp
            // 
            this.RefTemp.DecimalPlaces = 3;
            this.RefTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RefTemp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.RefTemp.Location = new System.Drawing.Point(947, 651);
            this.RefTemp.Maximum = new decimal(new int[] {
            249,
            0,
            0,
            0});
            this.RefTemp.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            -2147483648});
            this.RefTemp.Name = "RefTemp";
            this.RefTemp.Size = new System.Drawing.Size(84, 29);
            this.RefTemp.TabIndex = 9;
            this.RefTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RefTemp.Value = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.RefTemp.Visible = false;
            // 
            // CalMode
            // 
            this.CalMode.AutoSize = true;
            this.CalMode.Location = new System.Drawing.Point(866, 690);
            this.CalMode.Name = "CalMode";
            this.CalMode.Size = new System.Drawing.Size(105, 18);
            this.CalMode.TabIndex = 13;
            this.CalMode.Text = "Calibration Mode";
            this.CalMode.UseVisualStyleBackColor = true;
            this.CalMode.Visible = false;
            this.CalMode.CheckedChanged += new System.EventHandler(this.CalMode_CheckedChanged);
            // 
            // RefTempLabel
            // 
            this.RefTempLabel.AutoSize = true;
            this.RefTempLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RefTempLabel.Location = new System.Drawing.Point(1037, 653);
            this.RefTempLabel.Name = "RefTempLabel";
            this.RefTempLabel.Size = new System.Drawing.Size(29, 24);
            this.RefTempLabel.TabIndex = 6;
            this.RefTempLabel.Text = "°C";
            this.RefTempLabel.Visible = false;
            // 
            // PICOBox
            // 
            this.PICOBox.BaudRate = 2400;
            this.PICOBox.PortName = "COM4";
            this.PICOBox.RtsEnable = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 628);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "Mains noise filtering";
            // 
            // CopyTable
            // 
            this.CopyTable.Location = new System.Drawing.Point(423, 684);
            this.CopyTable.Name = "CopyTable";
            this.CopyTable.Size = new System.Drawing.Size(161, 24);
            this.CopyTable.TabIndex = 14;
            this.CopyTable.Text = "Copy table to ClipBoard";
            this.CopyTable.UseVisualStyleBackColor = true;
            this.CopyTable.Click += new System.EventHandler(this.CopyTable_Click);
            // 
            // FlowRate
            // 
            this.FlowRate.DecimalPlaces = 1;
            this.FlowRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FlowRate.Location = new System.Drawing.Point(10, 483);
            this.FlowRate.Name = "FlowRate";
            this.FlowRate.Size = new System.Drawing.Size(71, 29);
            this.FlowRate.TabIndex = 15;
            this.FlowRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.FlowRate.Visible = false;
            // 
            // FlowRateLabel
            // 
            this.FlowRateLabel.AutoSize = true;
            this.FlowRateLabel.Location = new System.Drawing.Point(13, 467);
            this.FlowRateLabel.Name = "FlowRateLabel";
            this.FlowRateLabel.Size = new System.Drawing.Size(92, 14);
            this.FlowRateLabel.TabIndex = 16;
            this.FlowRateLabel.Text = "Flow Rate (L/min)";
            this.FlowRateLabel.Visible = false;
            // 
            // FlowReset
            // 
            this.FlowReset.Location = new System.Drawing.Point(87, 489);
            this.FlowReset.Name = "FlowReset";
            this.FlowReset.Size = new System.Drawing.Size(50, 24);
            this.FlowReset.TabIndex = 17;
            this.FlowReset.Text = "Reset";
            this.FlowReset.UseVisualStyleBackColor = true;
            this.FlowReset.Visible = false;
            this.FlowReset.Click += new System.EventHandler(this.FlowReset_Click);
            // 
            // StartWeight
            // 
            this.StartWeight.DecimalPlaces = 1;
            this.StartWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StartWeight.Location = new System.Drawing.Point(13, 532);
            this.StartWeight.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.StartWeight.Name = "StartWeight";
            this.StartWeight.Size = new System.Drawing.Size(98, 22);
            this.StartWeight.TabIndex = 18;
            this.StartWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.StartWeight.Visible = false;
            // 
            // EndWeight
            // 
            this.EndWeight.DecimalPlaces = 1;
            this.EndWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EndWeight.Location = new System.Drawing.Point(13, 560);
            this.EndWeight.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.EndWeight.Name = "EndWeight";
            this.EndWeight.Size = new System.Drawing.Size(98, 22);
            this.EndWeight.TabIndex = 18;
            this.EndWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.EndWeight.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(10, 590);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(101, 20);
            this.textBox1.TabIndex = 19;
            this.textBox1.Visible = false;
            // 
            // Relay
            // 
            this.Relay.AutoSize = true;
            this.Relay.Location = new System.Drawing.Point(876, 389);
            this.Relay.Name = "Relay";
            this.Relay.Size = new System.Drawing.Size(53, 18);
            this.Relay.TabIndex = 20;
            this.Relay.Text = "Relay";
            this.Relay.UseVisualStyleBackColor = true;
            this.Relay.Visible = false;
            this.Relay.CheckedChanged += new System.EventHandler(this.Relay_CheckedChanged);
            // 
            // ControlPoint
            // 
            this.ControlPoint.DecimalPlaces = 1;
            this.ControlPoint.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ControlPoint.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ControlPoint.Location = new System.Drawing.Point(938, 393);
            this.ControlPoint.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.ControlPoint.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ControlPoint.Name = "ControlPoint";
            this.ControlPoint.Size = new System.Drawing.Size(72, 29);
            this.ControlPoint.TabIndex = 21;
            this.ControlPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ControlPoint.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.ControlPoint.Visible = false;
            this.ControlPoint.ValueChanged += new System.EventHandler(this.ControlPoint_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(1016, 394);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 24);
            this.label2.TabIndex = 6;
            this.label2.Text = "°C";
            // 
            // Heating
            // 
            this.Heating.AutoSize = true;
            this.Heating.Location = new System.Drawing.Point(876, 411);
            this.Heating.Name = "Heating";
            this.Heating.Size = new System.Drawing.Size(62, 18);
            this.Heating.TabIndex = 22;
            this.Heating.Text = "Heating";
            this.Heating.UseVisualStyleBackColor = true;
            this.Heating.Visible = false;
            // 
            // RHIndicator
            // 
            this.RHIndicator.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RHIndicator.Location = new System.Drawing.Point(995, 428);
            this.RHIndicator.Multiline = true;
            this.RHIndicator.Name = "RHIndicator";
            this.RHIndicator.Size = new System.Drawing.Size(89, 75);
            this.RHIndicator.TabIndex = 23;
            this.RHIndicator.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RHIndicator.Visible = false;
            // 
            // ClearLocationsButton
            // 
            this.ClearLocationsButton.Location = new System.Drawing.Point(176, 684);
            this.ClearLocationsButton.Name = "ClearLocationsButton";
            this.ClearLocationsButton.Size = new System.Drawing.Size(106, 23);
            this.ClearLocationsButton.TabIndex = 24;
            this.ClearLocationsButton.Text = "Clear Locations";
            this.ClearLocationsButton.UseVisualStyleBackColor = true;
            this.ClearLocationsButton.Click += new System.EventHandler(this.ClearLocationsButton_Click);
            // 
            // ShowHumid
            // 
            this.ShowHumid.AutoSize = true;
            this.ShowHumid.Location = new System.Drawing.Point(876, 624);
            this.ShowHumid.Name = "ShowHumid";
            this.ShowHumid.Size = new System.Drawing.Size(229, 18);
            this.ShowHumid.TabIndex = 25;
            this.ShowHumid.Text = "Show Humidity (Ch1/Ch2 as dry/wet bulb)";
            this.ShowHumid.UseVisualStyleBackColor = true;
            this.ShowHumid.CheckedChanged += new System.EventHandler(this.ShowHumid_CheckedChanged);
            // 
            // PrecTempMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1127, 713);
            this.Controls.Add(this.ShowHumid);
            this.Controls.Add(this.ClearLocationsButton);
            this.Controls.Add(this.RHIndicator);
            this.Controls.Add(this.Heating);
            this.Controls.Add(this.ControlPoint);
            this.Controls.Add(this.Relay);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.EndWeight);
            this.Controls.Add(this.StartWeight);
            this.Controls.Add(this.FlowReset);
            this.Controls.Add(this.FlowRateLabel);
            this.Controls.Add(this.FlowRate);
            this.Controls.Add(this.CopyTable);
            this.Controls.Add(this.CalMode);
            this.Controls.Add(this.Calibrate);
            this.Controls.Add(this.ResetGraph);
            this.Controls.Add(this.TempGrid);
            this.Controls.Add(this.RefTemp);
            this.Controls.Add(this.GraphMin);
            this.Controls.Add(this.GraphMax);
            this.Controls.Add(this.GraphScaleTime);
            this.Controls.Add(this.ResetStoredData);
            this.Controls.Add(this.RefTempLabel);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SampleButton);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.EventLog);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PrecTempMainForm";
            this.Text = "DORVORIX HBTS (Precision Temperature) V1.3.0.8";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GraphScaleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TempGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlowRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlPoint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Codegen controls
        private SerialPort USBModule;
        private TextBox EventLog;
        private RadioButton Sample50Hz;
        private RadioButton Sample60Hz;
        private Panel panel1;
        private Button SampleButton;
        private Button ResetStoredData;
        private NumericUpDown GraphScaleTime;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private NumericUpDown GraphMax;
        private Label label19;
        private Label label20;
        private NumericUpDown GraphMin;
        /// <summary>
        /// Column order in this grid is fixed by the indexes used throughout the class.
        /// </summary>
        private DataGridView TempGrid;
        private Button ResetGraph;
        private Button Calibrate;
        private NumericUpDown RefTemp;
        private CheckBox CalMode;
        private Label RefTempLabel;
        /// <summary>
        /// Second serial device; its DataReceived handler is attached in the constructor, not here.
        /// </summary>
        private SerialPort PICOBox;
        private Label label1;
        private Button CopyTable;
        private NumericUpDown FlowRate;
        private Label FlowRateLabel;
        private Button FlowReset;
        private NumericUpDown StartWeight;
        private NumericUpDown EndWeight;
        private TextBox textBox1;
        /// <summary>
        /// Checking or clearing it sends the relay on or off command through Relay_CheckedChanged,
        /// including when ScreenRefresh_Tick changes it.
        /// </summary>
        private CheckBox Relay;
        private NumericUpDown ControlPoint;
        private Label label2;
        private CheckBox Heating;
        /// <summary>
        /// Visible only while ShowHumid is checked, which is also the condition for
        /// ScreenRefresh_Tick to fill it.
        /// </summary>
        private TextBox RHIndicator;
        private Button ClearLocationsButton;
        private DataGridViewTextBoxColumn Ch;
        private DataGridViewTextBoxColumn Loc;
        private DataGridViewTextBoxColumn Current;
        private DataGridViewTextBoxColumn Max;
        private DataGridViewTextBoxColumn Min;
        private DataGridViewTextBoxColumn Ave;
        private DataGridViewCheckBoxColumn GrOn;
        private DataGridViewTextBoxColumn ColorOfGraph;
        private CheckBox ShowHumid;

        #endregion

        #endregion
    }
}
