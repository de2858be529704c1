/*
 * Runs a serial-connected detector from a Windows Forms window. Edits to frequency, amplitude,
 * offset, gain and headstage gain set dirty flags, and a polling timer turns them into "set"
 * commands that are queued and sent one per tick; when the queue is empty the tick sends an "r"
 * poll instead. Incoming characters are assembled into carriage-return-terminated lines on the
 * serial event thread, and lines starting with "C4D" are handed to Settings or Readings on the UI
 * thread through BeginInvoke. Readings update the labels, the saturation bar and the optional
 * recorded history, and during a profile run they step through a grid of settings held in
 * Profile.A. A response timer disconnects when the device stays silent after a command.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Globalization;

namespace C4D_App
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Lets the serial-thread code pass parsed lines, and the closing of the zeroing dialog, to
        /// the UI thread through BeginInvoke.
        /// </summary>
        delegate void LineProcessorDel(string[] split);
        delegate void CloseZeroingDel();

        /// <summary>
        /// Settings last queued to the device. SetFrom compares against it so that it queues only
        /// changed values, and Readings stamps each recorded sample with it.
        /// </summary>
        C4DSettings DeviceSettings = new C4DSettings();

        /// <summary>
        /// The combo boxes are filled from these arrays in the same order, so a SelectedIndex
        /// indexes straight into them. Settings maps device values back with Array.IndexOf.
        /// </summary>
        int[] Frequencies = { 50, 100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600, 650, 700, 750, 800, 850, 900, 950, 1000, 1050, 1100, 1150, 1200 };
        int[] Gains = { 1, 10, 100 };
        int[] Amplitudes = { 1, 2, 5, 10, 15, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

        /// <summary>
        /// Set by the control change handlers. UpdateDevice clears a flag once the matching "set"
        /// command is queued.
        /// </summary>
        class DirtyFlags
        {
            public bool Amplitude = false;
            public bool Offset = false;
            public bool Frequency = false;
            public bool Gain = false;
            public bool HG = false;
        }
        DirtyFlags Dirty = new DirtyFlags();
        LineProcessorDel ProcessSettings;
        LineProcessorDel ProcessReadings;
        CloseZeroingDel CloseZeroing;
        /// <summary>
        /// DoSending drains this queue one command per tmrUpdate tick, so queued commands are
        /// spaced by the timer interval.
        /// </summary>
        Queue<String> SendQueue = new Queue<String>();
        SampleList Samples = new SampleList();
        /// <summary>
        /// Stays null until the first profile run or load; EnableDisable and the menu handlers
        /// check for this.
        /// </summary>
        C4DProfile Profile;
        /// <summary>
        /// Captured at the start of a run so that ProfilingDone can restore the device afterwards.
        /// </summary>
        C4DSettings InitialSettings = null;
        /// <summary>
        /// Index into Profile.A of the sample currently being measured.
        /// </summary>
        int ProfileStep = 0;
        double LastRaw = 0;
        double LastDelta = 0;
        /// <summary>
        /// SetupStep clears this and Readings sets it, so ProfileNow records only a reading taken
        /// after the current step's settings were queued.
        /// </summary>
        bool LastSampleUpdated = false;
        bool Profiling = false;
        /// <summary>
        /// Number of reading lines still to discard after a profile step changes settings.
        /// SetupStep sets it to 5.
        /// </summary>
        int SampleCountdown = 0;
        bool ShowingProfiler = false;
        bool WasRecordingBeforeProfile = false;
        C4DAppSettings AppSettings;

        public Form1()
        {
            CloseZeroing = new CloseZeroingDel(CloseZeroingFunc);
            // If the settings file is missing, or fails with either of the two caught exception
            // types, defaults are used. Other exceptions propagate out of the constructor.
            if (File.Exists(SettingsFile()))
            {
                try
                {
                    AppSettings = C4DAppSettings.CreateFromFile(SettingsFile());
                }
                catch (ArgumentNullException)
                {
                    AppSettings = new C4DAppSettings();
                }
                catch (InvalidOperationException)
                {
                    AppSettings = new C4DAppSettings();
                }
            }
            else
            {
                AppSettings = new C4DAppSettings();
            }
            ProcessSettings = new LineProcessorDel(Settings);
            ProcessReadings = new LineProcessorDel(Readings);
            // While Initialising is true, the change handlers do not mark settings dirty, so
            // building and filling the controls queues no commands.
            Initialising = true;
            InitializeComponent();
            profilePlot1.NewCursorReading += NewCursorReadout;
            // Called directly so the record button gets its icon for the unchecked state before
            // the form is shown.
            chkRecord_CheckedChanged(null, null);
            // The history plot shares this SampleList, so Samples.Add followed by an Invalidate is
            // all it takes to update the graph.
            historyPlot1.SL = Samples;

            this.Icon = C4D_App.Properties.Resources.App;
            EnableDisable();
            cbSerialPort.Items.AddRange(SerialPort.GetPortNames());
            if (String.IsNullOrEmpty(AppSettings.LastPortUsed))
            {
                cbSerialPort.SelectedIndex = cbSerialPort.Items.Count > 0 ? 0 : -1;
            }
            else
            {
                // Array.IndexOf gives -1 when the saved port is no longer present, which leaves no
                // port selected.
                cbSerialPort.SelectedIndex = Array.IndexOf(SerialPort.GetPortNames(), AppSettings.LastPortUsed);
            }
            // Device lines end in a carriage return, and WriteLine appends this terminator to
            // every command.
            spSerial.NewLine = "\r";
            foreach (int f in Frequencies)
            {
                cbFrequency.Items.Add(f.ToString()+" kHz");
            }
            foreach (int g in Gains)
            {
                cbGain.Items.Add(g.ToString());
            }
            foreach (int a in Amplitudes)
            {
                cbAmplitude.Items.Add(a.ToString()+" %");
            }
            cbProfHG.SelectedIndex = 2;
            Initialising = false;
            // Collapses the profiler column to zero width, so the window first opens with only the
            // control panel.
            ShowProfiler(false);
        }

        /// <summary>
        /// Handler for the profile plot's cursor event; a null sample clears the status line.
        /// </summary>
        private void NewCursorReadout(ProfilerSample ps)
        {
            if (ps == null)
            {
                lbStatus.Text = "";
            }
            else
            {
                lbStatus.Text = ps.Settings.Frequency + " kHz, " + ps.Settings.Amplitude + "%, HG " + (ps.Settings.HG?"on":"off") + " => " + ps.Delta + " V";
            }
        }

        /// <summary>
        /// Shows or hides the profiler column by switching its column style between auto-size and a
        /// zero absolute width, rather than by hiding the panel itself.
        /// </summary>
        private void ShowProfiler(bool yes)
        {
            ShowingProfiler = yes;
            if (yes)
            {
                pnlProfiler.ResumeLayout();
                tableLayoutPanel1.ColumnStyles[1].SizeType = SizeType.AutoSize;
            }
            else
            {
                pnlProfiler.SuspendLayout();
                tableLayoutPanel1.ColumnStyles[1].SizeType = SizeType.Absolute;
                tableLayoutPanel1.ColumnStyles[1].Width = 0;
            }
            EnableDisable();
        }

        /// <summary>
        /// Recomputes every enabled state from the port state, Profiling, Profile and
        /// ShowingProfiler. It must be called after any of these change. Device controls are
        /// enabled only when the port is open and no profile run is active.
        /// </summary>
        private void EnableDisable()
        {
            bool nonprof = spSerial.IsOpen && !Profiling;
            foreach (Control c in new Control[] { 
                lbFreq, 	lbAmp, 	lbDeltaK, 	lbKraw, 	lbOffset,
                lbGain, 	lbHG, 	lbSat,	pbSaturation, 	lbDK,
                lbRaw,  bnZero, cbAmplitude, cbFrequency, cbGain,
                cbHeadGain, udOffset, chkRecord
            })
            {
                c.Enabled = nonprof;
            }
            // Passes the current Profiling value, so this only refreshes the profiler buttons and
            // does not start or stop a run.
            ProfEnable(Profiling);

            newToolStripMenuItem.Enabled = !Profiling;
            loadProfilerDataToolStripMenuItem.Enabled = !Profiling;
            // Saving needs a non-empty profile, and Set B needs a profile that has an A plan.
            saveProfilerDataToolStripMenuItem.Enabled = !Profiling && Profile != null && !Profile.Empty;
            saveProfilerImageToolStripMenuItem.Enabled = ShowingProfiler;
            bnSetB.Enabled = Profile != null && Profile.A != null;
        }


        private void ConnectDisconnect(bool connect)
        {
            if (connect)
            {
                Connect();
            }
            else
            {
                Disconnect();
            }
            EnableDisable();
            // The label follows the real port state, so after a failed Open it still reads
            // Connect.
            bnConnect.Text = spSerial.IsOpen?"Dis&connect":"&Connect";
        }

        private void bnConnect_Click(object sender, EventArgs e)
        {
            ConnectDisconnect(!spSerial.IsOpen);
        }
        /// <summary>
        /// Stops both timers before closing the port so that no tick writes to a closed port. Any
        /// open zeroing dialog is closed through BeginInvoke.
        /// </summary>
        private void Disconnect()
        {
            if (ZeroingDlg != null)
            {
                BeginInvoke(CloseZeroing);
            }
            tmrExpectResponse.Stop();
            tmrUpdate.Stop();
            spSerial.Close();
        }

        private void Connect()
        {
            // Drops any partial line left over from an earlier session.
            Received = "";
            spSerial.PortName = cbSerialPort.Text;
            // The port is saved as last used before opening, so it is remembered even if Open
            // fails. Failures of the two caught types while saving are ignored.
            AppSettings.LastPortUsed = spSerial.PortName;
            try
            {
                AppSettings.SaveToFile(SettingsFile());
            }
            catch (ArgumentNullException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            try
            {
                spSerial.Open();
            }
            catch (Exception ex)
            {
                // Only these three open failures are reported to the user. Any other exception is
                // rethrown.
                if (ex is ArgumentException || ex is System.IO.IOException || ex is UnauthorizedAccessException)
                {
                    MessageBox.Show("Unable to open serial port:\n" + ex.Message,
                        "C4D App", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Disconnect();
                    return;
                }
                throw;
            }
            // An empty line is written first, ahead of "version" and "s". Arming the response
            // timer here means that silence after these lines disconnects the port.
            spSerial.WriteLine("");
            spSerial.WriteLine("version");
            spSerial.WriteLine("s");
            tmrExpectResponse.Start();
            tmrUpdate.Start();
        }

        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Polling pauses while the zeroing dialog is open. Otherwise each tick first turns dirty
        /// flags into queued commands and then sends exactly one line.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            if (ZeroingDlg != null)
            {
                return;
            }
            UpdateDevice();
            DoSending();
        }

        /// <summary>
        /// Only queued commands arm the response timer; "r" polls do not. For "zero" the dialog is
        /// created before the command is written, and while it exists tmrUpdate_Tick sends nothing.
        /// It is closed by an Offset setting, an ERROR line or a disconnect.
        /// </summary>
        private void DoSending()
        {
            if (SendQueue.Count > 0)
            {
                String cmd = SendQueue.Dequeue();
                if (cmd == "zero")
                {
                    ZeroingDlg = new Zeroing();
                    ZeroingDlg.Show();
                }
                spSerial.WriteLine(cmd);
                tmrExpectResponse.Start();
            }
            else
            {
                spSerial.WriteLine("r");
            }
        }

        private void SendQ(String s)
        {
            SendQueue.Enqueue(s);
        }

        private void cbFrequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Initialising)
            {
                return;
            }
            Dirty.Frequency = true;
        }

        private void cbAmplitude_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Initialising)
            {
                return;
            }
            Dirty.Amplitude = true;
        }

        private void udOffset_ValueChanged(object sender, EventArgs e)
        {
            if (Initialising)
            {
                return;
            }
            Dirty.Offset = true;
        }

        private void cbGain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Initialising)
            {
                return;
            }
            Dirty.Gain = true;
        }

        private void cbHeadGain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Initialising)
            {
                return;
            }
            Dirty.HG = true;
        }

        /// <summary>
        /// Returns null if any of the four combo boxes has no selection. Headstage gain is on for
        /// index 1 ("On"), and the offset is 0 unless readOffset is true. For example, frequency
        /// index 3 gives 200.
        /// </summary>
        C4DSettings CurrentSettings(bool readOffset)
        {
            if (cbFrequency.SelectedIndex == -1 ||
                cbAmplitude.SelectedIndex == -1 ||
                cbHeadGain.SelectedIndex == -1 ||
                cbGain.SelectedIndex == -1)
            {
                return null;
            }
            return new C4DSettings(
                Frequencies[cbFrequency.SelectedIndex],
                Amplitudes[cbAmplitude.SelectedIndex], 
                cbHeadGain.SelectedIndex == 1,
                readOffset?(double)udOffset.Value:0,
                Gains[cbGain.SelectedIndex]);
        }

        /// <summary>
        /// Runs on every tick. It queues commands in the order amplitude, offset, frequency,
        /// headgain, gain, and does nothing while CurrentSettings returns null. Values are
        /// formatted with the invariant culture so the device always sees '.' as the decimal point.
        /// </summary>
        private void UpdateDevice()
        {
            C4DSettings s = CurrentSettings(Dirty.Offset);
            if (s == null)
            {
                return;
            }

            if (Dirty.Amplitude)
            {
                SendQ("set amp " + s.Amplitude.ToString(CultureInfo.InvariantCulture));
                Dirty.Amplitude = false;
            }
            if (Dirty.Offset)
            {
                SendQ("set offset " + s.Offset.ToString(CultureInfo.InvariantCulture));
                Dirty.Offset = false;
            }
            if (Dirty.Frequency)
            {
                SendQ("set freq " + s.Frequency.ToString(CultureInfo.InvariantCulture));
                Dirty.Frequency = false;
            }
            if (Dirty.HG)
            {
                SendQ("set headgain " + (s.HG ? "on" : "off"));
                Dirty.HG = false;
            }
            if (Dirty.Gain)
            {
                SendQ("set gain " + s.Gain.ToString(CultureInfo.InvariantCulture));
                Dirty.Gain = false;
            }
            DeviceSettings = new C4DSettings(s);
        }

        /// <summary>
        /// Fires only when no data arrived within the interval after a command. Disconnecting first
        /// stops this timer, so it does not fire again while the message box is open.
        /// </summary>
        private void tmrExpectResponse_Tick(object sender, EventArgs e)
        {
            ConnectDisconnect(false);
            MessageBox.Show("No response from C4D Detector", 
                "C4D App", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Holds the line being built. The serial event thread appends to it, and Connect resets it
        /// on the UI thread.
        /// </summary>
        string Received = "";

        /// <summary>
        /// SerialPort raises this event on a worker thread. Any incoming data counts as a response
        /// and stops the response timer. Characters below space, including line feed, are dropped.
        /// An InvalidOperationException from a port closed mid-read is swallowed.
        /// </summary>
        private void spSerial_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            tmrExpectResponse.Stop();
            try
            {
                while (spSerial.IsOpen && spSerial.BytesToRead > 0)
                {
                    char c = (char)spSerial.ReadChar();
                    if (c == '\r')
                    {
                        // ProcessLine runs on this worker thread and hands work to the UI thread
                        // itself.
                        ProcessLine();
                        Received = "";
                    }
                    else if (c >= 32)
                    {
                        Received += c;
                    }
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. The null check lets several queued closes
        /// happen without error.
        /// </summary>
        void CloseZeroingFunc()
        {
            if (ZeroingDlg != null)
            {
                ZeroingDlg.Close();
                ZeroingDlg = null;
            }
        }

        /// <summary>
        /// Parses triples of name, value and units that start after the "C4D Settings" tokens.
        /// Initialising is held true so that these control updates are not marked dirty and sent
        /// back to the device.
        /// </summary>
        void Settings(String[] split)
        {
            Initialising = true;
            for (int i = 2; i < split.Length; i += 3)
            {
                String name = split[i];
                String value = split[i + 1];
                String units = split[i + 2];

                switch (name)
                {
                    case "Freq":
                        {
                            int l;
                            if (!Int32.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out l))
                            {
                                // An unparsable frequency, or one missing from Frequencies
                                // (IndexOf gives -1), leaves no selection. CurrentSettings then
                                // returns null, and UpdateDevice queues nothing.
                                cbFrequency.SelectedIndex = -1;
                                break;
                            }
                            cbFrequency.SelectedIndex = Array.IndexOf(Frequencies, l);
                        }
                        break;
                    case "Amp":
                        {
                            double a;
                            if (!Double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out a))
                            {
                                break;
                            }
                            // Picks the nearest listed amplitude; on a tie the earlier, smaller
                            // entry wins. For example, 12.5 is 2.5 from both 10 and 15, and 15 is
                            // not strictly closer, so 10 is selected.
                            int best= -1;
                            double bestDist = Double.MaxValue;
                            foreach (int l in Amplitudes)
                            {
                                double dist = Math.Abs(l - a);
                                if (dist < bestDist || best == -1)
                                {
                                    best = l;
                                    bestDist = dist;
                                }
                            }
                            cbAmplitude.SelectedIndex = Array.IndexOf(Amplitudes, best);
                        }
                        break;
                    case "Offset":
                        {
                            // Any Offset value, even one that fails to parse, ends a zeroing
                            // session.
                            if (ZeroingDlg != null)
                            {
                                BeginInvoke(CloseZeroing);
                            }
                            double o;
                            if (!Double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out o))
                            {
                                break;
                            }
                            // udOffset accepts 0 to 2.5 with four decimal places, per its designer
                            // settings.
                            udOffset.Value = (decimal)o;
                        }
                        break;
                    case "HeadGain":
                        // Any value other than "On" counts as off.
                        cbHeadGain.SelectedIndex = (value == "On")?1:0;
                        break;
                    case "Gain":
                        // Setting Text selects the item with the same text, one of "1", "10" or
                        // "100".
                        cbGain.Text = value;
                        break;
                }

            }
            Initialising = false;
        }

        /// <summary>
        /// Clamps into [min, max]; for example, Limit(1200, 0, 1000) returns 1000.
        /// </summary>
        int Limit(int value, int min, int max)
        {
            if (value < min)
            {
                return min;
            }
            if (value > max)
            {
                return max;
            }
            return value;
        }

        /// <summary>
        /// Labels show the raw text even when parsing fails. A reading counts only when both Kraw
        /// and DeltaK parse.
        /// </summary>
        void Readings(String[] split)
        {
            bool gotK = false;
            bool gotD = false;
            double kraw = 0;
            double delta = 0;
            for (int i = 2; i < split.Length; i += 3)
            {
                if (split[i] == "Kraw")
                {
                    lbKraw.Text = split[i + 1] + " " + split[i + 2];
                    double k;
                    if (Double.TryParse(split[i + 1], NumberStyles.Any, CultureInfo.InvariantCulture, out k))
                    {
                        // Maps Kraw from 0–2.5 onto the bar's 0–1000 range. For example, 1.25
                        // gives 500, a half-full bar; 3.0 gives 1200, clamped to 1000.
                        pbSaturation.Value = Limit((int)(k * 1000 / 2.5), 0, 1000);
                        gotK = true;
                        kraw = k;
                    }
                }
                else if (split[i] == "DeltaK")
                {
                    lbDeltaK.Text = split[i + 1] + " " + split[i + 2];
                    double d;
                    if (Double.TryParse(split[i + 1], NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                    {
                        gotD = true;
                        delta = d;
                    }
                }
            }
            // The first five reading lines after a profile step are not used; they still update
            // the labels.
            if (SampleCountdown == 0)
            {
                if (gotK && gotD)
                {
                    // History is recorded only while the record button is checked. A profile run
                    // checks it for the length of the run.
                    if (chkRecord.Checked)
                    {
                        Samples.Add(new Sample(DateTime.Now, delta, kraw, DeviceSettings));
                        UpdateHistoryGraph();
                    }
                    LastRaw = kraw;
                    LastDelta = delta;
                    LastSampleUpdated = true;
                    if (Profiling)
                    {
                        ProfileNow();
                    }
                }
            }
            else
            {
                SampleCountdown--;
            }
        }

        /// <summary>
        /// Lines shorter than 4 characters are ignored.
        /// </summary>
        void ProcessLine()
        {
            if (Received.Length < 4)
            {
                return;
            }
            String[] split = Received.Split(' ');
            // An ERROR line ends any zeroing session before its text is shown.
            if (split[0] == "ERROR")
            {
                if (ZeroingDlg != null)
                {
                    BeginInvoke(CloseZeroing);
                }
                // Skips the "ERROR " prefix; a line of the bare word "ERROR" has no text after it.
                MessageBox.Show("C4D Error " + Received.Substring(Math.Min(6, Received.Length)), "C4D App",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (split[0] != "C4D")
            {
                return;
            }
            // With at least 4 characters, a first token equal to "C4D" implies a following space,
            // so split[1] exists.
            if (split[1] == "Readings")
            {
                // The split array is passed as the delegate's single argument and parsed later on
                // the UI thread.
                BeginInvoke(ProcessReadings, new Object[] { split });
                return;
            }
            if (split[1] == "Settings")
            {
                BeginInvoke(ProcessSettings, new Object[] { split });
                return;
            }
        }
        /// <summary>
        /// Non-null while zeroing is in progress; tmrUpdate_Tick checks it to pause polling.
        /// </summary>
        Zeroing ZeroingDlg = null;

        private void bnZero_Click(object sender, EventArgs e)
        {
            // The command is queued rather than written directly, so that DoSending opens the
            // zeroing dialog.
            SendQ("zero");
        }

        /// <summary>
        /// The radio buttons look like buttons. If a change leaves none of them checked, the sender
        /// is re-checked so one mode is always active.
        /// </summary>
        private void rbA_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbA.Checked && !rbB.Checked && !rbAB.Checked)
            {
                rbA.Checked = true;
            }
            SetProfileMode();
        }

        private void rbB_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbA.Checked && !rbB.Checked && !rbAB.Checked)
            {
                rbB.Checked = true;
            }
            SetProfileMode();
        }

        private void rbAB_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbA.Checked && !rbB.Checked && !rbAB.Checked)
            {
                rbAB.Checked = true;
            }
            SetProfileMode();
        }

        /// <summary>
        /// Maps the checked button to a plot mode and redraws.
        /// </summary>
        void SetProfileMode()
        {
            if (rbA.Checked)
            {
                profilePlot1.Mode = ProfilePlot.ProfileMode.A;
            }
            else if (rbB.Checked)
            {
                profilePlot1.Mode = ProfilePlot.ProfileMode.B;
            }
            else if (rbAB.Checked)
            {
                profilePlot1.Mode = ProfilePlot.ProfileMode.AminusB;
            }
            DrawProfile();
        }
        bool Initialising = false;

        private void UpdateHistoryGraph()
        {
            historyPlot1.Invalidate();
        }

        private void bnProfileGo_Click(object sender, EventArgs e)
        {
            RunProfile();
        }

        /// <summary>
        /// Sets Profiling itself, so calling this starts or ends the run state.
        /// </summary>
        private void ProfEnable(bool running)
        {
            Profiling = running;
            bnStop.Enabled = running;
            bnProfileGo.Enabled = !running && spSerial.IsOpen;
            cbProfHG.Enabled = !running && spSerial.IsOpen;
            lbProfHG.Enabled = !running && spSerial.IsOpen;
            chkFast.Enabled = !running && spSerial.IsOpen;
        }

        /// <summary>
        /// Checks the record button for the run and remembers whether it was checked before.
        /// </summary>
        private void RunProfile()
        {
            WasRecordingBeforeProfile = chkRecord.Checked;
            if (!WasRecordingBeforeProfile)
            {
                chkRecord.Checked = true;
            }
            ProfEnable(true);
            if (Profile == null)
            {
                Profile = new C4DProfile();
            }
            else
            {
                Profile.NewRun();
            }
            InitialSettings = CurrentSettings(true);
            // Headstage gain range from cbProfHG: index 0 gives 0 to 0, index 1 gives 1 to 1, and
            // index 2 gives 0 to 1.
            bool anyOff = (cbProfHG.SelectedIndex == 0 || cbProfHG.SelectedIndex == 2);
            bool anyOn = (cbProfHG.SelectedIndex == 1 || cbProfHG.SelectedIndex == 2);
            int startHeadGain = anyOff?0:1;
            int endHeadGain = anyOn?1:0;
            bool fast = chkFast.Checked;

            for (int headGain = startHeadGain; headGain <= endHeadGain; headGain++)
            {
                // The normal grid is amplitudes 10 to 100 in steps of 10 (10 values) by
                // frequencies 100 to 1200 in steps of 100 (12 values), which is 120 samples per
                // headgain. Fast mode gives 5 × 6 = 30. "Both" at normal speed makes 240.
                for (int amplitude = fast?20:10; amplitude <= 100; amplitude += fast?20:10)
                {
                    for (int freq = fast?200:100; freq <= 1200; freq += fast?200:100)
                    {
                        Profile.A.Add(new ProfilerSample(freq, amplitude, headGain == 1));
                    }
                }
            }
            // Queues every setting of the first sample. DeviceSettings then matches it, so the
            // SetupStep below queues only "s". tmrUpdate is stopped so the grid starts from a
            // fresh timer.
            SetFrom(Profile.A[0].Settings, true);
            ProfileStep = 0;
            EnableDisable();
            DrawProfile();
            tmrUpdate.Stop();
            SetupStep();
        }

        /// <summary>
        /// Restores the recording state, resets the progress bar and queues a full restore of
        /// InitialSettings. If the controls lacked a selection when the run began, InitialSettings
        /// is null and only "s" is queued.
        /// </summary>
        private void ProfilingDone()
        {
            ProfEnable(false);
            if (!WasRecordingBeforeProfile)
            {
                chkRecord.Checked = false;
            }
            pbProfileProgress.Value = 0;
            EnableDisable();
            // A run can end after the port was closed; Connect starts polling again.
            if (spSerial.IsOpen)
            {
                tmrUpdate.Start();
            }
            SetFrom(InitialSettings, true);
        }

        /// <summary>
        /// With forceAll false, only values that differ from DeviceSettings are queued. Offsets are
        /// compared with a 0.00001 tolerance. DeviceSettings is updated as soon as the commands are
        /// queued, before they are sent, and "s" is always queued last.
        /// </summary>
        private void SetFrom(C4DSettings s, bool forceAll)
        {
            if (s != null)
            {
                if (forceAll || DeviceSettings.Amplitude != s.Amplitude)
                {
                    SendQ("set amp " + s.Amplitude.ToString(CultureInfo.InvariantCulture));
                }
                if (forceAll || DeviceSettings.Frequency != s.Frequency)
                {
                    SendQ("set freq " + s.Frequency.ToString(CultureInfo.InvariantCulture));
                }
                if (forceAll || DeviceSettings.HG != s.HG)
                {
                    SendQ("set headgain " + (s.HG ? "on" : "off"));
                }
                if (forceAll || Math.Abs(DeviceSettings.Offset - s.Offset) > 0.00001)
                {
                    SendQ("set offset " + s.Offset.ToString(CultureInfo.InvariantCulture));
                }
                if (forceAll || DeviceSettings.Gain != s.Gain)
                {
                    SendQ("set gain " + s.Gain.ToString(CultureInfo.InvariantCulture));
                }
                DeviceSettings = new C4DSettings(s);
            }
            SendQ("s");
        }

        /// <summary>
        /// Queues the step's settings and restarts polling. Setting SampleCountdown to 5 skips the
        /// next five reading lines.
        /// </summary>
        private void SetupStep()
        {
            ProfilerSample ps = Profile.A[ProfileStep];
            LastSampleUpdated = false;
            SetFrom(ps.Settings, false);
            tmrUpdate.Start();
            SampleCountdown = 5;
        }
        /// <summary>
        /// Returns until a reading arrives after the step began. Polling is stopped before the next
        /// step so no reading is taken between steps.
        /// </summary>
        private void ProfileNow()
        {
            if (!LastSampleUpdated)
            {
                return;
            }
            tmrUpdate.Stop();
            ProfilerSample ps = Profile.A[ProfileStep];
            ps.Raw = LastRaw;
            ps.Delta = LastDelta;
            ps.When = DateTime.Now;
            ps.Done = true;
            DrawProfile();
            ProfileStep++;
            // Integer percentage of samples done; for example, step 60 of 240 gives 25.
            pbProfileProgress.Value = 100 * ProfileStep / Profile.A.Count;
            if (ProfileStep >= Profile.A.Count)
            {
                ProfilingDone();
            }
            else
            {
                SetupStep();
            }
        }

        private void DrawProfile()
        {
            profilePlot1.Profile = Profile;
            profilePlot1.Invalidate();
        }

        /// <summary>
        /// Samples not yet measured stay in Profile.A with Done unset.
        /// </summary>
        private void bnStop_Click(object sender, EventArgs e)
        {
            if (Profiling)
            {
                ProfilingDone();
            }
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns without a prompt when there is nothing to clear.
            if (Samples.Count == 0 && (Profile == null || Profile.Empty))
            {
                return;
            }
            if (DialogResult.OK != MessageBox.Show("Clear all points, and profiler data?",
                "C4D App", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }
            Samples.Clear();
            if (Profile != null)
            {
                Profile.Clear();
                profilePlot1.Invalidate();
            }
            UpdateHistoryGraph();
        }

        private void bnSetB_Click(object sender, EventArgs e)
        {
            if (Profile.A == null)
            {
                Profile.B = null;
                return;
            }
            // B is a new list filled through ProfilerSample's copy constructor, so later additions
            // to A do not appear in B.
            Profile.B = new ProfilerPlan();
            foreach (ProfilerSample ps in Profile.A)
            {
                Profile.B.Add(new ProfilerSample(ps));
            }
            DrawProfile();
        }

        private void bnProfiler_Click(object sender, EventArgs e)
        {
            ShowProfiler(!ShowingProfiler);
        }

        private void chkRecord_CheckedChanged(object sender, EventArgs e)
        {
            chkRecord.ImageKey = chkRecord.Checked ? "StopRecording.ico" :"Record.ico";
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            new About().ShowDialog();
        }

        /// <summary>
        /// Writes a tab-separated table. Samples without a time are skipped.
        /// </summary>
        private void saveToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            dataSaveFileDialog.FileName = "";
            if (dataSaveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                String dateSep = CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
                String timeSep = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
                using (StreamWriter sw = new StreamWriter(dataSaveFileDialog.FileName))
                {
                    sw.WriteLine("C4D App Data");
                    sw.WriteLine("Date\tTime\tHeadGain\tFrequency\tAmplitude\tDeltaK\tKraw");
                    Sample last = null;
                    foreach (Sample s in Samples)
                    {
                        if (s.When != null)
                        {
                            DateTime t = s.When.Value;
                            if (last != null && last.When != null)
                            {
                                // A gap of more than one second between consecutive samples writes
                                // a blank line, which separates the recording sessions into
                                // blocks.
                                if (t.Subtract(last.When.Value).TotalSeconds > 1)
                                {
                                    sw.WriteLine("");
                                }
                            }
                            // Times use the current culture's time separator, with hundredths of a
                            // second.
                            sw.WriteLine(t.ToShortDateString() + "\t" +
                                t.ToString("HH"+timeSep+"mm"+timeSep+"ss.ff") + "\t" +
                                (s.Settings.HG?"On":"Off") + "\t" +
                                s.Settings.Frequency + "\t" +
                                s.Settings.Amplitude + "\t" +
                                s.Delta + "\t" +
                                s.Raw);
                            last = s;
                        }
                    }
                }
            }
            catch (IOException ioe)
            {
                SaveError(ioe.Message);
            }
            catch (ObjectDisposedException ode)
            {
                SaveError(ode.Message);
            }
            catch (ArgumentNullException ane)
            {
                SaveError(ane.Message);
            }
            catch (ArgumentException ae)
            {
                SaveError(ae.Message);
            }
        }

        /// <summary>
        /// Adds the exception message to a fixed heading when a message is present.
        /// </summary>
        void SaveError(String message)
        {
            String s = "Error saving file";
            if (!String.IsNullOrEmpty(message))
            {
                message = s + ":\n" + message;
            }
            else
            {
                message = s;
            }
            MessageBox.Show(message, "C4D App", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void saveProfilerImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            profilerImageSaveFileDialog.FileName = "";
            if (profilerImageSaveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The plot renders to a bitmap that is disposed once saved as PNG.
                using (Bitmap bmp = profilePlot1.AsImage())
                {
                    bmp.Save(profilerImageSaveFileDialog.FileName, ImageFormat.Png);
                }
            }
            catch (ArgumentNullException ane)
            {
                SaveError(ane.Message);
            }
            catch (System.Runtime.InteropServices.ExternalException ee)
            {
                SaveError(ee.Message);
            }
        }

        private void saveProfilerDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            profileDataSaveDialog.FileName = "";
            if (Profile == null || Profile.Empty || 
                profileDataSaveDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                String filename = profileDataSaveDialog.FileName;
                // The target folder is created if missing before the profile is written.
                DirectoryInfo di = new FileInfo(filename).Directory;
                if (!di.Exists)
                {
                    di.Create();
                }
                Profile.SaveToFile(filename);
            }
            catch (ArgumentNullException ane)
            {
                SaveError(ane.Message);
            }
            catch (InvalidOperationException ioe)
            {
                SaveError(ioe.Message);
            }
        }

        private void loadProfilerDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            profileOpenFileDialog.FileName = "";
            if (profileOpenFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                String filename = profileOpenFileDialog.FileName;
                // A name that no longer exists returns without changing Profile.
                if (!File.Exists(filename))
                {
                    return;
                }
                // Replaces the whole Profile, including any B plan, with the loaded one.
                Profile = C4DProfile.CreateFromFile(filename);
                EnableDisable();
                DrawProfile();
            }
            catch (ArgumentNullException ane)
            {
                SaveError(ane.Message);
            }
            catch (InvalidOperationException ioe)
            {
                SaveError(ioe.Message);
            }
        }

        /// <summary>
        /// Builds the settings file path in a folder under the user's application data, creating
        /// the folder when missing. Both the constructor and Connect call it.
        /// </summary>
        private String SettingsFile()
        {
            String dir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                @"ralviVo\C4D App");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir + Path.DirectorySeparatorChar + "Settings.xml";
        }
    }
}
