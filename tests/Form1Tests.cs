/*
 * Drives the main window through its controls and menus, with a fresh window for each test,
 * against the simulated detector on COM1 and the silent port COM2. Helpers connect, pick combo
 * entries, read voltage labels, record readings and load a one-point profile. Dialogs opened by a
 * click are answered through Ui.Answer, which hands back the dialog so its text can be checked.
 * The detector object lasts for the whole run, so settings chosen in one window are still there
 * when a later window connects, and some tests rely on that to check what is read back.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace C4D_App.Tests
{
    /// <summary>
    /// The jobs of the main window, run against the simulated detector on COM1.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with its own newly
        /// started window. Tests that reopen the window assign this field again, so Dispose closes
        /// the last one.
        /// </summary>
        Form1 Form = Ui.Start();

        /// <summary>
        /// Skips a window that is already disposed, as after File &gt; Exit, because closing a
        /// disposed form throws.
        /// </summary>
        public void Dispose()
        {
            if (!Form.IsDisposed)
            {
                Form.Close();
            }
        }

        T C<T>(string name) where T : Control
        {
            return Ui.Find<T>(Form, name);
        }

        ToolStripMenuItem Menu(string name)
        {
            return Ui.Menu(Form, name);
        }

        /// <summary>
        /// Selects the port, clicks Connect and waits up to three seconds. The wait ends once the
        /// window has read the detector's settings (a frequency is selected) and shown a first
        /// reading (Kraw is no longer ---).
        /// </summary>
        void Connect(string port)
        {
            C<ComboBox>("cbSerialPort").SelectedItem = port;
            C<Button>("bnConnect").PerformClick();
            Assert.True(Ui.PumpUntil(() => C<ComboBox>("cbFrequency").SelectedIndex != -1 && C<Label>("lbKraw").Text != "---", 3000));
        }

        /// <summary>
        /// Selects the entry whose text matches exactly. FindStringExact gives -1 for text the
        /// combo does not list, and the assert catches that.
        /// </summary>
        void Choose(string combo, string text)
        {
            ComboBox cb = C<ComboBox>(combo);
            cb.SelectedIndex = cb.FindStringExact(text);
            Assert.NotEqual(-1, cb.SelectedIndex);
        }

        /// <summary>
        /// Reads a label such as 0.1234 V as a number. It drops the unit and parses with the
        /// invariant culture, so the point is the decimal separator on any machine.
        /// </summary>
        double Volts(string label)
        {
            return Double.Parse(C<Label>(label).Text.Replace(" V", ""), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Records until count more readings are in the samples, then stops recording.
        /// </summary>
        SampleList Record(int count)
        {
            SampleList samples = C<HistoryPlot>("historyPlot1").SL;
            // Counting from the present total keeps earlier samples from ending the wait at once.
            // Five seconds are allowed for count more readings to arrive.
            int target = samples.Count + count;
            C<CheckBox>("chkRecord").Checked = true;
            Assert.True(Ui.PumpUntil(() => samples.Count >= target, 5000));
            C<CheckBox>("chkRecord").Checked = false;
            return samples;
        }

        /// <summary>
        /// A new GUID in each name keeps the files of different tests and runs apart.
        /// </summary>
        static string Temp(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "c4d-" + Guid.NewGuid() + extension);
        }

        [Fact]
        public void StartListsPortsSetsIconAndHidesProfiler()
        {
            Assert.Equal("C4D App", Form.Text);
            // The window's icon must differ from the one a plain Form gets by default.
            Assert.NotSame(new Form().Icon, Form.Icon);
            Assert.Equal(new[] { "COM1", "COM2" }, C<ComboBox>("cbSerialPort").Items.Cast<string>());
            // The profiler panel starts collapsed. It opens to more than 300 pixels once its
            // button is clicked and the layout has been pumped.
            Assert.True(C<Panel>("pnlProfiler").Width <= 1);
            C<Button>("bnProfiler").PerformClick();
            Ui.Pump(100);
            Assert.True(C<Panel>("pnlProfiler").Width > 300);
            // With the panel open, the status label must not overlap the profile progress bar.
            Assert.False(C<Label>("lbStatus").Bounds.IntersectsWith(C<ProgressBar>("pbProfileProgress").Bounds));
        }

        [Fact]
        public void ConnectSavesThePortThatTheNextStartSelects()
        {
            C<ComboBox>("cbSerialPort").SelectedItem = "COM2";
            C<Button>("bnConnect").PerformClick();
            // The & marks the button's access key. Right after the click the port is open, so the
            // button offers Disconnect; a second click closes the port.
            Assert.Equal("Dis&connect", C<Button>("bnConnect").Text);
            C<Button>("bnConnect").PerformClick();
            Assert.Equal("&Connect", C<Button>("bnConnect").Text);
            Form.Close();

            // A new window selects the port that the last connection used.
            Form = Ui.Start();
            Assert.Equal("COM2", C<ComboBox>("cbSerialPort").Text);
            Form.Close();

            // A settings file that can't be read falls back to the first port.
            string settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                @"ralviVo\C4D App") + Path.DirectorySeparatorChar + "Settings.xml";
            File.WriteAllText(settings, "not xml");
            Form = Ui.Start();
            Assert.Equal("COM1", C<ComboBox>("cbSerialPort").Text);
        }

        [Fact]
        public void ConnectFailuresAreReportedAndLeaveThePortClosed()
        {
            // With no port selected the port name is empty, so opening fails and the window
            // reports the failure.
            C<ComboBox>("cbSerialPort").SelectedIndex = -1;
            Form box = Ui.Answer(() => C<Button>("bnConnect").PerformClick(), f => Ui.Click(f, "OK"));
            Assert.StartsWith("Unable to open serial port", Ui.MessageText(box));
            Assert.Equal("&Connect", C<Button>("bnConnect").Text);

            // COM2 opens but never answers. The window reports that no response came, leaves the
            // port closed and keeps Zero disabled.
            C<ComboBox>("cbSerialPort").SelectedItem = "COM2";
            box = Ui.Answer(() => C<Button>("bnConnect").PerformClick(), f => Ui.Click(f, "OK"));
            Assert.Equal("No response from C4D Detector", Ui.MessageText(box));
            Assert.Equal("&Connect", C<Button>("bnConnect").Text);
            Assert.False(C<Button>("bnZero").Enabled);
        }

        [Fact]
        public void ConnectFillsTheSettingsAndShowsMovingReadings()
        {
            Connect("COM1");
            Assert.True(C<Button>("bnZero").Enabled);
            foreach (string cb in new[] { "cbFrequency", "cbAmplitude", "cbGain", "cbHeadGain" })
            {
                Assert.NotEqual(-1, C<ComboBox>(cb).SelectedIndex);
            }
            double kraw = Volts("lbKraw");
            // The saturation bar spans 0 to 1000 over 0 to 2.5 V of Kraw. For example, 0.6 V gives
            // 0.6 * 1000 / 2.5 = 240, and anything from 2.5 V up gives 1000.
            Assert.Equal(Math.Min(1000, (int)(kraw * 1000 / 2.5)), C<ProgressBar>("pbSaturation").Value);
            // Kraw carries a small ripple that changes with every reading, so a later reading
            // shows a different four-decimal value.
            Assert.True(Ui.PumpUntil(() => Volts("lbKraw") != kraw, 2000));
        }

        [Fact]
        public void EachControlChangesTheDetector()
        {
            Connect("COM1");
            Choose("cbFrequency", "800 kHz");
            Choose("cbAmplitude", "20 %");
            Choose("cbGain", "10");
            Choose("cbHeadGain", "On");
            C<NumericUpDown>("udOffset").Value = 0.1m;
            // The pause lets the new settings reach the detector and lets a reading taken with
            // them reach the labels.
            Ui.Pump(1500);
            // DeltaK is Kraw less the 0.1 V offset, checked to three decimal places.
            Assert.Equal(Volts("lbKraw") - 0.1, Volts("lbDeltaK"), 3);
            Form.Close();

            // The detector kept its settings, so the new window reads back each value chosen
            // above.
            Form = Ui.Start();
            Connect("COM1");
            Assert.Equal("800 kHz", C<ComboBox>("cbFrequency").Text);
            Assert.Equal("20 %", C<ComboBox>("cbAmplitude").Text);
            Assert.Equal("10", C<ComboBox>("cbGain").Text);
            Assert.Equal("On", C<ComboBox>("cbHeadGain").Text);
            Assert.Equal(0.1m, C<NumericUpDown>("udOffset").Value);
        }

        [Fact]
        public void ZeroShowsZeroingUntilTheDetectorReportsItsOffset()
        {
            Connect("COM1");
            // Half amplitude at gain 1 keeps Kraw below 0.6 * 1.8 plus about 0.05 V at any
            // frequency or head gain, well under the 2.5 V limit, so zeroing can succeed.
            Choose("cbAmplitude", "50 %");
            Choose("cbGain", "1");
            Ui.Pump(800);
            C<Button>("bnZero").PerformClick();
            // The Zeroing window appears within a second of the click. It closes once the detector
            // answers, about a second later.
            Assert.True(Ui.PumpUntil(() => Application.OpenForms.OfType<Zeroing>().Any(), 1000));
            Assert.True(Ui.PumpUntil(() => !Application.OpenForms.OfType<Zeroing>().Any(), 3000));
            Ui.Pump(300);
            // The new offset is the Kraw the detector saw, which equals the shown Kraw to one
            // decimal place.
            Assert.Equal(Volts("lbKraw"), (double)C<NumericUpDown>("udOffset").Value, 1);
            // Kraw varies by up to 0.05 V from the recurring peak plus 0.002 V of ripple, so after
            // zeroing DeltaK stays within 0.06 V of zero.
            Assert.True(Math.Abs(Volts("lbDeltaK")) < 0.06);
        }

        [Fact]
        public void ZeroOnASaturatedSignalShowsTheDetectorsError()
        {
            Connect("COM1");
            // With amplitude 100 % and gain 100, Kraw is at least 12 / (1 + 1.3²) ≈ 4.5 V at any
            // frequency. The detector clips it to 2.5 V and refuses to zero.
            Choose("cbAmplitude", "100 %");
            Choose("cbGain", "100");
            Ui.Pump(800);
            Form box = Ui.Answer(() => C<Button>("bnZero").PerformClick(), f => Ui.Click(f, "OK"));
            Assert.Equal("C4D Error Cannot zero: signal saturated", Ui.MessageText(box));
            // Once the error box is answered, the Zeroing window closes too.
            Assert.True(Ui.PumpUntil(() => !Application.OpenForms.OfType<Zeroing>().Any(), 1000));
        }

        [Fact]
        public void RecordingAddsReadingsThatTheHistoryPlotDraws()
        {
            Connect("COM1");
            HistoryPlot plot = C<HistoryPlot>("historyPlot1");
            int count = Record(10).Count;
            Ui.Pump(500);
            // After recording stops and the window settles, no further samples are added.
            Assert.Equal(count, plot.SL.Count);
            // The newest sample holds the DeltaK shown in the label.
            Assert.Equal(Volts("lbDeltaK"), plot.SL.Last().Delta);
            using (Bitmap bmp = new Bitmap(plot.Width, plot.Height))
            {
                plot.DrawToBitmap(bmp, new Rectangle(Point.Empty, plot.Size));
                // At least one pixel column must hold a pixel of the plot's blue line.
                Assert.Contains(Enumerable.Range(0, plot.Width), x => Enumerable.Range(0, plot.Height).Any(y => bmp.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb()));
            }
        }

        [Fact]
        public void SaveWritesEachRecordingSessionAsTabSeparatedRows()
        {
            Connect("COM1");
            int first = Record(3).Count;
            // The pause between the two recordings makes them two sessions in the saved file.
            Ui.Pump(1300);
            SampleList samples = Record(3);

            string path = Temp(".txt");
            Ui.Answer(() => Menu("saveToolStripMenuItem1").PerformClick(), f => Ui.ChooseFile(f, path, "Save"));
            string[] lines = File.ReadAllLines(path);
            Assert.Equal("C4D App Data", lines[0]);
            Assert.Equal("Date\tTime\tHeadGain\tFrequency\tAmplitude\tDeltaK\tKraw", lines[1]);
            // Two heading lines, plus one blank line between the sessions, make three lines beyond
            // the samples.
            Assert.Equal(samples.Count + 3, lines.Length);
            // The blank line comes straight after the first session's rows.
            Assert.Equal("", lines[2 + first]);
            // In the first data row the date and time are skipped. The remaining columns must
            // match the first sample, with numbers written by ToString in the current culture.
            string[] row = lines[2].Split('\t');
            Assert.Equal(new[] { samples[0].Settings.HG ? "On" : "Off", samples[0].Settings.Frequency.ToString(),
                samples[0].Settings.Amplitude.ToString(), samples[0].Delta.ToString(), samples[0].Raw.ToString() }, row.Skip(2));
        }

        [Fact]
        public void NewClearsSamplesAndProfileOnlyAfterConfirmation()
        {
            Connect("COM1");
            SampleList samples = Record(3);
            ProfilePlot plot = LoadProfile(0.75, 0.25);

            // Cancel keeps both the recorded samples and the profile.
            Form box = Ui.Answer(() => Menu("newToolStripMenuItem").PerformClick(), f => Ui.Click(f, "Cancel"));
            Assert.Equal("Clear all points, and profiler data?", Ui.MessageText(box));
            Assert.NotEmpty(samples);
            Assert.NotEmpty(plot.Profile.A);
            // OK empties the samples and A, and removes B.
            Ui.Answer(() => Menu("newToolStripMenuItem").PerformClick(), f => Ui.Click(f, "OK"));
            Assert.Empty(samples);
            Assert.Empty(plot.Profile.A);
            Assert.Null(plot.Profile.B);
        }

        /// <summary>
        /// Loads, through File > Load Profiler Data, a profile of one point: 500 kHz, 50 %, head
        /// gain off, valued a in A and b in B.
        /// </summary>
        ProfilePlot LoadProfile(double a, double b)
        {
            // The profile is written to a file first, then read back through the menu as a user
            // would load it.
            C4DProfile profile = new C4DProfile();
            profile.A.Add(new ProfilerSample(500, 50, false) { Delta = a, Done = true });
            profile.B = new ProfilerPlan();
            profile.B.Add(new ProfilerSample(500, 50, false) { Delta = b, Done = true });
            string path = Temp(".c4dprof");
            profile.SaveToFile(path);
            C<Button>("bnProfiler").PerformClick();
            Ui.Answer(() => Menu("loadProfilerDataToolStripMenuItem").PerformClick(), f => Ui.ChooseFile(f, path, "Open"));
            ProfilePlot plot = C<ProfilePlot>("profilePlot1");
            Assert.Equal(a, plot.Profile.A.Single().Delta);
            return plot;
        }

        string Hover(ProfilePlot plot)
        {
            // OnMouseMove is protected, so reflection calls it with the mouse at the plot's
            // centre. With one head gain state, one frequency and one amplitude, the single cell
            // fills the whole grid. The centre therefore lies on the cell, and the status label
            // gets its reading.
            MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
            move.Invoke(plot, new object[] { new MouseEventArgs(MouseButtons.None, 0, plot.Width / 2, plot.Height / 2, 0) });
            return C<Label>("lbStatus").Text;
        }

        [Fact]
        public void ProfilerShowsAOrBOrTheirDifferenceUnderTheMouse()
        {
            ProfilePlot plot = LoadProfile(0.75, 0.25);
            // A shows 0.75, B shows 0.25, and A-B shows their difference, 0.5.
            Assert.Equal("500 kHz, 50%, HG off => 0.75 V", Hover(plot));
            C<RadioButton>("rbB").Checked = true;
            Assert.Equal("500 kHz, 50%, HG off => 0.25 V", Hover(plot));
            C<RadioButton>("rbAB").Checked = true;
            Assert.Equal("500 kHz, 50%, HG off => 0.5 V", Hover(plot));
            // Set B copies A into B, so A-B becomes 0.75 - 0.75 = 0.
            C<Button>("bnSetB").PerformClick();
            Assert.Equal("500 kHz, 50%, HG off => 0 V", Hover(plot));
            // Leaving the plot clears the status label.
            typeof(Control).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plot, new object[] { EventArgs.Empty });
            Assert.Equal("", C<Label>("lbStatus").Text);
        }

        [Fact]
        public void ProfilerDataAndImageAreSaved()
        {
            ProfilePlot plot = LoadProfile(0.75, 0.25);
            string data = Temp(".c4dprof");
            Ui.Answer(() => Menu("saveProfilerDataToolStripMenuItem").PerformClick(), f => Ui.ChooseFile(f, data, "Save"));
            C4DProfile saved = C4DProfile.CreateFromFile(data);
            // Both values and both Done flags must survive the save.
            Assert.Equal(new[] { 0.75, 0.25 }, new[] { saved.A.Single().Delta, saved.B.Single().Delta });
            Assert.True(saved.A[0].Done && saved.B[0].Done);

            string image = Temp(".png");
            Ui.Answer(() => Menu("saveProfilerImageToolStripMenuItem").PerformClick(), f => Ui.ChooseFile(f, image, "Save"));
            // The saved PNG must match the plot's size. Its centre pixel is the shaded cell, not
            // the background: one done cell gives min = max, so t = 0.5 and the colour is (127,
            // 64, 127).
            using (Bitmap png = new Bitmap(image))
            {
                Assert.Equal(plot.Size, png.Size);
                Assert.NotEqual(plot.BackColor.ToArgb(), png.GetPixel(plot.Width / 2, plot.Height / 2).ToArgb());
            }
        }

        [Fact]
        public void ProfilerRunMeasuresEveryPlannedPointAndStopEndsARun()
        {
            Connect("COM1");
            C<Button>("bnProfiler").PerformClick();
            string amplitude = C<ComboBox>("cbAmplitude").Text;
            C<ComboBox>("cbProfHG").SelectedIndex = 0;
            C<CheckBox>("chkFast").Checked = true;
            C<Button>("bnProfileGo").PerformClick();
            int progress = 0;
            // Tracks the highest progress seen while waiting, up to 90 seconds, for Stop to become
            // disabled, which marks the end of the run.
            Assert.True(Ui.PumpUntil(() =>
            {
                progress = Math.Max(progress, C<ProgressBar>("pbProfileProgress").Value);
                return !C<Button>("bnStop").Enabled;
            }, 90000));
            Assert.True(progress > 0);
            ProfilerPlan plan = C<ProfilePlot>("profilePlot1").Profile.A;
            // The first head gain choice plans 30 points.
            Assert.Equal(30, plan.Count);
            // Every point is measured with head gain off, and its raw reading equals its DeltaK.
            Assert.All(plan, ps => Assert.True(ps.Done && !ps.Settings.HG && ps.Raw == ps.Delta));
            // The detector's reading rises with amplitude at each frequency.
            foreach (ProfilerSample ps in plan.Where(p => p.Settings.Amplitude > 20))
            {
                Assert.True(ps.Delta > plan.Single(p => p.Settings.Frequency == ps.Settings.Frequency && p.Settings.Amplitude == ps.Settings.Amplitude - 20).Delta);
            }
            // The run leaves recording off. A second later, the amplitude combo is back at its
            // value from before the run.
            Assert.False(C<CheckBox>("chkRecord").Checked);
            Ui.Pump(1000);
            Assert.Equal(amplitude, C<ComboBox>("cbAmplitude").Text);

            // B keeps its copy of this run while the next run refills A.
            C<Button>("bnSetB").PerformClick();
            // The third head gain choice plans 60 points, twice as many as the first.
            C<ComboBox>("cbProfHG").SelectedIndex = 2;
            C<Button>("bnProfileGo").PerformClick();
            Ui.PumpUntil(() => C<ProgressBar>("pbProfileProgress").Value > 0, 10000);
            // File > New is disabled while a run is in progress.
            Assert.False(Menu("newToolStripMenuItem").Enabled);
            C<Button>("bnStop").PerformClick();
            Assert.True(C<Button>("bnProfileGo").Enabled);
            plan = C<ProfilePlot>("profilePlot1").Profile.A;
            // Stopped early, A keeps all 60 planned points with some not yet measured, while B
            // still holds the 30 done points of the first run.
            Assert.Equal(60, plan.Count);
            Assert.Contains(plan, ps => !ps.Done);
            Assert.Equal(30, C<ProfilePlot>("profilePlot1").Profile.B.Count(ps => ps.Done));

            // Stop ends a run whose port was closed, and polling waits for the next Connect.
            C<Button>("bnProfileGo").PerformClick();
            // The port is still open, so this click disconnects. Stop must still end the run
            // afterwards.
            C<Button>("bnConnect").PerformClick();
            C<Button>("bnStop").PerformClick();
            Ui.Pump(500);
            Assert.True(Menu("newToolStripMenuItem").Enabled);
            // Reconnecting restarts polling, so Kraw changes again within five seconds.
            C<Button>("bnConnect").PerformClick();
            double kraw = Volts("lbKraw");
            Assert.True(Ui.PumpUntil(() => Volts("lbKraw") != kraw, 5000));
        }

        [Fact]
        public void AboutShowsTheNameAndVersion()
        {
            Form about = Ui.Answer(() => Menu("aboutToolStripMenuItem1").PerformClick(), f => Ui.Click(f, "OK"));
            // The dialog shows the program name and a version text read from the assembly.
            Assert.Contains(Ui.All(about), c => c.Text == "C4D App");
            Assert.Contains(Ui.All(about), c => c.Text.StartsWith("Version 1."));
            // OK closes the dialog, which leaves it hidden.
            Assert.False(about.Visible);
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            // Exit closes the main window, and closing it disposes it.
            Menu("exitToolStripMenuItem1").PerformClick();
            Assert.True(Form.IsDisposed);
        }
    }
}
