/*
 * Event handlers and helpers for the main form. Buttons open result folders, print a captured
 * image of the result group, start a separate executable and clear the text monitors. Combo boxes
 * are rebuilt from serial port names and from files under the Scenario, Measure and ParaRead
 * folders beneath AppPath. Selection and checkbox handlers copy each choice into both
 * Properties.Settings.Default and a matching form field, and some also redraw or recolor the
 * window. Shared flags steer reentry: Initialing keeps selection handlers from writing settings,
 * GraphNotUpdate stops redraws while the result list is rebuilt, and ColorMode with GrayPrintMode
 * decides when the window is whitened for printing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace ControlBox
{
    public partial class ControlBox : Form
    {
        /// <summary>
        /// An empty word returns false up front, because IndexOf with an empty string returns 0 and
        /// would otherwise count as a match. A null word or null target throws from IndexOf.
        /// </summary>
        private static bool HasString(string target, string word)
        {
            if (word == "") { return false; }
            if (target.IndexOf(word) >= 0) { return true; }
            return false;
        }

        #region"ButtonPress"

        /// <summary>
        /// The button's caption picks the action, so one button serves three roles. The caption is
        /// compared with the btnCancel and btnBack resource strings, and any other caption opens
        /// folders. The calibration branches are reached only when the caption equals one of those
        /// resource strings exactly.
        /// </summary>
        private void btnOrganize_Click(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][Organize]" + CmInf + "Started-Organize");
            if (btnOrganize.Text == MDRX1_ControlBox.Properties.Resources.btnCancel)
            {
                Console.WriteLine("[CB-Main][Organize]" + CmInf + "Started-Calibration(End)");
                CalibrationProcess("End");
            }
            else if (btnOrganize.Text == MDRX1_ControlBox.Properties.Resources.btnBack)
            {
                Console.WriteLine("[CB-Main][Organize]" + CmInf + "Started-Calibration(CalculationWait)");
                CalibrationProcess("CalculationWait");
            }
            else
            {
                // Each Process.Start opens its own Explorer window. ParaRead is opened only in
                // MasterMode, the same condition under which cmbResultUpdate lists ParaRead files.
                System.Diagnostics.Process.Start("EXPLORER.EXE", AppPath + "Measure");
                if (MasterMode) { System.Diagnostics.Process.Start("EXPLORER.EXE", AppPath + "ParaRead"); }
                Console.WriteLine("[CB-Main][Organize]" + CmInf + "Started-EXPLORER");
            }
            Console.WriteLine("[CB-Main][Organize]" + CmInf + "Ended-Organize");
        }

        /// <summary>
        /// Decides whether the result group is printed with the gray window colors or after
        /// switching to white. The user is asked only when ColorMode is on and the background is
        /// DimGray, and a Yes prints the gray look as it is.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][Print   ]" + CmInf + "Started-Print");
            if (ColorMode)
            {
                if (this.BackColor == Color.DimGray)
                {
                    Console.WriteLine("[CB-Main][Print   ]" + CmInf + "Detected-PrintColorGray");
                    string msgResult = UserMsgBoxShow("ConfirmationPrintColor");
                    if (msgResult == "Yes")
                    {
                        PrintControl(this.grpResult);
                    }
                    else
                    {
                        // Without GrayPrintMode the window is whitened here, and PrintControl
                        // turns it gray again afterwards. With GrayPrintMode on, a refusal ends
                        // the handler with no print and without the Ended log line. In that mode
                        // the whitening is done by the hover handlers instead.
                        if (!GrayPrintMode)
                        {
                            // ColorMode is cleared only around the WindowColorSet call and set
                            // back right after. The setting therefore stays on, and PrintControl's
                            // ColorMode check still restores gray.
                            ColorMode = false;
                            WindowColorSet("WhiteColor");
                            ColorMode = true;
                            PrintControl(this.grpResult);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    PrintControl(this.grpResult);
                }
            }
            else
            {
                PrintControl(this.grpResult);
            }
            Console.WriteLine("[CB-Main][Print   ]" + CmInf + "Ended-Print");
        }

        //Capture & Print
        public void PrintControl(Control control)
        {
            // The control is captured before the print dialog opens, so the printout shows the
            // control as it was at the click. The bitmap is kept in the shared memoryImage field
            // because pd_PrintPage reads it. It is disposed as soon as the dialog closes, whether
            // the user printed or cancelled.
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            memoryImage = CaptureControl(control);
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
            pd.DefaultPageSettings.Landscape = true;

            System.Windows.Forms.PrintDialog pr = new System.Windows.Forms.PrintDialog();
            pr.Document = pd;
            if (pr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                pd.Print();
            }
            memoryImage.Dispose();
            // Turns the window back to gray after a print made with ColorMode on and GrayPrintMode
            // off, which undoes the whitening in btnPrint_Click. It also runs after a Yes answer,
            // when the window was already gray.
            if (ColorMode && !GrayPrintMode) { WindowColorSet("GrayColor");}           
        }

        public Bitmap CaptureControl(Control ctrl)
        {
            // Renders ctrl through PrintWindow on its window handle into a new bitmap sized to its
            // Width and Height. The device context taken from the Graphics is released before the
            // Graphics is disposed and before the bitmap is returned. The caller owns the returned
            // bitmap and disposes it, as PrintControl does.
            Bitmap img = new Bitmap(ctrl.Width, ctrl.Height);
            Graphics g = Graphics.FromImage(img);
            IntPtr hDC = g.GetHdc();
            PrintWindow(ctrl.Handle, hDC, 0);
            g.ReleaseHdc(hDC);
            g.Dispose();
            return img;
        }

        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // DrawImage into MarginBounds stretches the capture to fill the area inside the
            // margins of the landscape page, without keeping the aspect ratio. Setting
            // HasMorePages to false makes the whole job a single page.
            e.Graphics.DrawImage(memoryImage, e.MarginBounds);
            e.HasMorePages = false;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][ExitCB  ]" + CmInf + "Started-ExitApplication");
            Close();
            Console.WriteLine("[CB-Main][ExitCB  ]" + CmInf + "Ended-ExitApplication");
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][Clear   ]" + CmInf + "Started-TextBoxClear");
            tbSndText.Clear();
            tbSndMonitor.Clear();
            tbRcvMonitor.Clear();
            Console.WriteLine("[CB-Main][Clear   ]" + CmInf + "Ended-TextBoxClear");
        }

        private void btnScenario_Click(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][StartSW ]" + CmInf + "Started-ScenarioWriterStartup");
            // Any exception from Process.Start, such as the executable not being found under
            // AppPath, is caught and shown as the no-application warning. The Ended line is logged
            // in both cases.
            try
            {
                System.Diagnostics.Process.Start(AppPath + "MDRX1_ScenarioWriter.exe");
            }
            catch
            {
                Console.WriteLine("[CB-Main][StartSW ]" + CmErr + "Detected-WarningNoApplication");
                UserMsgBoxShow("WarningNoApplication");
            }
            Console.WriteLine("[CB-Main][StartSW ]" + CmInf + "Ended-ScenarioWriterStartup");
        }

        #endregion

        #region"ComboBoxControl"

        private void cmbSelectComPort_DropDown(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][SlCmDrop]" + CmInf + "Started-cmbComPortUpdate");
            cmbComPortUpdate();
            Console.WriteLine("[CB-Main][SlCmDrop]" + CmInf + "Ended-cmbComPortUpdate");
        }

        /// <summary>
        /// Rebuilds the port list with the placeholder always at index 0, followed by the names
        /// from SerialPort.GetPortNames in the order returned. The earlier selection is restored
        /// when an equal string is still listed. If that port has vanished, or nothing was
        /// selected, SelectedItem stays null and index 0 is chosen. Changing the selection can
        /// raise cmbSelectComPort_SelectedIndexChanged, which, outside Initialing, stores the
        /// result in Settings.
        /// </summary>
        private void cmbComPortUpdate()
        {
            object lastSelected = cmbSelectComPort.SelectedItem;
            cmbSelectComPort.Items.Clear();
            cmbSelectComPort.Items.Add(MDRX1_ControlBox.Properties.Resources.cmbPleaseSelect);

            string[] PortString = SerialPort.GetPortNames();
            foreach (string ComPort in PortString)
            {
                cmbSelectComPort.Items.Add(ComPort);
            }

            cmbSelectComPort.SelectedItem = lastSelected;
            if (cmbSelectComPort.SelectedItem == null) { cmbSelectComPort.SelectedIndex = 0; }
        }

        /// <summary>
        /// Fills the connection mode list in a fixed order: none, selected port, then search. No
        /// item is selected here. The SelectedIndexChanged handlers identify these items by
        /// comparing their strings with the same resources.
        /// </summary>
        private void cmbConModeUpdate()
        {
            Console.WriteLine("[CB-Main][CnMdDrop]" + CmInf + "Started-cmbConModeUpdate");
            cmbSelectConMode.Items.Clear();
            cmbSelectConMode.Items.Add(MDRX1_ControlBox.Properties.Resources.cmbConModeNon);
            cmbSelectConMode.Items.Add(MDRX1_ControlBox.Properties.Resources.cmbConModeSel);
            cmbSelectConMode.Items.Add(MDRX1_ControlBox.Properties.Resources.cmbConModeSearch);

            Console.WriteLine("[CB-Main][CnMdDrop]" + CmInf + "Ended-cmbComPortUpdate");
        }

        private void cmbSelectScenario_DropDown(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][SlSrDrop]" + CmInf + "Started-cmbScenarioUpdate");
            cmbScenarioUpdate();
            Console.WriteLine("[CB-Main][SlSrDrop]" + CmInf + "Ended-cmbScenarioUpdate");
        }

        /// <summary>
        /// Lists the *.sro file names, without their folder, from the Scenario folder beneath
        /// AppPath after the placeholder, and keeps the previous selection as cmbComPortUpdate
        /// does. The folder has to exist, because Directory.GetFiles throws on a missing folder and
        /// nothing here catches it.
        /// </summary>
        private void cmbScenarioUpdate()
        {
            object lastSelected = cmbSelectScenario.SelectedItem;
            cmbSelectScenario.Items.Clear();
            cmbSelectScenario.Items.Add(MDRX1_ControlBox.Properties.Resources.cmbPleaseSelect);

            string[] fi = System.IO.Directory.GetFiles(AppPath + "Scenario", "*.sro");
            foreach (string f in fi)
            {
                string strFileNameOnly = System.IO.Path.GetFileName(f);
                cmbSelectScenario.Items.Add(strFileNameOnly);
            }

            cmbSelectScenario.SelectedItem = lastSelected;
            if (cmbSelectScenario.SelectedItem == null) { cmbSelectScenario.SelectedIndex = 0; }
        }

        private void cmbSelectResult_DropDown(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][SlRtDrop]" + CmInf + "Started-cmbResultUpdate");
            // GraphNotUpdate is held true while the list is rebuilt. Restoring the selection can
            // raise cmbSelectResult_SelectedIndexChanged, which would otherwise redraw the chart
            // and list for the file already shown. During calibration the list is left untouched.
            GraphNotUpdate = true;
            if (!Calibrating) { cmbResultUpdate(); }
            GraphNotUpdate = false;
            Console.WriteLine("[CB-Main][SlRtDrop]" + CmInf + "Ended-cmbResultUpdate");
        }

        /// <summary>
        /// Builds the list as the placeholder, then Measure files ending in Moisture.txt,
        /// Temperature.txt and Terminal.txt. Only in MasterMode does it add ParaRead files ending
        /// in Parameter.txt, Eeprom.txt and Mode.txt. The patterns also match the plain names such
        /// as Moisture.txt. A selected file that is gone, or a ParaRead file after MasterMode was
        /// turned off, falls back to the placeholder.
        /// </summary>
        private void cmbResultUpdate()
        {
            object lastSelected = cmbSelectResult.SelectedItem;
            cmbSelectResult.Items.Clear();
            cmbSelectResult.Items.Add(MDRX1_ControlBox.Properties.Resources.cmbPleaseSelect);

            string[] fi1 = System.IO.Directory.GetFiles(AppPath + "Measure", "*Moisture.txt");
            foreach (string f in fi1)
            {
                string strFileNameOnly = System.IO.Path.GetFileName(f);
                cmbSelectResult.Items.Add(strFileNameOnly);
            }
            string[] fi3 = System.IO.Directory.GetFiles(AppPath + "Measure", "*Temperature.txt");
            foreach (string f in fi3)
            {
                string strFileNameOnly = System.IO.Path.GetFileName(f);
                cmbSelectResult.Items.Add(strFileNameOnly);
            }
            string[] fi2 = System.IO.Directory.GetFiles(AppPath + "Measure", "*Terminal.txt");
            foreach (string f in fi2)
            {
                string strFileNameOnly = System.IO.Path.GetFileName(f);
                cmbSelectResult.Items.Add(strFileNameOnly);
            }
            if (MasterMode)
            {
                string[] fi4 = System.IO.Directory.GetFiles(AppPath + "ParaRead", "*Parameter.txt");
                foreach (string f in fi4)
                {
                    string strFileNameOnly = System.IO.Path.GetFileName(f);
                    cmbSelectResult.Items.Add(strFileNameOnly);
                }
                string[] fi6 = System.IO.Directory.GetFiles(AppPath + "ParaRead", "*Eeprom.txt");
                foreach (string f in fi6)
                {
                    string strFileNameOnly = System.IO.Path.GetFileName(f);
                    cmbSelectResult.Items.Add(strFileNameOnly);
                }
                string[] fi5 = System.IO.Directory.GetFiles(AppPath + "ParaRead", "*Mode.txt");
                foreach (string f in fi5)
                {
                    string strFileNameOnly = System.IO.Path.GetFileName(f);
                    cmbSelectResult.Items.Add(strFileNameOnly);
                }
            }
            cmbSelectResult.SelectedItem = lastSelected;
            if (cmbSelectResult.SelectedItem == null) { cmbSelectResult.SelectedIndex = 0; }
        }

        private void cmbResultSet(string FileName)
        {
            // Setting Text to a name that matches an item selects that item, which raises
            // SelectedIndexChanged and so redraws the view.
            cmbSelectResult.Text = FileName;
        }

        private void cmbSelectResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][SlSrChng]" + CmInf + "Started-ChangeResultFile");
            // Does nothing while the dropdown rebuild has GraphNotUpdate set.
            if (!GraphNotUpdate)
            {
                try
                {
                    // A null SelectedItem throws here, and the catch returns quietly without the
                    // Ended log. Exceptions from the drawing calls are swallowed the same way.
                    string resultFileName = cmbSelectResult.SelectedItem.ToString();

                    // The order of the checks decides the view, and a name containing several
                    // keywords takes the first branch it matches. Moisture and Terminal files
                    // share the moisture chart and list, so a file ending in _Terminal.txt draws
                    // "Moisture". Parameter, Mode and Eeprom files get only a list, no chart.
                    // Names that match no keyword leave the display unchanged.
                    if ((resultFileName.IndexOf("Moisture") >= 0) || (resultFileName.IndexOf("Terminal") >= 0))
                    {
                        DrawingChart("Moisture");
                        DrawingList("Moisture");
                    }
                    else if (resultFileName.IndexOf("Temperature") >= 0)
                    {
                        DrawingChart("Temperature");
                        DrawingList("Temperature");
                    }
                    else if (resultFileName.IndexOf("Parameter") >= 0)
                    {
                        DrawingList("Parameter");
                    }
                    else if (resultFileName.IndexOf("Mode") >= 0)
                    {
                        DrawingList("Mode");
                    }
                    else if (resultFileName.IndexOf("Eeprom") >= 0)
                    {
                        DrawingList("Eeprom");
                    }
                }
                catch
                {
                    return;
                }
            }
            Console.WriteLine("[CB-Main][SlSrChng]" + CmInf + "Ended-ChangeResultFile");
        }

        #endregion

        #region"CheckBoxControl"

        #region "For-Setting(Variable)-Mode"

        /// <summary>
        /// Stores the chosen port in Settings unless the form is still initialising. Choosing the
        /// placeholder while the saved mode is the selected-port mode forces the mode combo back to
        /// none. That assignment raises cmbSelectConMode_SelectedIndexChanged, which then saves
        /// none. The check reads the saved mode from Settings, not from the mode combo box.
        /// </summary>
        private void cmbSelectComPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][SlCnChng]" + CmInf + "Started-ChangeComPort");
            if (!Initialing)
            {
                MDRX1_ControlBox.Properties.Settings.Default.SelectComPort = cmbSelectComPort.SelectedItem.ToString();
                if (cmbSelectComPort.SelectedItem.ToString() == MDRX1_ControlBox.Properties.Resources.cmbPleaseSelect && MDRX1_ControlBox.Properties.Settings.Default.SelectConMode == MDRX1_ControlBox.Properties.Resources.cmbConModeSel)
                {
                    cmbSelectConMode.SelectedItem = MDRX1_ControlBox.Properties.Resources.cmbConModeNon;
                }
            }
            Console.WriteLine("[CB-Main][SlCnChng]" + CmInf + "Ended-ChangeComPort");
        }

        /// <summary>
        /// Keeps the mode consistent with the port: the selected-port mode needs a real port, and
        /// search mode needs a Yes to the confirmation. Rejecting either sets the item back to
        /// none, which re-enters this handler. The nested call saves none, and the outer call then
        /// saves SelectedItem, now none, a second time. A rejected choice is never written to
        /// Settings.
        /// </summary>
        private void cmbSelectConMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Console.WriteLine("[CB-Main][CnMdChng]" + CmInf + "Started-ChangeComMode");
            if (!Initialing)
            {
                if (cmbSelectConMode.SelectedItem.ToString() == MDRX1_ControlBox.Properties.Resources.cmbConModeSel)
                {
                    if (cmbSelectComPort.SelectedItem.ToString() == MDRX1_ControlBox.Properties.Resources.cmbPleaseSelect)
                    {
                        UserMsgBoxShow("InformationInvalidPortSelection");
                        cmbSelectConMode.SelectedItem = MDRX1_ControlBox.Properties.Resources.cmbConModeNon;
                    }
                }
                else if (cmbSelectConMode.SelectedItem.ToString() == MDRX1_ControlBox.Properties.Resources.cmbConModeSearch)
                {
                    string msgResult = UserMsgBoxShow("ConfirmationSelectSearchMode");
                    if (msgResult != "Yes")
                    {
                        cmbSelectConMode.SelectedItem = MDRX1_ControlBox.Properties.Resources.cmbConModeNon;
                    }
                }
                MDRX1_ControlBox.Properties.Settings.Default.SelectConMode = cmbSelectConMode.SelectedItem.ToString();
            }
            Console.WriteLine("[CB-Main][CnMdChng]" + CmInf + "Ended-ChangeComMode");
        }

        /// <summary>
        /// Stores the scenario file name, or the placeholder text, in Settings outside
        /// initialisation.
        /// </summary>
        private void cmbSelectScenario_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Initialing)
            {
                Console.WriteLine("[CB-Main][SlSrChng]" + CmInf + "Started-ChangeScenario");
                MDRX1_ControlBox.Properties.Settings.Default.SelectScenario = cmbSelectScenario.SelectedItem.ToString();
                Console.WriteLine("[CB-Main][SlSrChng]" + CmInf + "Ended-ChangeScenario");
            }
        }

        #endregion

        #region "For-Setting(Checkbox)-Mode"

        /// <summary>
        /// Each checkbox handler in this region mirrors Checked into both
        /// Properties.Settings.Default and the form field of the same name. Only the in-memory
        /// setting changes, because none of these handlers calls Settings.Save.
        /// </summary>
        private void cbDebugMode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDebugMode.Checked)
            {
                MDRX1_ControlBox.Properties.Settings.Default.DebugMode = true;
                DebugMode = true;
            }
            else
            {
                MDRX1_ControlBox.Properties.Settings.Default.DebugMode = false;
                DebugMode = false;
            }
            Console.WriteLine("[CB-Main][CheckBox]" + CmInf + "Changed-DebugMode");
        }

        private void cbMasterMode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbMasterMode.Checked)
            {
                MDRX1_ControlBox.Properties.Settings.Default.MasterMode = true;
                MasterMode = true;
            }
            else
            {
                MDRX1_ControlBox.Properties.Settings.Default.MasterMode = false;
                MasterMode = false;
            }
            Console.WriteLine("[CB-Main][CheckBox]" + CmInf + "Changed-MasterMode");
        }

        private void cbEnglishMode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEnglishMode.Checked)
            {
                MDRX1_ControlBox.Properties.Settings.Default.EnglishMode = true;
                EnglishMode = true;
            }
            else
            {
                MDRX1_ControlBox.Properties.Settings.Default.EnglishMode = false;
                EnglishMode = false;
            }
            Console.WriteLine("[CB-Main][CheckBox]" + CmInf + "Changed-EnglishMode");
        }

        private void cbLogMode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLogMode.Checked)
            {
                MDRX1_ControlBox.Properties.Settings.Default.LogMode = true;
                LogMode = true;
            }
            else
            {
                MDRX1_ControlBox.Properties.Settings.Default.LogMode = false;
                LogMode = false;
            }
            Console.WriteLine("[CB-Main][CheckBox]" + CmInf + "Changed-LogMode");
        }

        private void cbGrayPrintMode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbGrayPrintMode.Checked)
            {
                MDRX1_ControlBox.Properties.Settings.Default.GrayPrintMode = true;
                GrayPrintMode = true;
            }
            else
            {
                MDRX1_ControlBox.Properties.Settings.Default.GrayPrintMode = false;
                GrayPrintMode = false;
            }
            Console.WriteLine("[CB-Main][CheckBox]" + CmInf + "Changed-GrayPrintMode");
        }

        /// <summary>
        /// Besides the flags, the serial port's parity follows the checkbox: Even when checked, Odd
        /// when cleared.
        /// </summary>
        private void cbPerrMode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbPerrMode.Checked)
            {
                MDRX1_ControlBox.Properties.Settings.Default.PerrMode = true;
                PerrMode = true;
                serialPort.Parity = Parity.Even;
            }
            else
            {
                MDRX1_ControlBox.Properties.Settings.Default.PerrMode = false;
                PerrMode = false;
                serialPort.Parity = Parity.Odd;
            }
            Console.WriteLine("[CB-Main][CheckBox]" + CmInf + "Changed-PerrMode");
        }

        private void cbSettingInitialize_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSettingInitialize.Checked)
            {
                MDRX1_ControlBox.Properties.Settings.Default.SettingInitialize = true;
                SettingInitialize = true;
            }
            else
            {
                MDRX1_ControlBox.Properties.Settings.Default.SettingInitialize = false;
                SettingInitialize = false;
            }
            Console.WriteLine("[CB-Main][CheckBox]" + CmInf + "Changed-SettingInitialize");
        }

        /// <summary>
        /// Recolors the window at once, gray when checked and white when cleared. The print
        /// handlers read ColorMode to decide whether to switch colors around printing.
        /// </summary>
        private void cbColorMode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbColorMode.Checked)
            {
                MDRX1_ControlBox.Properties.Settings.Default.ColorMode = true;
                ColorMode = true;
                WindowColorSet("GrayColor");
            }
            else
            {
                MDRX1_ControlBox.Properties.Settings.Default.ColorMode = false;
                ColorMode = false;
                WindowColorSet("WhiteColor");
            }
            Console.WriteLine("[CB-Main][CheckBox]" + CmInf + "Changed-ColorMode");
        }

        private void cbLabelMode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLabelMode.Checked)
            {
                MDRX1_ControlBox.Properties.Settings.Default.LabelMode = true;
                LabelMode = true;
            }
            else
            {
                MDRX1_ControlBox.Properties.Settings.Default.LabelMode = false;
                LabelMode = false;
            }
            // Asks DrawingChart to redraw, so the label setting takes effect on the current chart
            // right away.
            DrawingChart("Redraw");
            Console.WriteLine("[CB-Main][CheckBox]" + CmInf + "Changed-LabelMode");
        }

        private void cbSizeKeepMode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSizeKeepMode.Checked)
            {
                MDRX1_ControlBox.Properties.Settings.Default.SizeKeepMode = true;
                SizeKeepMode = true;
                // FixedSingle stops the user from resizing the window, and Sizable allows it
                // again.
                FormBorderStyle = FormBorderStyle.FixedSingle;
            }
            else
            {
                MDRX1_ControlBox.Properties.Settings.Default.SizeKeepMode = false;
                SizeKeepMode = false;
                FormBorderStyle = FormBorderStyle.Sizable;
            }
            Console.WriteLine("[CB-Main][CheckBox]" + CmInf + "Changed-SizeKeepMode");
        }

        /// <summary>
        /// AutoSaveMode and OverWriteMode are kept opposite, so exactly one is true after either
        /// handler runs. Setting cbOverWriteMode.Checked raises its handler, which writes the same
        /// values and sets this checkbox to the value it already has. No further event fires, so
        /// the bounce stops after one step. For example, checking auto save clears overwrite, and
        /// the overwrite handler's else branch then sets auto save true again.
        /// </summary>
        private void cbAutoSaveMode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbAutoSaveMode.Checked)
            {
                MDRX1_ControlBox.Properties.Settings.Default.AutoSaveMode = true;
                AutoSaveMode = true;
                MDRX1_ControlBox.Properties.Settings.Default.OverWriteMode = false;
                OverWriteMode = false;
                cbOverWriteMode.Checked = false;
            }
            else
            {
                MDRX1_ControlBox.Properties.Settings.Default.AutoSaveMode = false;
                AutoSaveMode = false;
                MDRX1_ControlBox.Properties.Settings.Default.OverWriteMode = true;
                OverWriteMode = true;
                cbOverWriteMode.Checked = true;
            }
            Console.WriteLine("[CB-Main][CheckBox]" + CmInf + "Changed-AutoSaveMode");
        }

        /// <summary>
        /// Mirrors cbAutoSaveMode_CheckedChanged with the roles swapped. The chain between the two
        /// handlers ends because the second Checked assignment does not change the value.
        /// </summary>
        private void cbOverWriteMode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbOverWriteMode.Checked)
            {
                MDRX1_ControlBox.Properties.Settings.Default.OverWriteMode = true;
                OverWriteMode = true;
                MDRX1_ControlBox.Properties.Settings.Default.AutoSaveMode = false;
                AutoSaveMode = false;
                cbAutoSaveMode.Checked = false;
            }
            else
            {
                MDRX1_ControlBox.Properties.Settings.Default.OverWriteMode = false;
                OverWriteMode = false;
                MDRX1_ControlBox.Properties.Settings.Default.AutoSaveMode = true;
                AutoSaveMode = true;
                cbAutoSaveMode.Checked = true;
            }
            Console.WriteLine("[CB-Main][CheckBox]" + CmInf + "Changed-OverWriteMode");
        }

        #endregion

        #endregion

        #region"TextBoxControl"

        private void tbSndText_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Handles Ctrl+V on the calibration grid by writing clipboard text into cells rightward
        /// and downward from the current cell. The Started and Ended lines are logged for every key
        /// press, not only for a paste.
        /// </summary>
        private void dgvCalibration_KeyDown(object sender, KeyEventArgs e)
        {
            Console.WriteLine("[CB-Main][Ctrl+V  ]" + CmInf + "Started-PasteData");
            try
            {
                if ((e.Modifiers & Keys.Control) == Keys.Control && e.KeyCode == Keys.V)
                {
                    if (dgvCalibration.CurrentCell == null)
                    { return; }

                    string val = Clipboard.GetText();
                    // An empty clipboard, or one holding no text, ends the paste without changes.
                    if (string.IsNullOrEmpty(val)) return;

                    //CRLF ⇒ LF
                    val = val.Replace("\r\n", "\n");
                    val = val.Replace('\r', '\n');

                    //改行で区切り、最後の空行を除く
                    char[] delimiter = { '\n' };
                    // Trailing line breaks are removed, so text ending in a newline does not count
                    // as an extra empty row. Text made only of line breaks trims to an empty
                    // string, which pastes one empty value into the current cell.
                    val = val.TrimEnd(delimiter);
                    string[] buf = val.Split(delimiter);

                    // max_r and max_c are the last valid indexes. The room below and to the right
                    // of the current cell is therefore max_r - current_r rows and max_c -
                    // current_c columns.
                    int current_r = this.dgvCalibration.CurrentCell.RowIndex;
                    int current_c = this.dgvCalibration.CurrentCell.ColumnIndex;
                    int max_r = dgvCalibration.Rows.Count - 1;
                    int max_c = dgvCalibration.Columns.Count - 1;

                    // rowsize is the number of newlines left after trimming, one less than the row
                    // count. For "1\t2\n3\t4", rowsize is 1 and columnsize is 1. With the current
                    // cell in row 5 and column 0, the paste fills rows 5 and 6 in columns 0 and 1.
                    int rowsize = val.Length - val.Replace("\n", "").Length;
                    // Number of extra columns, counted as tabs and commas in the first line, which
                    // split cells below. "a\tb,c" gives 2, so three cells are written per row.
                    int columnsize = buf[0].Length - buf[0].Replace("\t", "").Replace(",", "").Length;

                    // The size check runs before any cell is written, so a paste that would run
                    // past the last row or column changes nothing. Every row is checked against
                    // the first line's cell count.
                    if (rowsize > (max_r - current_r)
                        || columnsize > (max_c - current_c))
                    {
                        Console.WriteLine("[CB-Main][Ctrl+V  ]" + CmErr + "Detected-WarningPasteAnomaly");
                        UserMsgBoxShow("WarningPasteAnomaly");
                        return;
                    }

                    //改行で繰り返し
                    foreach (string rowData in buf)
                    {
                        //tab・カンマで切り出し
                        char[] cellDelimiter = { '\t', ',' };
                        // Commas split cells as well as tabs, so a value such as 1,5 fills two
                        // cells. A later row with fewer cells than the first makes dataTabs[i]
                        // throw after earlier rows were written. The catch then shows the warning
                        // but keeps the cells already filled. Cells beyond columnsize in a longer
                        // row are dropped.
                        string[] dataTabs = rowData.Split(cellDelimiter);

                        System.Windows.Forms.DataGridViewRow row = this.dgvCalibration.Rows[current_r];

                        for (int i = 0; i <= columnsize; i++)
                        {
                            // Values are stored as strings, with no parsing or validation here.
                            row.Cells[current_c + i].Value = dataTabs[i];
                        }
                        current_r += 1;
                    }
                }
            }
            catch
            {
                Console.WriteLine("[CB-Main][Ctrl+V  ]" + CmErr + "Detected-WarningPasteAnomaly");
                UserMsgBoxShow("WarningPasteAnomaly");
            }
            Console.WriteLine("[CB-Main][Ctrl+V  ]" + CmInf + "Ended-PasteData");
        }
        #endregion

        #region"MouseHover-Operation"

        /// <summary>
        /// With ColorMode and GrayPrintMode both on, hovering over the print button whitens the
        /// window, so a click then captures the white look. btnPrint_MouseLeave turns the window
        /// gray again. ColorMode is cleared only during WindowColorSet, as in btnPrint_Click.
        /// </summary>
        private void btnPrint_MouseHover(object sender, EventArgs e)
        {
            if (ColorMode)
            {
                if (GrayPrintMode)
                {
                    Console.WriteLine("[CB-Main][Print   ]" + CmInf + "Detected-btnPrint_MouseHover");
                    ColorMode = false;
                    WindowColorSet("WhiteColor");
                    ColorMode = true;
                }
            }
        }

        /// <summary>
        /// Restores gray after the hover handler whitened the window. In GrayPrintMode,
        /// PrintControl does not restore the color itself, so this handler is what brings gray
        /// back.
        /// </summary>
        private void btnPrint_MouseLeave(object sender, EventArgs e)
        {
            if (ColorMode)
            {
                if (GrayPrintMode)
                {
                    Console.WriteLine("[CB-Main][Print   ]" + CmInf + "Detected-btnPrint_MouseLeave");
                    WindowColorSet("GrayColor");
                }
            }
        }

        #endregion

        #region"Subroutine"

        /// <summary>
        /// Renames the fixed-name result files in Measure and ParaRead to names prefixed with
        /// yyyy.MM.dd_HH.mm.ss_, so Moisture.txt becomes that timestamp followed by _Moisture.txt
        /// in the same folder. Each file is renamed only if it exists, so missing files are skipped
        /// silently.
        /// </summary>
        private void FileSave()
        {
            string Year, Month, Day, Hour, Minute, Second;
            // Every part is read from one DateTime.Now, so the name holds a single moment. All
            // files renamed in one call share these strings.
            DateTime dt = DateTime.Now;
            Year = dt.ToString("yyyy");
            Month = dt.ToString("MM");
            Day = dt.ToString("dd");
            Hour = dt.ToString("HH");
            Minute = dt.ToString("mm");
            Second = dt.ToString("ss");

            try
            {
                if (System.IO.File.Exists(AppPath + "Measure\\" + "Moisture.txt"))
                {
                    // The timestamp has second resolution. If a file with the same target name
                    // already exists, Move throws, the catch reports it, and none of the later
                    // files are renamed in this call.
                    System.IO.File.Move(AppPath + "Measure\\" + "Moisture.txt", AppPath + "Measure\\" + Year + "." + Month + "." + Day + "_" + Hour + "." + Minute + "." + Second + "_" + "Moisture.txt");
                    // The list is rebuilt before the new name is put in the box, so the renamed
                    // file is there to be selected. When several measure files are renamed, each
                    // later one replaces the selection, so with all three present the Terminal
                    // file ends up selected. In UsbMode the chart and list are also drawn
                    // explicitly.
                    cmbResultUpdate();
                    cmbSelectResult.Text = Year + "." + Month + "." + Day + "_" + Hour + "." + Minute + "." + Second + "_" + "Moisture.txt";
                    if (UsbMode)
                    {
                        DrawingChart("Moisture");
                        DrawingList("Moisture");
                    }
                }
                if (System.IO.File.Exists(AppPath + "Measure\\" + "Temperature.txt"))
                {
                    System.IO.File.Move(AppPath + "Measure\\" + "Temperature.txt", AppPath + "Measure\\" + Year + "." + Month + "." + Day + "_" + Hour + "." + Minute + "." + Second + "_" + "Temperature.txt");
                    cmbResultUpdate();
                    cmbSelectResult.Text = Year + "." + Month + "." + Day + "_" + Hour + "." + Minute + "." + Second + "_" + "Temperature.txt";
                    if (UsbMode)
                    {
                        DrawingChart("Temperature");
                        DrawingList("Temperature");
                    }
                }
                if (System.IO.File.Exists(AppPath + "Measure\\" + "Terminal.txt"))
                {
                    System.IO.File.Move(AppPath + "Measure\\" + "Terminal.txt", AppPath + "Measure\\" + Year + "." + Month + "." + Day + "_" + Hour + "." + Minute + "." + Second + "_" + "Terminal.txt");
                    cmbResultUpdate();
                    cmbSelectResult.Text = Year + "." + Month + "." + Day + "_" + Hour + "." + Minute + "." + Second + "_" + "Terminal.txt";
                    // Terminal files are drawn with the Moisture chart and list, as in
                    // cmbSelectResult_SelectedIndexChanged.
                    if (UsbMode)
                    {
                        DrawingChart("Moisture");
                        DrawingList("Moisture");                      
                    }
                }
                // ParaRead files are renamed without refreshing the result list or the view. They
                // appear the next time the list is rebuilt, and only in MasterMode.
                if (System.IO.File.Exists(AppPath + "ParaRead\\" + "Parameter.txt"))
                {
                    System.IO.File.Move(AppPath + "ParaRead\\" + "Parameter.txt", AppPath + "ParaRead\\" + Year + "." + Month + "." + Day + "_" + Hour + "." + Minute + "." + Second + "_" + "Parameter.txt");
                }
                if (System.IO.File.Exists(AppPath + "ParaRead\\" + "Mode.txt"))
                {
                    System.IO.File.Move(AppPath + "ParaRead\\" + "Mode.txt", AppPath + "ParaRead\\" + Year + "." + Month + "." + Day + "_" + Hour + "." + Minute + "." + Second + "_" + "Mode.txt");
                }
                if (System.IO.File.Exists(AppPath + "ParaRead\\" + "Eeprom.txt"))
                {
                    System.IO.File.Move(AppPath + "ParaRead\\" + "Eeprom.txt", AppPath + "ParaRead\\" + Year + "." + Month + "." + Day + "_" + Hour + "." + Minute + "." + Second + "_" + "Eeprom.txt");
                }
            }
            catch
            {
                // Any exception from Exists or Move, such as a file held open elsewhere, ends up
                // here and shows the result-file error message.
                Console.WriteLine("[CB-Main][FileSave]" + CmErr + "Detected-ErrorCanNotOpenResultFile");
                UserMsgBoxShow("ErrorCanNotOpenResultFile");
            }
        }

        #endregion
    }
}
