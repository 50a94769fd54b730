/*
 * Runs the main window of a serial device control tool. The constructor reads startup settings and
 * the command line, the load handler restores saved choices and connects, and the button handlers
 * talk to the device through serialPort. A scenario run goes from btnRun_Click, which checks the
 * port and an "A" echo, to a BackgroundWorker that sends each line through SndLine and reports
 * progress, and then to a completion handler that saves results and re-enables the controls.
 * Shared fields such as UsbMode, ScenarioProcessing, StartupScenarioFile and GraphFilePathMemory
 * link these handlers, and button texts act as the state of the connect and calibration flows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using MDRX1_ControlBox.Properties;
using Properties = MDRX1_ControlBox.Properties;

namespace ControlBox
{
    public partial class ControlBox : Form
    {
        // === Public =========================================================
        public ControlBox()
        {
            // Get Application Path
            AppPath = AppDomain.CurrentDomain.BaseDirectory;
            // This line still goes to the standard console, because the log redirect below happens
            // only after the settings are read.
            Console.WriteLine("[CB-Main][Initial ]" + CmInf + "Obtained-ApplicationPath");

            // Debug and Log Mode
            DebugMode = Properties.Settings.Default.DebugMode;
            LogMode = Properties.Settings.Default.LogMode;
            // The log file is opened only when both DebugMode and LogMode are set. From then on
            // every Console.WriteLine in the program goes to MDRX1_ControlBox.log in the
            // application folder.
            if (DebugMode == true && LogMode == true)
            {
                StreamWriter writer = new StreamWriter(AppPath + "MDRX1_ControlBox.log");
                // AutoFlush writes each line at once, so the log holds everything written up to
                // the moment the program stops.
                writer.AutoFlush = true;
                // The synchronized wrapper lets the BackgroundWorker thread and the UI thread
                // write log lines without interleaving inside one call.
                TextWriter tw = TextWriter.Synchronized(writer);
                Console.SetOut(tw);
            }
            Console.WriteLine("[CB-Main][Initial ]" + CmInf + "Started-Initialization");

            // English Mode
            EnglishMode = Properties.Settings.Default.EnglishMode;
            if (EnglishMode == true)
            {
                // Set before InitializeComponent so the localized form resources, and any
                // Resources string looked up later on this thread, come from the English culture.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("en");
                Console.WriteLine("[CB-Main][Initial ]" + CmInf + "Detected-EnglishMode");
            }

            // Builds the designer controls. It must run before the load handler touches any
            // control.
            InitializeComponent();

            // Startup Scenario File
            string[] cmds = Environment.GetCommandLineArgs();
            // Environment.GetCommandLineArgs puts the executable path first, so the last element
            // wins. With no arguments StartupScenarioFile holds the program's own path, which
            // never ends in ".sro", so the startup-scenario branches stay off.
            foreach (string cmd in cmds)
            {
                StartupScenarioFile = cmd;
            }
            Console.WriteLine("[CB-Main][Initial ]" + CmInf + "Ended-Initialization");
        }

        // === UI =============================================================
        private void ControlBox_Load(object sender, EventArgs e)
        {
            // Each log line is built as "[CB-Main]" + FuncName + CmInf or CmErr + text. For
            // example: "[CB-Main][FormLoad]-Inf:Started-FormLoad".
            string FuncName = "[FormLoad]";
            Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Started-FormLoad");

            // Interface Set
            Initialing = true;
            // Initialing stays true from here to the end of the load, while the combo boxes and
            // check boxes are filled from saved values.
            UsbMode = false;
            lblScenario.Visible = false;
            ScenarioProcessing = false;

            // Create Folder
            if (Directory.Exists(AppPath + "Measure") == false)
            {
                // All paths are built by appending directly to AppPath, so the Measure and
                // Scenario folders are created beside the executable when missing.
                Directory.CreateDirectory(AppPath + "Measure");
                Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Generated-Measure folder");
            }
            if (Directory.Exists(AppPath + "Scenario") == false)
            {
                Directory.CreateDirectory(AppPath + "Scenario");
                Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Generated-Scenario folder");
            }

            // Setting Initialize
            SettingInitialize = Properties.Settings.Default.SettingInitialize;
            // When SettingInitialize is set, the user choices are reset in memory before they are
            // read below. Settings.Default.Save in the close handler then persists the reset
            // values. Settings.Default and Properties.Settings.Default name the same object
            // through the alias at the top.
            if (SettingInitialize == true)
            {
                Settings.Default.ColorMode = false;
                Settings.Default.LabelMode = false;
                Settings.Default.SizeKeepMode = false;
                Settings.Default.AutoSaveMode = true;
                Settings.Default.OverWriteMode = false;
                Settings.Default.SelectComPort = "";
                Settings.Default.SelectConMode = "";
                Settings.Default.SelectScenario = "";
                // A 985 by 578 client size and the origin are the defaults restored together with
                // the other reset values.
                Settings.Default.FormSize = new Size(985, 578);
                Settings.Default.FormLocation = new Point(0, 0);
                Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Detected-SettingInitialize");
            }

            // Get Setting Data & CheckBox Initial
            MasterMode = Properties.Settings.Default.MasterMode;
            GrayPrintMode = Properties.Settings.Default.GrayPrintMode;
            PerrMode = Properties.Settings.Default.PerrMode;
            ColorMode = Properties.Settings.Default.ColorMode;
            LabelMode = Properties.Settings.Default.LabelMode;
            SizeKeepMode = Properties.Settings.Default.SizeKeepMode;
            AutoSaveMode = Properties.Settings.Default.AutoSaveMode;
            OverWriteMode = Properties.Settings.Default.OverWriteMode;
            SelectComPort = Properties.Settings.Default.SelectComPort;
            SelectConMode = Properties.Settings.Default.SelectConMode;
            SelectScenario = Properties.Settings.Default.SelectScenario;
            FormSize = Properties.Settings.Default.FormSize;
            FormLocation = Properties.Settings.Default.FormLocation;
            Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Obtained-SettingValue");
            // Each if/else pair below copies one mode flag onto its check box, so the dialog opens
            // showing the saved state.
            if (DebugMode == true)
            {
                cbDebugMode.Checked = true;
            }
            else
            {
                cbDebugMode.Checked = false;
            }
            if (MasterMode == true)
            {
                cbMasterMode.Checked = true;
            }
            else
            {
                cbMasterMode.Checked = false;
            }
            if (EnglishMode == true)
            {
                cbEnglishMode.Checked = true;
            }
            else
            {
                cbEnglishMode.Checked = false;
            }
            if (LogMode == true)
            {
                cbLogMode.Checked = true;
            }
            else
            {
                cbLogMode.Checked = false;
            }
            if (SettingInitialize == true)
            {
                cbSettingInitialize.Checked = true;
            }
            else
            {
                cbSettingInitialize.Checked = false;
            }
            if (GrayPrintMode == true)
            {
                cbGrayPrintMode.Checked = true;
            }
            else
            {
                cbGrayPrintMode.Checked = false;
            }
            if (PerrMode == true)
            {
                cbPerrMode.Checked = true;
            }
            else
            {
                cbPerrMode.Checked = false;
            }
            if (ColorMode == true)
            {
                cbColorMode.Checked = true;
            }
            else
            {
                cbColorMode.Checked = false;
            }
            if (LabelMode == true)
            {
                cbLabelMode.Checked = true;
            }
            else
            {
                cbLabelMode.Checked = false;
            }
            if (SizeKeepMode == true)
            {
                cbSizeKeepMode.Checked = true;
            }
            else
            {
                cbSizeKeepMode.Checked = false;
            }
            if (AutoSaveMode == true)
            {
                cbAutoSaveMode.Checked = true;
            }
            else
            {
                cbAutoSaveMode.Checked = false;
            }
            if (OverWriteMode == true)
            {
                cbOverWriteMode.Checked = true;
            }
            else
            {
                cbOverWriteMode.Checked = false;
            }
            Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Restored-CheckBox");

            // Restore ComboBox Items
            if (MasterMode == true)
            {
                Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Set-MasterMode");
                // The ParaRead and ParaWrite folders are created only in MasterMode, together with
                // showing the edit button.
                if (Directory.Exists(AppPath + "ParaRead") == false)
                {
                    Directory.CreateDirectory(AppPath + "ParaRead");
                    Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Generated-ParaRead folder");
                }
                if (Directory.Exists(AppPath + "ParaWrite") == false)
                {
                    Directory.CreateDirectory(AppPath + "ParaWrite");
                    Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Generated-ParaWrite folder");
                }
                btnEdit.Visible = true;
            }
            // The four lists are refilled before any saved text is applied, because setting Text
            // selects among the items that are present at that moment.
            cmbComPortUpdate();
            cmbConModeUpdate();
            cmbScenarioUpdate();
            cmbResultUpdate();
            // An empty saved selection falls back to the first item. Otherwise the saved text is
            // applied.
            if (SelectComPort == "")
            {
                cmbSelectComPort.SelectedIndex = 0;
            }
            else
            {
                cmbSelectComPort.Text = SelectComPort;
            }
            if (SelectConMode == "")
            {
                // With no saved connection mode, the local SelectConMode is also set to the search
                // resource, so the automatic connection below takes the search branch on first
                // start.
                cmbSelectConMode.SelectedIndex = 2;
                SelectConMode = Properties.Resources.cmbConModeSearch;
            }
            else
            {
                cmbSelectConMode.Text = SelectConMode;
            }
            if (SelectScenario == "")
            {
                cmbSelectScenario.SelectedIndex = 0;
            }
            else
            {
                cmbSelectScenario.Text = SelectScenario;
            }
            cmbSelectResult.SelectedIndex = 0;
            Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Restored-ComboBox");

            // ComboBox Items Null 
            if (cmbSelectComPort.Text == "")
            {
                cmbSelectComPort.SelectedIndex = 0;
            }
            if (cmbSelectConMode.Text == "")
            {
                cmbSelectConMode.SelectedIndex = 2;
            }
            if (cmbSelectScenario.Text == "")
            {
                cmbSelectScenario.SelectedIndex = 0;
            }

            // Size & DebugMode Set
            if (SizeKeepMode == true)
            {
                // With SizeKeepMode the border becomes fixed and the client area takes the saved
                // size, so the user cannot resize the window.
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
                this.ClientSize = FormSize;
                Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Restored-FormSize");
            }
            // && binds tighter than ||, so the debug group appears when DebugMode is set or when
            // Shift, Ctrl and Alt are all held while the form loads. Otherwise the result group
            // spans five rows and takes the debug group's space.
            if (DebugMode == true || (Control.ModifierKeys & Keys.Shift) == Keys.Shift && (Control.ModifierKeys & Keys.Control) == Keys.Control && (Control.ModifierKeys & Keys.Alt) == Keys.Alt)
            {
                grpDebug.Visible = true;
                Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Set-DebugMode");
            }
            else
            {
                tableLayoutPanel1.SetRowSpan(grpResult, 5);
            }

            // Automatic Connection
            if (SelectConMode == Properties.Resources.cmbConModeSel)
            {
                // ComPortOpen signals success with an empty string. Any other text is treated as a
                // message key and shown to the user.
                string errMsg = ComPortOpen(SelectComPort);
                if (errMsg != "")
                {
                    Console.WriteLine("[CB-Main]" + FuncName + CmErr + "Detected-" + errMsg);
                    UserMsgBoxShow(errMsg);
                }
                Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Connected-SelectMode");
            }
            else if (SelectConMode == Properties.Resources.cmbConModeSearch)
            {
                // In search mode ComAutoConn picks the port itself, and the saved port name is not
                // used.
                ComAutoConn();
                Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Connected-SearchMode");
            }

            // Initial TextBox & Chatr 
            tbSndText.Clear();
            tbSndMonitor.Clear();
            tbRcvMonitor.Clear();
            Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Initialized-TextBox");

            // Window Color Set
            if (ColorMode == true)
            {
                // ColorMode chooses between the two named palettes that WindowColorSet accepts
                // here.
                WindowColorSet("GrayColor");
            }
            else
            {
                WindowColorSet("WhiteColor");
            }
            Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Initialized-Chatr&List");

            // Generate Window Title
            FileVersionInfo fvInfo = FileVersionInfo.GetVersionInfo(AppPath + "MDRX1_ControlBox.exe");
            this.Text = String.Format(fvInfo.ProductName + " v" + fvInfo.ProductVersion);

            // Exist Scenario Writer
            if (File.Exists(AppPath + "MDRX1_ScenarioWriter.exe") == false)
            {
                btnEdit.Enabled = false;
                Console.WriteLine("[CB-Main]" + FuncName + CmInf + "NotFound-S.W.Application");
            }
            else
            {
                btnEdit.Enabled = true;
                Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Detected-S.W.Application");
            }

            // Scenario Start Mode
            if (StartupScenarioFile.EndsWith(".sro") == true)
            {
                lblSnroSel1.Text = Resources.EditingScenarioSelected;
                cmbSelectScenario.Items.Clear();
                cmbSelectScenario.Items.Add(Path.GetFileName(StartupScenarioFile));
                cmbSelectScenario.Text = Path.GetFileName(StartupScenarioFile);
                cmbSelectScenario.Enabled = false;
                btnEdit.Enabled = false;
                Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Detected-S.W.Start=" + StartupScenarioFile);
            }

            // Self-Diagnostic Set
            tableLayoutPanel2.RowStyles[0] = new RowStyle(SizeType.Absolute, 64);
            lblDetermin1.Visible = false;
            lblDetermin2.Visible = false;

            Initialing = false;
            Console.WriteLine("[CB-Main]" + FuncName + CmInf + "Ended-FormLoad");
        }

        /// <summary>
        /// Shutdown runs in a fixed order: send the quit command, stop a running scenario, close
        /// the port, offer to save unsaved results, then persist settings.
        /// </summary>
        private void ControlBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            Console.WriteLine("[CB-Main][FormClos]" + CmInf + "Started-FormClose");  
            
            // Send Quit Command
            try
            {
                // The write sits in a try block with an empty catch, so a closed or missing port
                // does not stop the shutdown. The echo to the send monitor is skipped in that
                // case.
                serialPort.Write("Q");
                Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new Object[] { "Q" });
                Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new Object[] { System.Environment.NewLine });
                Console.WriteLine("[CB-Main][FormClos]" + CmInf + "Transmitted-NormalQuitCommand");
            }
            catch { }

            // Running Cancel Processing
            if (ScenarioProcessing == true)
            {
                Console.WriteLine("[CB-Main][FormClos]" + CmInf + "Detected-WarningRunningTermination");

                // Sending Cancel Command
                bgwScenarioProcess.CancelAsync();
                UserMsgBoxShow("WarningRunningTermination");
                serialPort.Write("X");
                Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new Object[] { "X" });
                Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new Object[] { System.Environment.NewLine });
                Console.WriteLine("[CB-Main][FormClos]" + CmInf + "Transmitted-TerminationCommand");

                // Wait the Device Response
                int cnt = 0;
                string recData = null;
                // This is a busy poll on the UI thread. Every read counts toward the limit of
                // 500000, as in btnRun_Click, so a device that keeps sending cannot hold the close.
                while (true)
                {
                    // Received Response Confirmation
                    recData = serialPort.ReadExisting();
                    // ReadExisting returns whatever has arrived, or an empty string. The loop ends
                    // only when one read returns exactly "X". A reply that arrives with other
                    // characters in the same read is counted as a miss.
                    if (recData == "X") 
                    {
                        Invoke(new Delegate_RcvDataToTextBox(RcvDataToTextBox), new Object[] { "X" });
                        Invoke(new Delegate_RcvDataToTextBox(RcvDataToTextBox), new Object[] { System.Environment.NewLine });
                        break; 
                    }

                    // Received Response Failure = Time Out
                    cnt++;
                    if (cnt == 500000)
                    {
                        Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new Object[] { System.Environment.NewLine });
                        Invoke(new Delegate_RcvDataToTextBox(RcvDataToTextBox), new Object[] { System.Environment.NewLine });
                        UserMsgBoxShow("ErrorReceiveTimeout");
                        break; 
                    }
                }
            }

            // Disconnect COM Port
            try
            {
                // ComPortClose sits in a try block with an empty catch, so the close continues to
                // the save prompt even if it throws.
                ComPortClose();
                Console.WriteLine("[CB-Main][FormClos]" + CmInf + "Closed-ComPort");
            }
            catch { }

            // Not Saved File Dialog
            string confirm;
            bool targetFile = false;
            // The prompt is skipped in OverWriteMode. Otherwise, if any of the six fixed result
            // files exists, the user is asked once, and only a "Yes" answer calls FileSave.
            if (OverWriteMode == false)
            {
                if (File.Exists(AppPath + "Measure\\Temperature.txt") == true) { targetFile = true; };
                if (File.Exists(AppPath + "Measure\\Moisture.txt") == true) { targetFile = true; };
                if (File.Exists(AppPath + "Measure\\Terminal.txt") == true) { targetFile = true; };
                if (File.Exists(AppPath + "ParaRead\\Parameter.txt") == true) { targetFile = true; };
                if (File.Exists(AppPath + "ParaRead\\Mode.txt") == true) { targetFile = true; };
                if (File.Exists(AppPath + "ParaRead\\Eeprom.txt") == true) { targetFile = true; };
                if (targetFile == true)
                {
                    Console.WriteLine("[CB-Main][FormClos]" + CmInf + "Detected-UnSaveFile");
                    confirm = UserMsgBoxShow("ConfirmationExistUnSaveFile");
                    if (confirm == "Yes")
                    {
                        FileSave();
                    }
                }
            }

            // Save FormSize
            Properties.Settings.Default.FormSize = this.ClientSize;
            Properties.Settings.Default.Save();

            Console.WriteLine("[CB-Main][FormClos]" + CmInf + "Ended-FormClose");
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][ComConn ]" + CmInf + "Started-ComPortConnect"); 
            // The button text is the connection state. When it shows the disconnect text, the
            // click sends "Q" and closes the port. Otherwise it opens the port chosen in the list.
            if (btnConnect.Text == Properties.Resources.btnDisconnection)
            {
                // Disconnect COM Port
                try
                {
                    serialPort.Write("Q");
                    Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new Object[] { "Q" });
                    Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new Object[] { System.Environment.NewLine });
                    Console.WriteLine("[CB-Main][FormClos]" + CmInf + "Transmitted-NormalQuitCommand");
                }
                catch { }
                ComPortClose();
                return;
            }

            // Connect COM Port
            Initialing = true;
            // Initialing is raised around the open in the same way as during the form load, and an
            // empty return again means success.
            string errMsg = ComPortOpen(cmbSelectComPort.SelectedItem.ToString());
            if (errMsg != "")
            {
                UserMsgBoxShow(errMsg);
            }
            Initialing = false;
        }

        /// <summary>
        /// UsbMode and the scenario label are set first and cleared again on every early return
        /// below, so they stay on only while a run or its setup is in progress.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            // Connection Check
            UsbMode = true;
            lblScenario.Visible = true;
            Console.WriteLine("[CB-Main][RunSnro ]" + CmInf + "Started-RunScenario");             
            if (serialPort.IsOpen == false)
            {
                Console.WriteLine("[CB-Main][RunSnro ]" + CmInf + "Detected-InformationComPortClose");
                UserMsgBoxShow("InformationComPortClose");
                UsbMode = false;
                lblScenario.Visible = false;
                return;
            }
            
            // Running Cancel Processing
            if (bgwScenarioProcess.IsBusy == true)
            {
                Console.WriteLine("[CB-Main][RunSnro ]" + CmInf + "Detected-CancelSenario");
                bgwScenarioProcess.CancelAsync();
                return;
            }
            int cntTimeOut = 0;
            string recData;
            // Handshake: "A" is sent and the loop reads until the device echoes exactly "A" in one
            // read, or until 500000 reads have been made.
            serialPort.Write("A");
            Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new Object[] { "A" });
            Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new Object[] { System.Environment.NewLine });
            do
            {
                recData = serialPort.ReadExisting();
                if (recData == "A") 
                {
                    Invoke(new Delegate_RcvDataToTextBox(RcvDataToTextBox), new Object[] { "A" });
                    Invoke(new Delegate_RcvDataToTextBox(RcvDataToTextBox), new Object[] { System.Environment.NewLine });
                    break; 
                }
                cntTimeOut++;
            } while (cntTimeOut != 500000);

            // Check Response
            if (cntTimeOut == 500000)
            {
                Console.WriteLine("[CB-Main][RunSnro ]" + CmErr + "Detected-WarningDeviceNotFound");
                UserMsgBoxShow("WarningDeviceNotFound");
                UsbMode = false;
                lblScenario.Visible = false;
                cntTimeOut = 0;
                return;
            }
            // This command must report "TransferComplete" before any scenario is sent. Otherwise
            // the method returns, and UsbMode and the label are reset as no scenario runs.
            string scenarioResult = SndLine("WMd000700-");

            // Check Scenario Result
            if (scenarioResult != "TransferComplete")
            {
                Console.WriteLine("[CB-Main][RunSnro ]" + CmErr + "Detected-" + scenarioResult);
                UsbMode = false;
                lblScenario.Visible = false;
                return;
            }

            // Get Scenario File
            int cntScenario = 0;
            string availableScenario;
            string selectScenario;
            // A startup ".sro" argument is used as a full path. Otherwise the file is the selected
            // name inside the Scenario folder beside the executable.
            if (StartupScenarioFile.EndsWith(".sro") == true)
            {
                Console.WriteLine("[CB-Main][RunSnro ]" + CmInf + "Detected-ControlBoxStartup");
                availableScenario = StartupScenarioFile;
            }
            else
            {
                selectScenario = cmbSelectScenario.SelectedItem.ToString();
                availableScenario = Path.Combine(AppPath + "Scenario", selectScenario);              
            }
            try
            {
                // The file is read once here only to count its lines, which sets the progress bar
                // maximum. An unreadable file ends the run before any control is disabled.
                StreamReader reader = new System.IO.StreamReader(availableScenario, Encoding.Default);
                while (reader.Peek() >= 0)
                {
                    reader.ReadLine();
                    cntScenario++;
                }
                reader.Close();
            }
            catch
            {
                Console.WriteLine("[CB-Main][RunSnro ]" + CmErr + "Detected-ErrorCanNotOpenScenarioFile");
                UserMsgBoxShow("ErrorCanNotOpenScenarioFile");
                UsbMode = false;
                lblScenario.Visible = false;
                return;
            }

            // Disable Control Operation
            cmbSelectScenario.Enabled = false;
            cmbSelectResult.Enabled = false;
            btnConnect.Enabled = false;
            btnCalibration.Enabled = false;
            btnPrint.Enabled = false;
            btnOrganize.Enabled = false;
            btnExit.Enabled = false;
            btnRun.Text = Resources.btnStop;
            Console.WriteLine("[CB-Main][RunSnro ]" + CmInf + "Disabled-Control");

            // ProgressBar Set
            pbScenarioSend.Minimum = 0;
            // The maximum is a line count, not 100. Example: a 40-line scenario gives Maximum 40,
            // and ReportProgress(10, ...) after the tenth line sets Value to 10.
            pbScenarioSend.Maximum = cntScenario;
            pbScenarioSend.Value = 0;
            pbScenarioSend.Visible = true;

            // Generate Window Title
            FileVersionInfo fvInfo = FileVersionInfo.GetVersionInfo(AppPath + "MDRX1_ControlBox.exe");
            this.Text = String.Format(fvInfo.ProductName + " v" + fvInfo.ProductVersion + Resources.RunningScenario);
            
            // BackGround Scenario Process Start
            bgwScenarioProcess.WorkerReportsProgress = true;
            bgwScenarioProcess.WorkerSupportsCancellation = true;
            // The scenario path becomes e.Argument in DoWork, which reads the file again on the
            // worker thread.
            bgwScenarioProcess.RunWorkerAsync(availableScenario);
            Console.WriteLine("[CB-Main][RunSnro ]" + CmInf + "Ended-RunScenario");  
        }

        /// <summary>
        /// Runs on a worker thread. Every exit path sets e.Result to a message key, or sets
        /// e.Cancel, and RunWorkerCompleted reads that on the UI thread.
        /// </summary>
        private void bgwScenarioProcess_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Console.WriteLine("[CB-Main][RunSnro ]" + CmInf + "Started-ScenarioProcess");
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)sender;
            // ScenarioProcessing is raised on the worker thread and lowered in RunWorkerCompleted.
            // The close handler uses it to decide whether to send the cancel command.
            ScenarioProcessing = true;

            // Clear Last Result
            // Saved, time-stamped files stay; only the files of the last run are replaced.
            string[] lastResults = { "Measure\\Moisture.txt", "Measure\\Temperature.txt", "ParaRead\\Parameter.txt", "ParaRead\\Mode.txt", "ParaRead\\Eeprom.txt" };
            foreach (string lastResult in lastResults)
            {
                if (File.Exists(AppPath + lastResult) == true) { File.Delete(AppPath + lastResult); }
            }

            // Send Scenario Lines
            string[] lines;
            try
            {
                // ReadAllLines gives the same line count as the ReadLine loop in btnRun_Click, so
                // the last progress report equals the progress bar maximum. An empty file sends
                // nothing and ends with "TransferComplete".
                lines = File.ReadAllLines((string)e.Argument, Encoding.Default);
            }
            catch
            {
                Console.WriteLine("[CB-Main][RunSnro ]" + CmErr + "Detected-ErrorCanNotOpenScenarioFile");
                e.Result = "ErrorCanNotOpenScenarioFile";
                return;
            }
            int cntLine = 0;
            foreach (string line in lines)
            {
                // A cancel stops the run before the next line.
                if (worker.CancellationPending == true)
                {
                    Console.WriteLine("[CB-Main][RunSnro ]" + CmInf + "Detected-CancelScenario");
                    e.Cancel = true;
                    return;
                }
                // Lines are sent strictly in order, and the first result other than
                // "TransferComplete" ends the run with that text as its result.
                string scenarioResult = SndLine(line);
                if (scenarioResult != "TransferComplete")
                {
                    Console.WriteLine("[CB-Main][RunSnro ]" + CmErr + "Detected-" + scenarioResult);
                    e.Result = scenarioResult;
                    return;
                }
                cntLine++;
                // The progress value carries the number of lines sent so far, and UserState
                // carries the line itself for the redraw in ProgressChanged.
                worker.ReportProgress(cntLine, line);
            }
            e.Result = "TransferComplete";
            Console.WriteLine("[CB-Main][RunSnro ]" + CmInf + "Ended-ScenarioProcess");
        }

        /// <summary>
        /// Runs on the UI thread for each line sent. It moves the progress bar, and lines starting
        /// with "M" or "T" also redraw the matching realtime chart and list.
        /// </summary>
        private void bgwScenarioProcess_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            pbScenarioSend.Value = e.ProgressPercentage;
            string line = (string)e.UserState;
            // The combo selection that the live drawing makes must not draw the file again.
            GraphNotUpdate = true;
            // Lines that start with other characters only move the progress bar.
            if (line.StartsWith("M") == true)
            {
                DrawingChart("RealtimeM");
                DrawingList("RealtimeM");
            }
            else if (line.StartsWith("T") == true)
            {
                DrawingChart("RealtimeT");
                DrawingList("RealtimeT");
            }
            GraphNotUpdate = false;
        }

        /// <summary>
        /// Runs on the UI thread once DoWork has returned, thrown or been cancelled. It shows any
        /// failure, saves when AutoSaveMode is on, and undoes the control changes made in
        /// btnRun_Click.
        /// </summary>
        private void bgwScenarioProcess_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Console.WriteLine("[CB-Main][RunSnro ]" + CmInf + "Started-ScenarioCompleted");
            // Check Scenario Result
            if (e.Cancelled == false && e.Error == null && (string)e.Result != "TransferComplete")
            {
                UserMsgBoxShow((string)e.Result);
            }

            // Auto Save
            // FileSave draws the renamed result only while UsbMode is still set.
            if (AutoSaveMode == true)
            {
                FileSave();
            }

            // Enable Control Operation
            if (StartupScenarioFile.EndsWith(".sro") == false)
            {
                cmbSelectScenario.Enabled = true;
            }
            cmbSelectResult.Enabled = true;
            btnConnect.Enabled = true;
            btnCalibration.Enabled = true;
            btnPrint.Enabled = true;
            btnOrganize.Enabled = true;
            btnExit.Enabled = true;
            btnRun.Text = Resources.btnRun;
            pbScenarioSend.Visible = false;
            Console.WriteLine("[CB-Main][RunSnro ]" + CmInf + "Enabled-Control");

            // Generate Window Title
            FileVersionInfo fvInfo = FileVersionInfo.GetVersionInfo(AppPath + "MDRX1_ControlBox.exe");
            this.Text = String.Format(fvInfo.ProductName + " v" + fvInfo.ProductVersion);

            // These three resets come last, after FileSave, so they also close the run state that
            // the close handler and FileSave check.
            UsbMode = false;
            lblScenario.Visible = false;
            ScenarioProcessing = false;
            Console.WriteLine("[CB-Main][RunSnro ]" + CmInf + "Ended-ScenarioCompleted");
        }

        /// <summary>
        /// Saves the current results on demand through the same FileSave used by auto-save and the
        /// close prompt.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][SaveSnro]" + CmInf + "Started-FileSave");
            FileSave();
            Console.WriteLine("[CB-Main][SaveSnro ]" + CmInf + "Ended-FileSave");
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][EditSnro]" + CmInf + "Started-ScenarioWriterStartup");
            try
            {
                // With no real selection, meaning the placeholder text or an empty box, the writer
                // starts without arguments. Otherwise the user chooses whether to open the
                // selected scenario in it.
                if (cmbSelectScenario.Text == Resources.cmbPleaseSelect || cmbSelectScenario.Text == "")
                {
                    Process.Start(AppPath + "MDRX1_ScenarioWriter.exe");
                }
                else
                {
                    string confirm = UserMsgBoxShow("ConfirmationStartupModeSelection");
                    if (confirm == "Yes")
                    {
                        // The path is wrapped in quotes so a scenario folder or name containing
                        // spaces reaches the writer as one argument.
                        Process.Start(AppPath + "MDRX1_ScenarioWriter.exe", "\"" + Path.Combine(AppPath + "Scenario", cmbSelectScenario.SelectedItem.ToString()) + "\"");
                    }
                    else
                    {
                        Process.Start(AppPath + "MDRX1_ScenarioWriter.exe");
                    }
                }
            }
            catch
            {
                Console.WriteLine("[CB-Main][StartCB ]" + CmErr + "Detected-WarningNoApplication");
                UserMsgBoxShow("WarningNoApplication");
            }
            Console.WriteLine("[CB-Main][EditSnro]" + CmInf + "Ended-ScenarioWriterStartup");
        }

        /// <summary>
        /// The button text selects one of three calibration stages: start, calculation and
        /// transfer. Each stage ends by calling CalibrationProcess with the next step name, and a
        /// text that matches none of them does nothing but log.
        /// </summary>
        private void btnCalibration_Click(object sender, EventArgs e)
        {
            int cnt = 0;
            if (btnCalibration.Text == Properties.Resources.btnCalibration)
            {
                Console.WriteLine("[CB-Main][Calibrat]" + CmInf + "Started-Calibration(Startup)");
                // Checking Data
                if (GraphFilePathMemory == "")
                {
                    Console.WriteLine("[CB-Main][Calibrat]" + CmErr + "Detected-WarningNoMeasurementData");
                    UserMsgBoxShow("WarningNoMeasurementData");
                    return;
                }
                try
                {
                    StreamReader reader = new StreamReader(GraphFilePathMemory, System.Text.Encoding.Default);
                    while (reader.Peek() >= 0)
                    {
                        reader.ReadLine();
                        cnt++;
                    }
                    reader.Close();
                }
                catch
                {
                    Console.WriteLine("[CB-Main][Calibrat]" + CmErr + "Detected-WarningNoMeasurementData");
                    UserMsgBoxShow("WarningNoMeasurementData");
                    return;
                }
                // At least two lines are required. A file with one line stops with
                // WarningCalibrationDataLess, while two or more lines store the selected result
                // name in the settings and move on.
                if (cnt >= 2)
                {
                    MDRX1_ControlBox.Properties.Settings.Default.SelectResultFile = cmbSelectResult.SelectedItem.ToString();
                    CalibrationProcess("CalculationWait");
                }
                else
                {
                    Console.WriteLine("[CB-Main][Calibrat]" + CmErr + "Detected-WarningCalibrationDataLess");
                    UserMsgBoxShow("WarningCalibrationDataLess");
                }
            }
            else if (btnCalibration.Text == Properties.Resources.btnCalculation)
            {
                Console.WriteLine("[CB-Main][Calibrat]" + CmInf + "Started-Calibration(Calculation)");
                // RegressionCalculation signals success only with "CalibrationNormalEnd". Any
                // other return is shown as a message key, and the stage does not advance.
                string ret = RegressionCalculation();
                if (ret != "CalibrationNormalEnd")
                {
                    Console.WriteLine("[CB-Main][Calibrat]" + CmErr + "Detected-" + ret);
                    UserMsgBoxShow(ret);
                    return;
                }
                CalibrationProcess("TransferWait");
            }
            else if (btnCalibration.Text == Properties.Resources.btnTransfer)
            {
                Console.WriteLine("[CB-Main][Calibrat]" + CmInf + "Started-Calibration(Transfer)");
                // Checking Data
                if (cmbSelectResult.SelectedItem.ToString() == Resources.cmbPleaseSelect)
                {
                    Console.WriteLine("[CB-Main][Calibrat]" + CmErr + "Detected-WarningNoSelectRange");
                    UserMsgBoxShow("WarningNoSelectRange");
                    return;
                }

                // Connection Check
                string confirm = UserMsgBoxShow("ConfirmationStartCalibration");
                if (confirm == "No")
                {
                    return;
                }
                if (serialPort.IsOpen == false)
                {
                    Console.WriteLine("[CB-Main][Calibrat]" + CmInf + "Detected-InformationComPortClose");
                    UserMsgBoxShow("InformationComPortClose");
                    return;
                }
                UsbMode = true;
                lblScenario.Visible = true;
                int cntTimeOut = 0;
                serialPort.Write("A");
                Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new Object[] { "A" });
                Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new Object[] { System.Environment.NewLine });
                string recData;
                do
                {
                    recData = serialPort.ReadExisting();
                    if (recData == "A")
                    {
                        Invoke(new Delegate_RcvDataToTextBox(RcvDataToTextBox), new Object[] { "A" });
                        Invoke(new Delegate_RcvDataToTextBox(RcvDataToTextBox), new Object[] { System.Environment.NewLine });
                        break;
                    }
                    cntTimeOut++;
                }
                while (cntTimeOut != 500000);
                if (cntTimeOut == 500000)
                {
                    Console.WriteLine("[CB-Main][Calibrat]" + CmErr + "Detected-WarningDeviceNotFound");
                    UserMsgBoxShow("WarningDeviceNotFound");
                    UsbMode = false;
                    lblScenario.Visible = false;
                    cntTimeOut = 0;
                    return;
                }

                // Calibration Process
                CalibrationProcess("Transfer");
                UsbMode = false;
                lblScenario.Visible = false;
                confirm = UserMsgBoxShow("ConfirmationCalibrationExit");
                if (confirm == "Yes")
                {
                    CalibrationProcess("End");
                }
            }
            Console.WriteLine("[CB-Main][Calibrat]" + CmInf + "Ended-Calibration");
        }
        /// <summary>
        /// Remember the instruction, file name and path of the list view. The instruction starts as
        /// "Initial" before anything has been drawn.
        /// </summary>
        string ListInstructionMemory = "Initial";
        string ListFileNameMemory = "";
        string ListFilePathMemory = "";
        /// <summary>
        /// Set by the constructor to the application base folder. Every path in these handlers is
        /// built by appending directly to it.
        /// </summary>
        string AppPath = "";
        /// <summary>
        /// Holds the last command-line argument. Only a ".sro" ending changes behaviour: it locks
        /// the scenario list and replaces the Scenario-folder lookup.
        /// </summary>
        string StartupScenarioFile = "";
        /// <summary>
        /// Log markers placed after the bracketed function tag: CmErr for failures and CmInf for
        /// progress.
        /// </summary>
        string CmErr = "-Err:";
        string CmInf = "-Inf:";
        /// <summary>
        /// Turns a hexadecimal device value into display text. The result depends on which
        /// instruction group the value was read for and on its address.
        /// </summary>
        private string ConvertParaValue(string instruction, string Add, string Value)
        {
            int tmp;
            if (instruction == "Parameter")
            {
                // A four-digit value is read as a signed 16-bit number. Example: "FFFE" gives -2,
                // and "0010" gives 16.
                if (Value.Length == 4)
                {
                    Int16 parseValue = Convert.ToInt16(Value, 16);
                    return parseValue.ToString();
                }
                // At these three addresses a two-digit value is sign-extended from its first hex
                // digit. Example: "70" starts with 7, so it becomes "0070" = 112. "F0" starts with
                // F (15 > 7), so it becomes "FFF0" = -16.
                if (Add == "0004" || Add == "0005" || Add == "0006")
                {
                    tmp = Convert.ToInt16(Value.Substring(0, 1), 16);
                    if (tmp <= 7)
                    {
                        Int16 parseValue = Convert.ToInt16("00" + Value, 16);
                        return parseValue.ToString();
                    }
                    else
                    {
                        Int16 parseValue = Convert.ToInt16("FF" + Value, 16);
                        return parseValue.ToString();
                    }
                }
                // At other addresses a shorter value is zero-padded, so it is never negative.
                // Example: "F0" becomes "00F0" = 240.
                Int16 parseValue2 = Convert.ToInt16("00" + Value, 16);
                return parseValue2.ToString();
            }
            else if (instruction == "Mode")
            {
                // Mode values are reduced to zero or non-zero, and the address picks the pair of
                // words to show. Example: address "0000" gives "Int" for "00" and "Ext" for "01".
                // An empty Value parses as "00", which is zero.
                if (Convert.ToInt16("00" + Value, 16) == 0)
                {
                    if (Add == "0000")
                    {
                        return "Int";
                    }
                    else if (Add == "0001")
                    {
                        return "0";
                    }
                    else if (Add == "0002")
                    {
                        return "0";
                    }
                    else if (Add == "0003")
                    {
                        return "Normal";
                    }
                    else if (Add == "0004")
                    {
                        return "No";
                    }
                    else if (Add == "0005")
                    {
                        return "No";
                    }
                    else if (Add == "0006")
                    {
                        return "1min";
                    }
                    else if (Add == "0007")
                    {
                        return "No";
                    }
                    else if (Add == "0008")
                    {
                        return "No";
                    }
                    else if (Add == "0009")
                    {
                        return "No";
                    }
                    else if (Add == "000A")
                    {
                        return "No";
                    }
                    else
                    {
                        return "No";
                    }
                }
                else
                {
                    if (Add == "0000")
                    {
                        return "Ext";
                    }
                    else if (Add == "0001")
                    {
                        return "1";
                    }
                    else if (Add == "0002")
                    {
                        return "1";
                    }
                    else if (Add == "0003")
                    {
                        return "Debug";
                    }
                    else if (Add == "0004")
                    {
                        return "Yes";
                    }
                    else if (Add == "0005")
                    {
                        return "Yes";
                    }
                    else if (Add == "0006")
                    {
                        return "5min";
                    }
                    else if (Add == "0007")
                    {
                        return "Yes";
                    }
                    else if (Add == "0008")
                    {
                        return "Yes";
                    }
                    else if (Add == "0009")
                    {
                        return "Yes";
                    }
                    else if (Add == "000A")
                    {
                        return "Yes";
                    }
                    else
                    {
                        return "Yes";
                    }
                }
            }
            else
            {
                // All remaining instruction groups pass the value through unpadded, except address
                // "0026", which is zero-padded. Example: "8000" at another address gives -32768,
                // while "80" at "0026" gives 128.
                if (Add == "0026")
                {
                    Int16 parseValue = Convert.ToInt16("00" + Value, 16);
                    return parseValue.ToString();
                }
                Int16 parseValue3 = Convert.ToInt16(Value, 16);
                return parseValue3.ToString();
            }
        }
        /// <summary>
        /// Graph memory: the instruction starts as "Initial". An empty GraphFilePathMemory is the
        /// "no measurement data" case that btnCalibration_Click checks before calibrating.
        /// </summary>
        string GraphInstructionMemory = "Initial";
        string GraphFileNameMemory = "";
        string GraphFilePathMemory = "";
    }
}
