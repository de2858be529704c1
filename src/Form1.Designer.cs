namespace C4D_App
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.lbFreq = new System.Windows.Forms.Label();
            this.lbAmp = new System.Windows.Forms.Label();
            this.lbOffset = new System.Windows.Forms.Label();
            this.lbGain = new System.Windows.Forms.Label();
            this.lbHG = new System.Windows.Forms.Label();
            this.lbDK = new System.Windows.Forms.Label();
            this.lbRaw = new System.Windows.Forms.Label();
            this.lbSat = new System.Windows.Forms.Label();
            this.pbSaturation = new System.Windows.Forms.ProgressBar();
            this.cbSerialPort = new System.Windows.Forms.ComboBox();
            this.cbFrequency = new System.Windows.Forms.ComboBox();
            this.cbAmplitude = new System.Windows.Forms.ComboBox();
            this.udOffset = new System.Windows.Forms.NumericUpDown();
            this.cbGain = new System.Windows.Forms.ComboBox();
            this.cbHeadGain = new System.Windows.Forms.ComboBox();
            this.bnZero = new System.Windows.Forms.Button();
            this.lbDeltaK = new System.Windows.Forms.Label();
            this.lbKraw = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.bnProfiler = new System.Windows.Forms.Button();
            this.bnConnect = new System.Windows.Forms.Button();
            this.chkRecord = new System.Windows.Forms.CheckBox();
            this.ilIcons = new System.Windows.Forms.ImageList(this.components);
            this.pnlProfiler = new System.Windows.Forms.Panel();
            this.cbProfHG = new System.Windows.Forms.ComboBox();
            this.lbProfHG = new System.Windows.Forms.Label();
            this.lbStatus = new System.Windows.Forms.Label();
            this.rbAB = new System.Windows.Forms.RadioButton();
            this.rbB = new System.Windows.Forms.RadioButton();
            this.rbA = new System.Windows.Forms.RadioButton();
            this.bnSetB = new System.Windows.Forms.Button();
            this.bnStop = new System.Windows.Forms.Button();
            this.bnProfileGo = new System.Windows.Forms.Button();
            this.chkFast = new System.Windows.Forms.CheckBox();
            this.pbProfileProgress = new System.Windows.Forms.ProgressBar();
            this.spSerial = new System.IO.Ports.SerialPort(this.components);
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.loadProfilerDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProfilerDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProfilerImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrExpectResponse = new System.Windows.Forms.Timer(this.components);
            this.dataSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.profilerImageSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.profileDataSaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.profileOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.historyPlot1 = new HistoryPlot();
            this.profilePlot1 = new ProfilePlot();
            ((System.ComponentModel.ISupportInitialize)(this.udOffset)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.pnlProfiler.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Serial &Port:";
            // 
            // lbFreq
            // 
            this.lbFreq.AutoSize = true;
            this.lbFreq.Location = new System.Drawing.Point(3, 35);
            this.lbFreq.Name = "lbFreq";
            this.lbFreq.Size = new System.Drawing.Size(60, 13);
            this.lbFreq.TabIndex = 0;
            this.lbFreq.Text = "&Frequency:";
            // 
            // lbAmp
            // 
            this.lbAmp.AutoSize = true;
            this.lbAmp.Location = new System.Drawing.Point(3, 62);
            this.lbAmp.Name = "lbAmp";
            this.lbAmp.Size = new System.Drawing.Size(56, 13);
            this.lbAmp.TabIndex = 0;
            this.lbAmp.Text = "&Amplitude:";
            // 
            // lbOffset
            // 
            this.lbOffset.AutoSize = true;
            this.lbOffset.Location = new System.Drawing.Point(3, 88);
            this.lbOffset.Name = "lbOffset";
            this.lbOffset.Size = new System.Drawing.Size(38, 13);
            this.lbOffset.TabIndex = 0;
            this.lbOffset.Text = "&Offset:";
            // 
            // lbGain
            // 
            this.lbGain.AutoSize = true;
            this.lbGain.Location = new System.Drawing.Point(3, 115);
            this.lbGain.Name = "lbGain";
            this.lbGain.Size = new System.Drawing.Size(32, 13);
            this.lbGain.TabIndex = 0;
            this.lbGain.Text = "&Gain:";
            // 
            // lbHG
            // 
            this.lbHG.AutoSize = true;
            this.lbHG.Location = new System.Drawing.Point(3, 142);
            this.lbHG.Name = "lbHG";
            this.lbHG.Size = new System.Drawing.Size(87, 13);
            this.lbHG.TabIndex = 0;
            this.lbHG.Text = "&Headstage Gain:";
            // 
            // lbDK
            // 
            this.lbDK.AutoSize = true;
            this.lbDK.Location = new System.Drawing.Point(3, 275);
            this.lbDK.Name = "lbDK";
            this.lbDK.Size = new System.Drawing.Size(42, 13);
            this.lbDK.TabIndex = 0;
            this.lbDK.Text = "DeltaK:";
            // 
            // lbRaw
            // 
            this.lbRaw.AutoSize = true;
            this.lbRaw.Location = new System.Drawing.Point(3, 302);
            this.lbRaw.Name = "lbRaw";
            this.lbRaw.Size = new System.Drawing.Size(34, 13);
            this.lbRaw.TabIndex = 0;
            this.lbRaw.Text = "Kraw:";
            // 
            // lbSat
            // 
            this.lbSat.AutoSize = true;
            this.lbSat.Location = new System.Drawing.Point(2, 329);
            this.lbSat.Name = "lbSat";
            this.lbSat.Size = new System.Drawing.Size(58, 13);
            this.lbSat.TabIndex = 0;
            this.lbSat.Text = "Saturation:";
            // 
            // pbSaturation
            // 
            this.pbSaturation.Location = new System.Drawing.Point(96, 328);
            this.pbSaturation.Maximum = 1000;
            this.pbSaturation.Name = "pbSaturation";
            this.pbSaturation.Size = new System.Drawing.Size(117, 14);
            this.pbSaturation.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbSaturation.TabIndex = 1;
            // 
            // cbSerialPort
            // 
            this.cbSerialPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSerialPort.FormattingEnabled = true;
            this.cbSerialPort.Location = new System.Drawing.Point(96, 5);
            this.cbSerialPort.Name = "cbSerialPort";
            this.cbSerialPort.Size = new System.Drawing.Size(117, 21);
            this.cbSerialPort.TabIndex = 2;
            // 
            // cbFrequency
            // 
            this.cbFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrequency.FormattingEnabled = true;
            this.cbFrequency.Location = new System.Drawing.Point(96, 32);
            this.cbFrequency.Name = "cbFrequency";
            this.cbFrequency.Size = new System.Drawing.Size(117, 21);
            this.cbFrequency.TabIndex = 2;
            this.cbFrequency.SelectedIndexChanged += new System.EventHandler(this.cbFrequency_SelectedIndexChanged);
            // 
            // cbAmplitude
            // 
            this.cbAmplitude.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAmplitude.FormattingEnabled = true;
            this.cbAmplitude.Location = new System.Drawing.Point(96, 59);
            this.cbAmplitude.Name = "cbAmplitude";
            this.cbAmplitude.Size = new System.Drawing.Size(117, 21);
            this.cbAmplitude.TabIndex = 2;
            this.cbAmplitude.SelectedIndexChanged += new System.EventHandler(this.cbAmplitude_SelectedIndexChanged);
            // 
            // udOffset
            // 
            this.udOffset.DecimalPlaces = 4;
            this.udOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.udOffset.Location = new System.Drawing.Point(96, 86);
            this.udOffset.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            this.udOffset.Name = "udOffset";
            this.udOffset.Size = new System.Drawing.Size(117, 20);
            this.udOffset.TabIndex = 4;
            this.udOffset.ValueChanged += new System.EventHandler(this.udOffset_ValueChanged);
            // 
            // cbGain
            // 
            this.cbGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGain.FormattingEnabled = true;
            this.cbGain.Location = new System.Drawing.Point(96, 112);
            this.cbGain.Name = "cbGain";
            this.cbGain.Size = new System.Drawing.Size(117, 21);
            this.cbGain.TabIndex = 2;
            this.cbGain.SelectedIndexChanged += new System.EventHandler(this.cbGain_SelectedIndexChanged);
            // 
            // cbHeadGain
            // 
            this.cbHeadGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHeadGain.FormattingEnabled = true;
            this.cbHeadGain.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.cbHeadGain.Location = new System.Drawing.Point(96, 139);
            this.cbHeadGain.Name = "cbHeadGain";
            this.cbHeadGain.Size = new System.Drawing.Size(117, 21);
            this.cbHeadGain.TabIndex = 2;
            this.cbHeadGain.SelectedIndexChanged += new System.EventHandler(this.cbHeadGain_SelectedIndexChanged);
            // 
            // bnZero
            // 
            this.bnZero.Location = new System.Drawing.Point(219, 83);
            this.bnZero.Name = "bnZero";
            this.bnZero.Size = new System.Drawing.Size(75, 23);
            this.bnZero.TabIndex = 5;
            this.bnZero.Text = "&Zero";
            this.bnZero.UseVisualStyleBackColor = true;
            this.bnZero.Click += new System.EventHandler(this.bnZero_Click);
            // 
            // lbDeltaK
            // 
            this.lbDeltaK.AutoSize = true;
            this.lbDeltaK.Location = new System.Drawing.Point(93, 275);
            this.lbDeltaK.Name = "lbDeltaK";
            this.lbDeltaK.Size = new System.Drawing.Size(16, 13);
            this.lbDeltaK.TabIndex = 6;
            this.lbDeltaK.Text = "---";
            // 
            // lbKraw
            // 
            this.lbKraw.AutoSize = true;
            this.lbKraw.Location = new System.Drawing.Point(93, 302);
            this.lbKraw.Name = "lbKraw";
            this.lbKraw.Size = new System.Drawing.Size(16, 13);
            this.lbKraw.TabIndex = 6;
            this.lbKraw.Text = "---";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.panel5, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlProfiler, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(876, 353);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.bnProfiler);
            this.panel5.Controls.Add(this.bnConnect);
            this.panel5.Controls.Add(this.historyPlot1);
            this.panel5.Controls.Add(this.chkRecord);
            this.panel5.Controls.Add(this.label1);
            this.panel5.Controls.Add(this.pbSaturation);
            this.panel5.Controls.Add(this.cbFrequency);
            this.panel5.Controls.Add(this.lbSat);
            this.panel5.Controls.Add(this.cbSerialPort);
            this.panel5.Controls.Add(this.cbAmplitude);
            this.panel5.Controls.Add(this.lbKraw);
            this.panel5.Controls.Add(this.lbHG);
            this.panel5.Controls.Add(this.lbFreq);
            this.panel5.Controls.Add(this.cbGain);
            this.panel5.Controls.Add(this.lbDeltaK);
            this.panel5.Controls.Add(this.lbRaw);
            this.panel5.Controls.Add(this.lbOffset);
            this.panel5.Controls.Add(this.cbHeadGain);
            this.panel5.Controls.Add(this.bnZero);
            this.panel5.Controls.Add(this.lbGain);
            this.panel5.Controls.Add(this.lbDK);
            this.panel5.Controls.Add(this.udOffset);
            this.panel5.Controls.Add(this.lbAmp);
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(299, 350);
            this.panel5.TabIndex = 9;
            // 
            // bnProfiler
            // 
            this.bnProfiler.Location = new System.Drawing.Point(219, 324);
            this.bnProfiler.Name = "bnProfiler";
            this.bnProfiler.Size = new System.Drawing.Size(75, 23);
            this.bnProfiler.TabIndex = 13;
            this.bnProfiler.Text = "&Profiler...";
            this.bnProfiler.UseVisualStyleBackColor = true;
            this.bnProfiler.Click += new System.EventHandler(this.bnProfiler_Click);
            // 
            // bnConnect
            // 
            this.bnConnect.Location = new System.Drawing.Point(219, 3);
            this.bnConnect.Name = "bnConnect";
            this.bnConnect.Size = new System.Drawing.Size(75, 23);
            this.bnConnect.TabIndex = 12;
            this.bnConnect.Text = "&Connect";
            this.bnConnect.UseVisualStyleBackColor = true;
            this.bnConnect.Click += new System.EventHandler(this.bnConnect_Click);
            // 
            // historyPlot1
            // 
            this.historyPlot1.BackColor = System.Drawing.SystemColors.Window;
            this.historyPlot1.Location = new System.Drawing.Point(6, 166);
            this.historyPlot1.Name = "historyPlot1";
            this.historyPlot1.Size = new System.Drawing.Size(288, 102);
            this.historyPlot1.TabIndex = 11;
            // 
            // chkRecord
            // 
            this.chkRecord.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkRecord.ImageKey = "Record.ico";
            this.chkRecord.ImageList = this.ilIcons;
            this.chkRecord.Location = new System.Drawing.Point(269, 274);
            this.chkRecord.Name = "chkRecord";
            this.chkRecord.Size = new System.Drawing.Size(25, 25);
            this.chkRecord.TabIndex = 10;
            this.chkRecord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkRecord.UseVisualStyleBackColor = true;
            this.chkRecord.CheckedChanged += new System.EventHandler(this.chkRecord_CheckedChanged);
            // 
            // ilIcons
            // 
            this.ilIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIcons.ImageStream")));
            this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilIcons.Images.SetKeyName(0, "Clear.ico");
            this.ilIcons.Images.SetKeyName(1, "Record.ico");
            this.ilIcons.Images.SetKeyName(2, "StopRecording.ico");
            // 
            // pnlProfiler
            // 
            this.pnlProfiler.Controls.Add(this.cbProfHG);
            this.pnlProfiler.Controls.Add(this.lbProfHG);
            this.pnlProfiler.Controls.Add(this.profilePlot1);
            this.pnlProfiler.Controls.Add(this.lbStatus);
            this.pnlProfiler.Controls.Add(this.rbAB);
            this.pnlProfiler.Controls.Add(this.rbB);
            this.pnlProfiler.Controls.Add(this.rbA);
            this.pnlProfiler.Controls.Add(this.bnSetB);
            this.pnlProfiler.Controls.Add(this.bnStop);
            this.pnlProfiler.Controls.Add(this.bnProfileGo);
            this.pnlProfiler.Controls.Add(this.chkFast);
            this.pnlProfiler.Controls.Add(this.pbProfileProgress);
            this.pnlProfiler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProfiler.Location = new System.Drawing.Point(308, 3);
            this.pnlProfiler.Name = "pnlProfiler";
            this.pnlProfiler.Size = new System.Drawing.Size(565, 350);
            this.pnlProfiler.TabIndex = 9;
            // 
            // cbProfHG
            // 
            this.cbProfHG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProfHG.FormattingEnabled = true;
            this.cbProfHG.Items.AddRange(new object[] {
            "Off only",
            "On only",
            "Both"});
            this.cbProfHG.Location = new System.Drawing.Point(94, 5);
            this.cbProfHG.Name = "cbProfHG";
            this.cbProfHG.Size = new System.Drawing.Size(78, 21);
            this.cbProfHG.TabIndex = 6;
            // 
            // lbProfHG
            // 
            this.lbProfHG.AutoSize = true;
            this.lbProfHG.Location = new System.Drawing.Point(3, 8);
            this.lbProfHG.Name = "lbProfHG";
            this.lbProfHG.Size = new System.Drawing.Size(85, 13);
            this.lbProfHG.TabIndex = 5;
            this.lbProfHG.Text = "Headstage gain:";
            // 
            // profilePlot1
            // 
            this.profilePlot1.BackColor = System.Drawing.SystemColors.Window;
            this.profilePlot1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.profilePlot1.Location = new System.Drawing.Point(0, 54);
            this.profilePlot1.Name = "profilePlot1";
            this.profilePlot1.Size = new System.Drawing.Size(565, 296);
            this.profilePlot1.TabIndex = 4;
            // 
            // lbStatus
            // 
            this.lbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbStatus.Location = new System.Drawing.Point(0, 32);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(436, 16);
            this.lbStatus.TabIndex = 3;
            // 
            // rbAB
            // 
            this.rbAB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbAB.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbAB.Location = new System.Drawing.Point(514, 3);
            this.rbAB.Name = "rbAB";
            this.rbAB.Size = new System.Drawing.Size(51, 23);
            this.rbAB.TabIndex = 2;
            this.rbAB.Text = "A-B";
            this.rbAB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbAB.UseVisualStyleBackColor = true;
            this.rbAB.CheckedChanged += new System.EventHandler(this.rbAB_CheckedChanged);
            // 
            // rbB
            // 
            this.rbB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbB.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbB.Location = new System.Drawing.Point(457, 3);
            this.rbB.Name = "rbB";
            this.rbB.Size = new System.Drawing.Size(51, 23);
            this.rbB.TabIndex = 2;
            this.rbB.Text = "B";
            this.rbB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbB.UseVisualStyleBackColor = true;
            this.rbB.CheckedChanged += new System.EventHandler(this.rbB_CheckedChanged);
            // 
            // rbA
            // 
            this.rbA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbA.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbA.Checked = true;
            this.rbA.Location = new System.Drawing.Point(400, 3);
            this.rbA.Name = "rbA";
            this.rbA.Size = new System.Drawing.Size(51, 23);
            this.rbA.TabIndex = 2;
            this.rbA.TabStop = true;
            this.rbA.Text = "A";
            this.rbA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbA.UseVisualStyleBackColor = true;
            this.rbA.CheckedChanged += new System.EventHandler(this.rbA_CheckedChanged);
            // 
            // bnSetB
            // 
            this.bnSetB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bnSetB.Location = new System.Drawing.Point(343, 3);
            this.bnSetB.Name = "bnSetB";
            this.bnSetB.Size = new System.Drawing.Size(51, 23);
            this.bnSetB.TabIndex = 1;
            this.bnSetB.Text = "Set &B";
            this.bnSetB.UseVisualStyleBackColor = true;
            this.bnSetB.Click += new System.EventHandler(this.bnSetB_Click);
            // 
            // bnStop
            // 
            this.bnStop.Enabled = false;
            this.bnStop.Location = new System.Drawing.Point(235, 3);
            this.bnStop.Name = "bnStop";
            this.bnStop.Size = new System.Drawing.Size(51, 23);
            this.bnStop.TabIndex = 1;
            this.bnStop.Text = "Sto&p";
            this.bnStop.UseVisualStyleBackColor = true;
            this.bnStop.Click += new System.EventHandler(this.bnStop_Click);
            // 
            // bnProfileGo
            // 
            this.bnProfileGo.Location = new System.Drawing.Point(178, 3);
            this.bnProfileGo.Name = "bnProfileGo";
            this.bnProfileGo.Size = new System.Drawing.Size(51, 23);
            this.bnProfileGo.TabIndex = 1;
            this.bnProfileGo.Text = "&Run";
            this.bnProfileGo.UseVisualStyleBackColor = true;
            this.bnProfileGo.Click += new System.EventHandler(this.bnProfileGo_Click);
            // 
            // chkFast
            // 
            this.chkFast.AutoSize = true;
            this.chkFast.Location = new System.Drawing.Point(292, 7);
            this.chkFast.Name = "chkFast";
            this.chkFast.Size = new System.Drawing.Size(46, 17);
            this.chkFast.TabIndex = 0;
            this.chkFast.Text = "F&ast";
            this.chkFast.UseVisualStyleBackColor = true;
            this.chkFast.Visible = false;
            // 
            // pbProfileProgress
            // 
            this.pbProfileProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbProfileProgress.Location = new System.Drawing.Point(442, 32);
            this.pbProfileProgress.Name = "pbProfileProgress";
            this.pbProfileProgress.Size = new System.Drawing.Size(123, 16);
            this.pbProfileProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbProfileProgress.TabIndex = 1;
            // 
            // spSerial
            // 
            this.spSerial.BaudRate = 115200;
            this.spSerial.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.spSerial_DataReceived);
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(876, 24);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.saveToolStripMenuItem1,
            this.toolStripSeparator5,
            this.loadProfilerDataToolStripMenuItem,
            this.saveProfilerDataToolStripMenuItem,
            this.saveProfilerImageToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem1});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem1
            // 
            this.saveToolStripMenuItem1.Name = "saveToolStripMenuItem1";
            this.saveToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem1.Size = new System.Drawing.Size(168, 22);
            this.saveToolStripMenuItem1.Text = "&Save";
            this.saveToolStripMenuItem1.Click += new System.EventHandler(this.saveToolStripMenuItem1_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(165, 6);
            // 
            // loadProfilerDataToolStripMenuItem
            // 
            this.loadProfilerDataToolStripMenuItem.Name = "loadProfilerDataToolStripMenuItem";
            this.loadProfilerDataToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.loadProfilerDataToolStripMenuItem.Text = "&Load Profiler Data";
            this.loadProfilerDataToolStripMenuItem.Click += new System.EventHandler(this.loadProfilerDataToolStripMenuItem_Click);
            // 
            // saveProfilerDataToolStripMenuItem
            // 
            this.saveProfilerDataToolStripMenuItem.Name = "saveProfilerDataToolStripMenuItem";
            this.saveProfilerDataToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.saveProfilerDataToolStripMenuItem.Text = "Save Profiler &Data";
            this.saveProfilerDataToolStripMenuItem.Click += new System.EventHandler(this.saveProfilerDataToolStripMenuItem_Click);
            // 
            // saveProfilerImageToolStripMenuItem
            // 
            this.saveProfilerImageToolStripMenuItem.Name = "saveProfilerImageToolStripMenuItem";
            this.saveProfilerImageToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.saveProfilerImageToolStripMenuItem.Text = "Save &Profiler Image";
            this.saveProfilerImageToolStripMenuItem.Click += new System.EventHandler(this.saveProfilerImageToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(165, 6);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(168, 22);
            this.exitToolStripMenuItem1.Text = "E&xit";
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(103, 22);
            this.aboutToolStripMenuItem1.Text = "&About";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            // 
            // tmrExpectResponse
            // 
            this.tmrExpectResponse.Interval = 2000;
            this.tmrExpectResponse.Tick += new System.EventHandler(this.tmrExpectResponse_Tick);
            // 
            // dataSaveFileDialog
            // 
            this.dataSaveFileDialog.Filter = "C4D Text File (*.txt)|*.txt|All Files (*.*)|*.*";
            // 
            // profilerImageSaveFileDialog
            // 
            this.profilerImageSaveFileDialog.Filter = "PNG Image (*.png)|*.png|All Files (*.*)|*.*";
            // 
            // profileDataSaveDialog
            // 
            this.profileDataSaveDialog.Filter = "C4D Profile Data (*.c4dprof)|*.c4dprof|All Files (*.*)|*.*";
            // 
            // profileOpenFileDialog
            // 
            this.profileOpenFileDialog.Filter = "C4D Profile Data (*.c4dprof)|*.c4dprof|All Files (*.*)|*.*";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(876, 377);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "C4D App";
            ((System.ComponentModel.ISupportInitialize)(this.udOffset)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.pnlProfiler.ResumeLayout(false);
            this.pnlProfiler.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbFreq;
        private System.Windows.Forms.Label lbAmp;
        private System.Windows.Forms.Label lbOffset;
        private System.Windows.Forms.Label lbGain;
        private System.Windows.Forms.Label lbHG;
        private System.Windows.Forms.Label lbDK;
        private System.Windows.Forms.Label lbRaw;
        private System.Windows.Forms.Label lbSat;
        private System.Windows.Forms.ProgressBar pbSaturation;
        private System.Windows.Forms.ComboBox cbSerialPort;
        private System.Windows.Forms.ComboBox cbFrequency;
        private System.Windows.Forms.ComboBox cbAmplitude;
        private System.Windows.Forms.NumericUpDown udOffset;
        private System.Windows.Forms.ComboBox cbGain;
        private System.Windows.Forms.ComboBox cbHeadGain;
        private System.Windows.Forms.Button bnZero;
        private System.Windows.Forms.Label lbDeltaK;
        private System.Windows.Forms.Label lbKraw;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlProfiler;
        private System.Windows.Forms.Button bnProfileGo;
        private System.Windows.Forms.CheckBox chkFast;
        private System.Windows.Forms.ProgressBar pbProfileProgress;
        private System.Windows.Forms.Button bnStop;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.RadioButton rbAB;
        private System.Windows.Forms.RadioButton rbB;
        private System.Windows.Forms.RadioButton rbA;
        private System.IO.Ports.SerialPort spSerial;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Timer tmrUpdate;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadProfilerDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveProfilerDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        private System.Windows.Forms.Timer tmrExpectResponse;
        private System.Windows.Forms.CheckBox chkRecord;
        private System.Windows.Forms.ImageList ilIcons;
        private ProfilePlot profilePlot1;
        private System.Windows.Forms.Button bnSetB;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private HistoryPlot historyPlot1;
        private System.Windows.Forms.ComboBox cbProfHG;
        private System.Windows.Forms.Label lbProfHG;
        private System.Windows.Forms.Button bnConnect;
        private System.Windows.Forms.Button bnProfiler;
        private System.Windows.Forms.SaveFileDialog dataSaveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem saveProfilerImageToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog profilerImageSaveFileDialog;
        private System.Windows.Forms.SaveFileDialog profileDataSaveDialog;
        private System.Windows.Forms.OpenFileDialog profileOpenFileDialog;
    }
}
