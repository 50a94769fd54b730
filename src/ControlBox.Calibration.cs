/*
 * Runs the calibration workflow of the ControlBox form and shows its message boxes. DrawingCalib
 * reads hex-coded measurements from the result file into an editable grid, and the user types a
 * calibration value beside each one. RegressionCalculation fits a least-squares line through those
 * pairs and stores the coefficient, constant and R squared in fields. CalibrationProcess moves
 * through CalculationWait, TransferWait, Transfer and End, using the captions of btnCalibration
 * and btnOrganize as its record of the current step. Transfer sends the stored coefficient and
 * constant to the device with SndLine, so a successful RegressionCalculation has to come before
 * it.
 */
namespace ControlBox
{
    /// <summary>
    /// ControlBox本体 namespace
    /// </summary>
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Text;
    using System.IO;
    using System.Data;
    using System.Linq;


    /// <summary>
    /// [ControlBox]本体FORM
    /// </summary>
    public partial class ControlBox : Form
    {




        /// <summary>
        /// C# ユーザーメッセージ
        /// </summary>
        /// <returns>戻り値</returns>
        public string UserMsgBoxShow(string type)
        {
            // Each key is matched exactly and case-sensitively, and selects both a resource text
            // and a caption. The Yes/No confirmations return "Yes" or "No". Every other key,
            // including an unknown one, falls through to the final return and gives "".
            if (type == "InformationInvalidPortSelection")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.InformationInvalidPortSelection, "ControlBox[Information-InvalidPortSelection]", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (type == "InformationComPortClose")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.InformationComPortClose, "ControlBox[Information-ComPortClose]", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (type == "ConfirmationSelectSearchMode")
            {
                // Only a Yes answer returns "Yes"; any other DialogResult is treated as "No".
                DialogResult r = MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ConfirmationSelectSearchMode, "ControlBox[Confirmation-SelectSearchMode]", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (r == DialogResult.Yes)
                {
                    return ("Yes");
                }
                return ("No");
            }
            else if (type == "ConfirmationExistUnSaveFile")
            {
                DialogResult r = MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ConfirmationExistUnSaveFile, "ControlBox[ConfirmationExistUnSaveFile]", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (r == DialogResult.Yes)
                {
                    return ("Yes");
                }
                return ("No");
            }
            else if (type == "ConfirmationCalibrationExit")
            {
                DialogResult r = MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ConfirmationCalibrationExit, "ControlBox[Confirmation-CalibrationExit]", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (r == DialogResult.Yes)
                {
                    return ("Yes");
                }
                return ("No");
            }
            else if (type == "ConfirmationStartCalibration")
            {
                // This key shows the ConfirmationStartTransfer resource text under the
                // StartCalibration caption.
                DialogResult r = MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ConfirmationStartTransfer, "ControlBox[Confirmation-StartCalibration]", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (r == DialogResult.Yes)
                {
                    return ("Yes");
                }
                return ("No");
            }
            else if (type == "ConfirmationPrintColor")
            {
                DialogResult r;
                // GrayPrintMode chooses between the A and C wordings of the print-colour question;
                // both are asked the same way and return the same Yes/No values.
                if (GrayPrintMode)
                {
                    r = MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ConfirmationPrintColorA, "ControlBox[Confirmation-PrintColor]ﾞ", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                }
                else
                {
                    r = MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ConfirmationPrintColorC, "ControlBox[Confirmation-PrintColor]ﾞ", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                }
                if (r == DialogResult.Yes)
                {
                    return ("Yes");
                }
                return ("No");
            }
            else if (type == "ConfirmationStartupModeSelection")
            {
                DialogResult r = MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ConfirmationStartupModeSelection, "ControlBox[Confirmation-StartupModeSelection]", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (r == DialogResult.Yes)
                {
                    return ("Yes");
                }
                return ("No");
            }
            else if (type == "WarningCanNotOpenComPort")
            {
                // The message kind sets the icon: Information uses Asterisk, Warning uses
                // Exclamation and Error uses Hand. All of them show only an OK button.
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.WarningCanNotOpenComPort, "ControlBox[Warning-CanNotOpenComPort]", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (type == "WarningDeviceSearchFail")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.WarningDeviceSearchFail, "ControlBox[Warning-DeviceSearchFail]", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (type == "WarningNoApplication")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.WarningNoApplication, "ControlBox[Warning-NoApplication]", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (type == "WarningNoMeasurementData")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.WarningNoMeasurementData, "ControlBox[Warning-NoMeasurementData(Calibration)]", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (type == "WarningMeasurementDataError")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.WarningMeasurementDataError, "ControlBox[Warning-MeasurementDataError(Calibration)]", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (type == "WarningCalibrationDataError")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.WarningCalibrationDataError, "ControlBox[Warning-CalibrationDataError(Calibration)]", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (type == "WarningCalibrationDataLess")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.WarningCalibrationDataLess, "ControlBox[Warning-WarningCalibrationDataLess(Calibration)]", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (type == "WarningPasteAnomaly")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.WarningPasteAnomaly, "ControlBox[Warning-PasteAnomaly(Calibration)]", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (type == "WarningNoSelectRange")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.WarningNoSelectRange, "ControlBox[Warning-NoSelectRange(Calibration)]", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (type == "WarningDeviceNotFound")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.WarningDeviceNotFound, "ControlBox[Warning-DeviceNotFound]", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (type == "WarningRunningTermination")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.WarningRunningTermination, "ControlBox[Warning-RunningTermination]", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (type == "ErrorReceiveDataError")
            {
                // Error keys here can also reach this method as reply strings from SndLine, as in
                // the Transfer step of CalibrationProcess.
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorReceiveDataError, "ControlBox[Error-ReceiveDataError]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorTransmitDataError")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorTransmitDataError, "ControlBox[Error-TransmitDataError]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorReceiveDataUnknown")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorReceiveDataUnknown, "ControlBox[Error-ReceiveDataUnknown]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorTransmitDataUnknown")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorTransmitDataUnknown, "ControlBox[Error-TransmitDataUnknown]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorReceiveTimeout")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorReceiveTimeout, "ControlBox[Error-ReceiveTimeout]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorCanNotOpenScenarioFile")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorCanNotOpenScenarioFile, "ControlBox[Error-CanNotOpenScenarioFile]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorCanNotOpenResultFile")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorCanNotOpenResultFile, "ControlBox[Error-CanNotOpenResultFile]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorCanNotOpenTerminalText")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorCanNotOpenTerminalText, "ControlBox[Error-CanNotOpenTerminalText]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorCanNotDrawChart")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorCanNotDrawChart, "ControlBox[Error-CanNotDrawChart]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorCanNotDrawList")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorCanNotDrawList, "ControlBox[Error-CanNotDrawList]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorCanNotDrawCalibrationList")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorCanNotDrawCalibrationList, "ControlBox[Error-CanNotDrawCalibrationList]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorCanNotOpenRomDataFile")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorCanNotOpenRomDataFile, "ControlBox[Error-CanNotOpenRomDataFile]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorCanNotOpenModeDataFile")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorCanNotOpenModeDataFile, "ControlBox[Error-CanNotOpenModeDataFile]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (type == "ErrorCanNotOpenEepromDataFile")
            {
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ErrorCanNotOpenEepromDataFile, "ControlBox[Error-CanNotOpenEepromDataFile]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // An unrecognised key does not throw. It shows the generic ElseError text under
                // its own caption.
                MessageBox.Show(MDRX1_ControlBox.Properties.Resources.ElseError, "ScenarioWriter[UnexpectedError]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // OK-only messages land here, so a caller that tests for "Yes" sees them as not
            // confirmed.
            return ("");
        }



        /// <summary>
        /// C# Color set
        /// </summary>
        /// <returns> none </returns>
        private void WindowColorSet(string Mode)
        {
            // Only "GrayColor" and "WhiteColor" change colours. Any other Mode leaves every colour
            // as it is, but the chart and list or grid below are still redrawn.
            if (Mode == "GrayColor")
            {
                this.BackColor = Color.DimGray;
                this.btnSave.BackColor = Color.DimGray;
                this.btnOrganize.BackColor = Color.DimGray;
                this.btnPrint.BackColor = Color.DimGray;
                this.chart1.BackColor = Color.DimGray;
                this.lvResultList.BackColor = Color.DimGray;
                this.cmbSelectComPort.BackColor = Color.DimGray;
                this.cmbSelectConMode.BackColor = Color.DimGray;
                this.cmbSelectScenario.BackColor = Color.DimGray;
                this.cmbSelectResult.BackColor = Color.DimGray;
                // In gray mode the action buttons use Gray, which keeps them distinct from the
                // DimGray background and the other controls.
                this.btnConnect.BackColor = Color.Gray;
                this.btnRun.BackColor = Color.Gray;
                this.btnExit.BackColor = Color.Gray;
                this.btnCalibration.BackColor = Color.Gray;
                this.grpExit.ForeColor = Color.WhiteSmoke;
                this.lblUsbCon1.ForeColor = Color.WhiteSmoke;
                this.lblUsbCon2.ForeColor = Color.WhiteSmoke;
                this.lblSnroSel1.ForeColor = Color.WhiteSmoke;
                this.lblRsltDisp1.ForeColor = Color.WhiteSmoke;
                this.lblExit1.ForeColor = Color.WhiteSmoke;
                this.btnExit.ForeColor = Color.WhiteSmoke;
                this.lvResultList.ForeColor = Color.WhiteSmoke;
                this.grpUsbCon.ForeColor = Color.LightCoral;
                this.cmbSelectComPort.ForeColor = Color.LightCoral;
                this.cmbSelectConMode.ForeColor = Color.LightCoral;
                this.lblTempAve1.ForeColor = Color.LightCoral;
                this.lblTempAve2.ForeColor = Color.LightCoral;
                this.grpSnroSel.ForeColor = Color.SkyBlue;
                this.cmbSelectScenario.ForeColor = Color.SkyBlue;
                this.lblMoisAve1.ForeColor = Color.SkyBlue;
                this.lblMoisAve2.ForeColor = Color.SkyBlue;
                this.btnSave.ForeColor = Color.SkyBlue;
                this.lblDetermin1.ForeColor = Color.YellowGreen;
                this.lblDetermin2.ForeColor = Color.YellowGreen;
                this.grpResult.ForeColor = Color.LightSalmon;
                this.grpGraph.ForeColor = Color.LightSalmon;
                this.GrpAve.ForeColor = Color.LightSalmon;
                this.grpList.ForeColor = Color.LightSalmon;
                this.grpRsltDisp.ForeColor = Color.LightSalmon;
                this.cmbSelectResult.ForeColor = Color.LightSalmon;
                this.btnCalibration.ForeColor = Color.LightSalmon;
                this.btnRun.ForeColor = Color.SkyBlue;
                this.btnConnect.ForeColor = Color.LightCoral;
                this.btnOrganize.ForeColor = Color.LightSalmon;
                this.btnPrint.ForeColor = Color.LightSalmon;
                this.grpMode.ForeColor = Color.WhiteSmoke;
                this.cbColorMode.ForeColor = Color.WhiteSmoke;
                this.cbLabelMode.ForeColor = Color.WhiteSmoke;
                this.cbSizeKeepMode.ForeColor = Color.WhiteSmoke;
                this.cbAutoSaveMode.ForeColor = Color.WhiteSmoke;
                this.cbOverWriteMode.ForeColor = Color.WhiteSmoke;
            }
            else if (Mode == "WhiteColor")
            {
                // The white scheme gives each section a pale background tint and a darker text
                // colour of its own.
                this.BackColor = Color.White;
                this.btnSave.BackColor = Color.White;
                this.btnOrganize.BackColor = Color.White;
                this.btnPrint.BackColor = Color.White;
                this.chart1.BackColor = Color.White;
                this.lvResultList.BackColor = Color.White;
                this.cmbSelectComPort.BackColor = Color.LavenderBlush;
                this.cmbSelectConMode.BackColor = Color.LavenderBlush;
                this.cmbSelectScenario.BackColor = Color.AliceBlue;
                this.cmbSelectResult.BackColor = Color.Linen;
                this.btnConnect.BackColor = Color.Salmon;
                this.btnRun.BackColor = Color.SkyBlue;
                this.btnExit.BackColor = Color.DarkGray;
                this.btnCalibration.BackColor = Color.BurlyWood;
                this.grpExit.ForeColor = Color.DimGray;
                this.lblUsbCon1.ForeColor = Color.DimGray;
                this.lblUsbCon2.ForeColor = Color.DimGray;
                this.lblSnroSel1.ForeColor = Color.DimGray;
                this.lblRsltDisp1.ForeColor = Color.DimGray;
                this.lblExit1.ForeColor = Color.DimGray;
                this.btnExit.ForeColor = Color.WhiteSmoke;
                this.lvResultList.ForeColor = Color.DimGray;
                this.grpUsbCon.ForeColor = Color.IndianRed;
                this.cmbSelectComPort.ForeColor = Color.IndianRed;
                this.cmbSelectConMode.ForeColor = Color.IndianRed;
                this.lblTempAve1.ForeColor = Color.IndianRed;
                this.lblTempAve2.ForeColor = Color.IndianRed;
                this.grpSnroSel.ForeColor = Color.SteelBlue;
                this.cmbSelectScenario.ForeColor = Color.SteelBlue;
                this.lblMoisAve1.ForeColor = Color.SteelBlue;
                this.lblMoisAve2.ForeColor = Color.SteelBlue;
                this.btnSave.ForeColor = Color.SteelBlue;
                this.lblDetermin1.ForeColor = Color.SeaGreen;
                this.lblDetermin2.ForeColor = Color.SeaGreen;
                this.grpResult.ForeColor = Color.Peru;
                this.grpGraph.ForeColor = Color.Peru;
                this.GrpAve.ForeColor = Color.Peru;
                this.grpList.ForeColor = Color.Peru;
                this.grpRsltDisp.ForeColor = Color.Peru;
                this.cmbSelectResult.ForeColor = Color.Peru;
                this.btnOrganize.ForeColor = Color.Peru;
                this.btnPrint.ForeColor = Color.Peru;
                this.btnCalibration.ForeColor = Color.WhiteSmoke;
                this.btnRun.ForeColor = Color.WhiteSmoke;
                this.btnConnect.ForeColor = Color.WhiteSmoke;
                this.grpMode.ForeColor = Color.DimGray;
                this.cbColorMode.ForeColor = Color.DimGray;
                this.cbLabelMode.ForeColor = Color.DimGray;
                this.cbSizeKeepMode.ForeColor = Color.DimGray;
                this.cbAutoSaveMode.ForeColor = Color.DimGray;
                this.cbOverWriteMode.ForeColor = Color.DimGray;
            }
            // Redrawing applies the new colours to content that the chart and list draw
            // themselves.
            DrawingChart("Redraw");
            // While btnCalibration still shows its default caption, no calibration is running and
            // the result list is visible, so the list is redrawn. Otherwise DrawingCalib("color")
            // restyles the grid. That call reads the ColorMode field rather than Mode, so
            // ColorMode must already match before this method runs.
            if (this.btnCalibration.Text == MDRX1_ControlBox.Properties.Resources.btnCalibration)
            {
                DrawingList("Redraw");
            }
            else
            {
                DrawingCalib("color");
            }
        }



        /// <summary>
        /// C# 校正データ描画
        /// </summary>
        /// <returns>範囲外データ有無</returns>
        private bool DrawingCalib(string instruction)
        {
            // iLineCount counts every line read, including out-of-range ones, so the No. column
            // shows the 1-based line number in the file.
            Int32 iLineCount = 0;
            double Value = 0;
            // over becomes true when any line is out of range, and that value is what the method
            // returns.
            bool over = false;
            System.Console.WriteLine("[CB-Cali][DrawCalb]" + this.CmInf + "Started-DrawCalb");

            // A new DataSet is built on every call and replaces the grid's DataSource in the draw
            // branch. No. and the measured column hold strings. The calibration column is typed
            // double, so anything the user types there must convert to a number.
            DataSet TableDataSet = new DataSet();
            DataTable table = TableDataSet.Tables.Add("Measure");
            table.Columns.Add("No.");
            table.Columns.Add(MDRX1_ControlBox.Properties.Resources.dgvColumnHeaderMeas);
            table.Columns.Add(MDRX1_ControlBox.Properties.Resources.dgvColumnHeaderCali, typeof(double));
            StreamReader sr = null;
            try
            {
                // An empty ListFilePathMemory returns false at once. That return also skips the
                // styling, the fonts and the sort-mode loop below.
                if (ListFilePathMemory == "")
                {
                    return (false);
                }
                else if (instruction == "draw")
                {
                    DataRow newRow;
                    // The file read is GraphFilePathMemory, decoded with Encoding.Default, the
                    // system ANSI code page.
                    sr = new StreamReader(GraphFilePathMemory, System.Text.Encoding.Default);
                    System.Console.WriteLine("[CB-Cali][DrawCalb]" + this.CmInf + "Opened-ResultFile");
                    while (sr.Peek() >= 0)
                    {
                        String line = sr.ReadLine();
                        // Characters 20 to 23 of each line are read as a 4-digit hex number and
                        // divided by 10. For example, "03E8" gives 1000, which becomes 100.0 and
                        // is accepted, while "03E9" gives 100.1 and is marked over. A line shorter
                        // than 24 characters, or non-hex text, throws and jumps to the catch.
                        Value = Convert.ToInt32(line.Substring(20, 4), 16) / 10.0;
                        // The accepted range is 0 to 100 inclusive. Negative values cannot occur,
                        // because four hex digits parse to 0..65535.
                        if (Value <= 100 && Value >= 0)
                        {
                            newRow = table.NewRow();
                            newRow[0] = iLineCount + 1;
                            newRow[1]= Value;
                            table.Rows.Add(newRow);
                        }
                        else
                        {
                            newRow = table.NewRow();
                            newRow[0] = iLineCount + 1;
                            // An out-of-range row gets the listOver text instead of a number.
                            // RegressionCalculation later refuses any row holding that text.
                            newRow[1] = MDRX1_ControlBox.Properties.Resources.listOver;
                            table.Rows.Add(newRow);
                            over = true;
                        }
                        iLineCount++;
                    }
                    sr.Close();
                    System.Console.WriteLine("[CB-Cali][DrawCalb]" + this.CmInf + "Closed-ResultFile");
                    // These DefaultView flags allow adding, deleting and editing through the view.
                    // The grid itself turns off its new-row line below.
                    table.DefaultView.AllowNew = true;
                    table.DefaultView.AllowDelete = true;
                    table.DefaultView.AllowEdit = true;
                    dgvCalibration.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
                    dgvCalibration.DataSource = TableDataSet;
                    dgvCalibration.DataMember = "Measure";
                    // Column widths are set by index, which follows the order the columns were
                    // added: No., measured, calibration.
                    dgvCalibration.Columns[0].Width = 40;
                    dgvCalibration.Columns[1].Width =88;
                    dgvCalibration.Columns[2].Width= 88;
                    dgvCalibration.RowHeadersVisible = true;
                    // With no new-row placeholder, dgvCalibration.Rows.Count equals the number of
                    // data rows. RegressionCalculation depends on this when it counts rows.
                    dgvCalibration.AllowUserToAddRows = false; 
                }
                // ColorMode true gives the dark scheme. In both schemes the calibration column
                // keeps a BurlyWood background with white text, which marks it as the column to
                // fill in.
                if (this.ColorMode == true)
                {
                    dgvCalibration.GridColor = System.Drawing.Color.WhiteSmoke;
                    dgvCalibration.BackgroundColor = System.Drawing.Color.DimGray;
                    dgvCalibration.Columns[0].DefaultCellStyle.BackColor = System.Drawing.Color.DimGray;
                    dgvCalibration.Columns[1].DefaultCellStyle.BackColor = System.Drawing.Color.DimGray;
                    dgvCalibration.Columns[2].DefaultCellStyle.BackColor = System.Drawing.Color.BurlyWood;
                    dgvCalibration.Columns[0].DefaultCellStyle.ForeColor = System.Drawing.Color.SkyBlue;
                    dgvCalibration.Columns[1].DefaultCellStyle.ForeColor = System.Drawing.Color.SkyBlue;
                    dgvCalibration.Columns[2].DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    dgvCalibration.GridColor = System.Drawing.Color.DimGray;
                    dgvCalibration.BackgroundColor = System.Drawing.Color.White;
                    dgvCalibration.Columns[0].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    dgvCalibration.Columns[1].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    dgvCalibration.Columns[2].DefaultCellStyle.BackColor = System.Drawing.Color.BurlyWood;
                    dgvCalibration.Columns[0].DefaultCellStyle.ForeColor = System.Drawing.Color.SteelBlue;
                    dgvCalibration.Columns[1].DefaultCellStyle.ForeColor = System.Drawing.Color.SteelBlue;
                    dgvCalibration.Columns[2].DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                }
                // Column headers and data use Meiryo at 8 points, with the calibration column in
                // bold. New Font objects are created on every call.
                dgvCalibration.ColumnHeadersDefaultCellStyle.Font = new Font("メイリオ", 8);
                dgvCalibration.Columns[0].DefaultCellStyle.Font = new Font("メイリオ", 8);
                dgvCalibration.Columns[1].DefaultCellStyle.Font = new Font("メイリオ", 8);
                dgvCalibration.Columns[2].DefaultCellStyle.Font = new Font("メイリオ", 8, FontStyle.Bold);
            }
            catch
            {
                // Every exception lands here. That includes a missing file, a malformed line, or
                // Columns[0..2] not existing yet when "color" runs before any draw. The method
                // then still returns the over value found so far.
                System.Console.WriteLine("[CB-Cali][DrawCalb]" + this.CmErr + "Detected-ErrorCanNotDrawCalibrationList");
                // A result file left open by a bad line is closed.
                if (sr != null) { sr.Close(); }
                // No exception from the draw or styling steps leaves this method; this message box
                // is how the failure reaches the user.
                UserMsgBoxShow("ErrorCanNotDrawCalibrationList");
            }
            // Sorting is turned off on every column, so rows stay in file order and row i always
            // pairs measured and calibration values by line. This loop also runs after the catch.
            foreach (DataGridViewColumn c in dgvCalibration.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            System.Console.WriteLine("[CB-Cali][DrawCalb]" + this.CmInf + "Ended-DrawCalb");
            return (over);
        }


        /// <summary>
        /// C# 校正処理
        /// </summary>
        /// <param name="step">CalculationWait, TransferWait, Transfer or End</param>
        private void CalibrationProcess(string step)
        {
            // The step string picks the branch. An unmatched step only logs the start and end
            // lines.
            System.Console.WriteLine("[CB-Cali][CaliProc]" + this.CmInf + "Started-CalibrationProcess(" + step + ")");
            // Back and End both give back the result files, the captions and the measurement
            // chart that TransferWait replaced. The captions come from the form's own resources.
            if (step == "End" || (step == "CalculationWait" && btnOrganize.Text == MDRX1_ControlBox.Properties.Resources.btnBack))
            {
                // Only End clears the Calibrating flag, swaps the grid back to the result list,
                // restores the two button captions and removes the tooltip. Back, arriving as
                // CalculationWait, keeps the grid and caption state and goes on to the
                // CalculationWait branch below.
                if (step == "End")
                {
                    Calibrating = false;
                    dgvCalibration.Visible = false;
                    lvResultList.Visible = true;
                    btnCalibration.Text = MDRX1_ControlBox.Properties.Resources.btnCalibration;
                    btnOrganize.Text = MDRX1_ControlBox.Properties.Resources.btnOrganize;
                    toolTip1.SetToolTip(btnCalibration, null);
                }
                // ComponentResourceManager reloads the designer captions of the ControlBox form,
                // which the resource texts written in TransferWait had replaced.
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlBox));
                lblMoisAve1.Text = resources.GetString("lblMoisAve1.Text");
                lblTempAve1.Text = resources.GetString("lblTempAve1.Text");
                GrpAve.Text = resources.GetString("GrpAve.Text");
                lblRsltDisp1.Text = resources.GetString("lblRsltDisp1.Text");
                // The R-squared labels are shown only on the TransferWait screen.
                lblDetermin1.Visible = false;
                lblDetermin2.Visible = false;
                // Selecting the stored result draws it again through SelectedIndexChanged.
                cmbResultUpdate();
                // The result list was refilled with the ranges during TransferWait, so it is
                // rebuilt first. The saved result file is then selected again by its text.
                cmbSelectResult.Text = MDRX1_ControlBox.Properties.Settings.Default.SelectResultFile;
            }
            if (step == "CalculationWait")
            {
                // From the calibration step the grid is filled from the measurement shown; from
                // Back it keeps what was typed.
                if (btnCalibration.Text == MDRX1_ControlBox.Properties.Resources.btnCalibration)
                {
                    DrawingCalib("draw");
                }
                // Calibrating is set true here and false only in End.
                Calibrating = true;
                lvResultList.Visible = false;
                dgvCalibration.Visible = true;
                // The new captions are the state that later calls check. btnCalibration now reads
                // Calculation, and btnOrganize reads Cancel, which becomes Back in TransferWait.
                btnCalibration.Text = MDRX1_ControlBox.Properties.Resources.btnCalculation;
                btnOrganize.Text = MDRX1_ControlBox.Properties.Resources.btnCancel;
                toolTip1.SetToolTip(btnCalibration, MDRX1_ControlBox.Properties.Resources.CalibrationHintPleaseInput);
            }
            else if (step == "TransferWait")
            {
                // DrawingChart writes the coefficient, constant and determination.
                DrawingChart("Regression");
                // The average captions are reused as labels for the regression coefficient and
                // constant. End and Back restore them.
                lblMoisAve1.Text = MDRX1_ControlBox.Properties.Resources.RegressionCoefficient;
                lblTempAve1.Text = MDRX1_ControlBox.Properties.Resources.RegressionConstant;
                GrpAve.Text = MDRX1_ControlBox.Properties.Resources.lblCalculationResult;
                lblDetermin1.Visible = true;
                lblDetermin2.Visible = true;
                // The result list now offers the ranges R1 to R8 that the transfer writes to.
                GraphNotUpdate = true;
                cmbSelectResult.Items.Clear();
                cmbSelectResult.Items.Add(MDRX1_ControlBox.Properties.Resources.cmbPleaseSelect);
                // This leaves nine items: the please-select entry at index 0, then R1 to R8 at
                // indexes 1 to 8.
                for (int range = 1; range <= 8; range++)
                {
                    cmbSelectResult.Items.Add("R" + range.ToString());
                }
                // Selecting index 0 leaves no range chosen until the user picks one.
                cmbSelectResult.SelectedIndex = 0;
                GraphNotUpdate = false;
                lblRsltDisp1.Text = MDRX1_ControlBox.Properties.Resources.lblCalculationRange;
                toolTip1.SetToolTip(btnCalibration, MDRX1_ControlBox.Properties.Resources.CalibrationHintSelectRange);
                // btnCalibration now reads Transfer, and btnOrganize reads Back, which leads to
                // the CalculationWait path that restores the captions.
                btnCalibration.Text = MDRX1_ControlBox.Properties.Resources.btnTransfer;
                btnOrganize.Text = MDRX1_ControlBox.Properties.Resources.btnBack;
            }
            else if (step == "Transfer")
            {
                // Range Rn keeps KH_Rn at address 4(n-1) in ten-thousandths and YS_Rn at 4(n-1)+2
                // in tenths, each a signed 16-bit word.
                int range = Convert.ToInt32(cmbSelectResult.SelectedItem.ToString().Substring(1));
                // Math.Round uses round-half-to-even. For example, a coefficient of 1.2345 gives
                // 12345, sent as "3039". A constant of -2.5 gives -25, which as Int16 is sent as
                // "FFE7". For R3 the addresses are 4*2 = 8, sent as "0008", and 10, sent as
                // "000A".
                Int16 coefficient = unchecked((Int16)Math.Round(RegressionCoefficient * 10000));
                Int16 constant = unchecked((Int16)Math.Round(RegressionConstant * 10));
                // The command is "WEp", then the 4-hex-digit address, the 4-hex-digit value and a
                // trailing "-". For example, "WEp00083039-" writes the R3 coefficient.
                string ret = SndLine("WEp" + (4 * (range - 1)).ToString("X4") + coefficient.ToString("X4") + "-");
                // The constant is sent only after the coefficient write replies TransferComplete.
                // A failed first write therefore leaves the constant word unwritten.
                if (ret == "TransferComplete")
                {
                    ret = SndLine("WEp" + (4 * (range - 1) + 2).ToString("X4") + constant.ToString("X4") + "-");
                }
                // Any reply other than TransferComplete, from either write, is logged and used as
                // a message key. An unknown reply shows the generic ElseError box.
                if (ret != "TransferComplete")
                {
                    System.Console.WriteLine("[CB-Cali][CaliProc]" + this.CmErr + "Detected-" + ret);
                    UserMsgBoxShow(ret);
                }
            }
            System.Console.WriteLine("[CB-Cali][CaliProc]" + this.CmInf + "Ended-CalibrationProcess");
        }

        /// <summary>
        /// C# 回帰計算(最小二乗法)
        /// </summary>
        /// <returns>CalibrationNormalEnd、または警告の種類</returns>
        private string RegressionCalculation()
        {
            System.Console.WriteLine("[CB-Cali][Regressn]" + this.CmInf + "Started-RegressionCalculation");
            // Count covers data rows only, because the grid does not add a new-row line.
            int count = dgvCalibration.Rows.Count;
            // At least two points are needed to define a line.
            if (count < 2)
            {
                return "WarningCalibrationDataLess";
            }
            // x is the measured value (column 1), y the value typed in the calibration column.
            double[] x = new double[count];
            double[] y = new double[count];
            for (int i = 0; i < count; i++)
            {
                object measured = dgvCalibration.Rows[i].Cells[1].Value;
                object calibrated = dgvCalibration.Rows[i].Cells[2].Value;
                // The rows are checked in order, and the first bad row decides the warning. A
                // measured cell that is empty or holds the over text gives the measurement error.
                if (measured == null || measured.ToString() == MDRX1_ControlBox.Properties.Resources.listOver)
                {
                    return "WarningMeasurementDataError";
                }
                // An empty cell in the double-typed column holds DBNull, whose ToString() is "". A
                // blank calibration entry is therefore caught here as well as a null.
                if (calibrated == null || calibrated.ToString() == "")
                {
                    return "WarningCalibrationDataError";
                }
                // Measured values are strings in the table and are parsed with the current
                // culture. Calibration values are already doubles.
                x[i] = Convert.ToDouble(measured);
                y[i] = Convert.ToDouble(calibrated);
            }
            // The sums use deviations from the means. For example, x = 10, 20, 30 and y = 12, 22,
            // 35 give means of 20 and 23, with sxx = 200, sxy = 230 and syy = 266.
            double averageX = x.Average();
            double averageY = y.Average();
            double sxx = 0, sxy = 0, syy = 0;
            for (int i = 0; i < count; i++)
            {
                sxx += (x[i] - averageX) * (x[i] - averageX);
                sxy += (x[i] - averageX) * (y[i] - averageY);
                syy += (y[i] - averageY) * (y[i] - averageY);
            }
            // Measured values that do not spread give no slope.
            if (sxx == 0)
            {
                return "WarningCalibrationDataError";
            }
            // Continuing the example, the slope is 230/200 = 1.15 and the constant is 23 - 1.15*20
            // = 0.
            RegressionCoefficient = sxy / sxx;
            RegressionConstant = averageY - RegressionCoefficient * averageX;
            // R squared is 1 when every calibration value is the same, as the line meets them all.
            RegressionDetermin = syy == 0 ? 1 : (sxy * sxy) / (sxx * syy);
            // The regression fields and the point arrays are set only after every check has
            // passed. A call that returns a warning leaves the previous results unchanged.
            CalibX = x;
            CalibY = y;
            System.Console.WriteLine("[CB-Cali][Regressn]" + this.CmInf + "Ended-RegressionCalculation");
            // The caller can compare this string with "CalibrationNormalEnd", or pass a warning
            // key on to UserMsgBoxShow.
            return "CalibrationNormalEnd";
        }
    }
}
