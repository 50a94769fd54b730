/*
 * Drives the calibration mode of the main form through Harness. Each test writes measurement
 * files, selects one in cmbSelectResult and presses btnCalibration to open the reference grid. It
 * then types or pastes reference values into the grid's third column and presses the same button
 * again to compute the fit. The button's text and tooltip follow the stage (idle, calculation,
 * transfer), and btnOrganize steps back one stage at a time. Warnings and confirmations are
 * checked through the message boxes the harness records, and the last test sends the fitted values
 * to the meter and reads them back.
 */
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace MDRX1_ControlBox.Tests
{
    public class CalibrationTests
    {
        private const string File1 = "2026.12.13_10.00.00_Moisture.txt";

        // Measured 10, 20, 30, 40 against 12, 21, 33, 41: slope 0.99, intercept 2, R squared 0.99452.
        private static Harness StartCalibration(params object[] settings)
        {
            // The moisture words 0064, 00C8, 012C and 0190 are 100 to 400 tenths, which is 10.0 to
            // 40.0, and each line has 00C8, 20.0, as its second value.
            Harness.WriteMeasure(File1, "2026/12/13 10:00:00 0064 00C8", "2026/12/13 10:00:01 00C8 00C8", "2026/12/13 10:00:02 012C 00C8", "2026/12/13 10:00:03 0190 00C8");
            Harness h = new Harness(settings);
            h.Get<ComboBox>("cmbSelectResult").SelectedItem = File1;
            h.Get<Button>("btnCalibration").PerformClick();
            return h;
        }

        private static void Type(Harness h, params double[] values)
        {
            DataGridView grid = h.Get<DataGridView>("dgvCalibration");
            // Column 2 holds the reference values, written as doubles, so later checks compare
            // them with 12.0 and 21.0.
            for (int i = 0; i < values.Length; i++) { grid.Rows[i].Cells[2].Value = values[i]; }
        }

        [Fact]
        public void CalculationShowsFitThenBackAndCancelRestore()
        {
            using (Harness h = StartCalibration())
            {
                DataGridView grid = h.Get<DataGridView>("dgvCalibration");
                Assert.True(grid.Visible);
                Assert.False(h.Get<ListView>("lvResultList").Visible);
                Assert.Equal(4, grid.Rows.Count);
                Assert.Equal(Harness.Resource("btnCalculation"), h.Get<Button>("btnCalibration").Text);
                Assert.Equal(Harness.Resource("CalibrationHintPleaseInput"), h.Get<ToolTip>("toolTip1").GetToolTip(h.Get<Button>("btnCalibration")));
                Type(h, 12, 21, 33, 41);
                h.Get<Button>("btnCalibration").PerformClick();

                // The fit from the four pairs: the means are 25 and 26.75, Sxy is 495 and Sxx is
                // 500, which gives 0.99, and 26.75 - 0.99 * 25 = 2.
                Assert.Equal(new[] { "0.9900", "2.0000", "0.9945" }, new[] { h.Get<Label>("lblMoisAve2").Text, h.Get<Label>("lblTempAve2").Text, h.Get<Label>("lblDetermin2").Text });
                Assert.True(h.Get<Label>("lblDetermin2").Visible);
                Assert.Equal(Harness.Resource("RegressionCoefficient"), h.Get<Label>("lblMoisAve1").Text);
                Chart chart = h.Get<Chart>("chart1");
                Assert.Equal(SeriesChartType.Point, chart.Series[0].ChartType);
                Assert.Equal(41.0, chart.Series[0].Points[3].YValues[0]);
                // Series 1 is the fitted line, and at the last point it is 0.99 * 40 + 2 = 41.6,
                // compared to six decimals.
                Assert.Equal(41.6, chart.Series[1].Points[3].YValues[0], 6);
                ComboBox results = h.Get<ComboBox>("cmbSelectResult");
                // There are nine entries with R8 last, and the range that is to receive the fit is
                // picked from this list, as the transfer test does with R2.
                Assert.Equal(9, results.Items.Count);
                Assert.Equal("R8", results.Items[8]);
                Assert.Equal(Harness.Resource("lblCalculationRange"), h.Get<Label>("lblRsltDisp1").Text);
                Assert.Equal(Harness.Resource("btnTransfer"), h.Get<Button>("btnCalibration").Text);

                // Pressing transfer with no range chosen gives the NoSelectRange warning asserted
                // at the end. btnOrganize then steps back to the calculation stage, keeping the
                // typed values and showing the measurement file again.
                h.Get<Button>("btnCalibration").PerformClick();
                h.Get<Button>("btnOrganize").PerformClick();
                Assert.Equal(Harness.Resource("btnCalculation"), h.Get<Button>("btnCalibration").Text);
                Assert.Equal(12.0, grid.Rows[0].Cells[2].Value);
                Assert.Equal(File1, results.Text);

                // A second btnOrganize leaves calibration and brings back the result list, the
                // labels and the four-point line chart.
                h.Get<Button>("btnOrganize").PerformClick();
                Assert.False(h.Get<bool>("Calibrating"));
                Assert.True(h.Get<ListView>("lvResultList").Visible);
                Assert.Equal(Harness.Resource("btnCalibration"), h.Get<Button>("btnCalibration").Text);
                Assert.Equal(Harness.Resource("btnOrganize"), h.Get<Button>("btnOrganize").Text);
                Assert.Equal(Harness.Resource("RegressionMoisture"), h.Get<Label>("lblMoisAve1").Text);
                Assert.Equal(4, chart.Series[0].Points.Count);
                Assert.Equal(SeriesChartType.Line, chart.Series[0].ChartType);
                Assert.Equal(new[] { "ControlBox[Warning-NoSelectRange(Calibration)]" }, h.Boxes);
            }
        }

        [Fact]
        public void CalculationWarnsOnOverRangeEmptyFlatAndTooFewRows()
        {
            Harness.WriteMeasure("2026.12.13_11.00.00_Moisture.txt", "2026/12/13 11:00:00 03E9 00C8", "2026/12/13 11:00:01 0064 00C8");
            Harness.WriteMeasure("2026.12.13_12.00.00_Moisture.txt", "2026/12/13 12:00:00 0064 00C8", "2026/12/13 12:00:01 0064 00C8");
            Harness.WriteMeasure("2026.12.13_13.00.00_Moisture.txt", "2026/12/13 13:00:00 0064 00C8");
            using (Harness h = StartCalibration())
            {
                Button calibration = h.Get<Button>("btnCalibration");
                DataGridView grid = h.Get<DataGridView>("dgvCalibration");
                // Row 4 stays empty, so the first calculation warns. Removing three rows then
                // leaves a single pair, which is too few to fit.
                Type(h, 12, 21, 33);
                calibration.PerformClick();
                grid.Rows.RemoveAt(3);
                grid.Rows.RemoveAt(2);
                grid.Rows.RemoveAt(1);
                calibration.PerformClick();
                h.Get<Button>("btnOrganize").PerformClick();
                // 03E9 is a reading of 1001 tenths, 100.1, and the 12:00 file has two equal
                // readings of 10.0. Each of these is refused with its own warning.
                foreach (string file in new[] { "2026.12.13_11.00.00_Moisture.txt", "2026.12.13_12.00.00_Moisture.txt" })
                {
                    h.Get<ComboBox>("cmbSelectResult").SelectedItem = file;
                    calibration.PerformClick();
                    Type(h, 10, 20);
                    calibration.PerformClick();
                    h.Get<Button>("btnOrganize").PerformClick();
                }
                // A file with only one reading is refused when calibration starts, so the button
                // keeps its idle text.
                h.Get<ComboBox>("cmbSelectResult").SelectedItem = "2026.12.13_13.00.00_Moisture.txt";
                calibration.PerformClick();
                Assert.Equal(new[] {
                    "ControlBox[Warning-CalibrationDataError(Calibration)]",
                    "ControlBox[Warning-WarningCalibrationDataLess(Calibration)]",
                    "ControlBox[Warning-MeasurementDataError(Calibration)]",
                    "ControlBox[Warning-CalibrationDataError(Calibration)]",
                    "ControlBox[Warning-WarningCalibrationDataLess(Calibration)]" }, h.Boxes);
                Assert.Equal(Harness.Resource("btnCalibration"), calibration.Text);
            }
        }

        [Fact]
        public void PasteFillsCalibrationColumnAndRefusesOverflow()
        {
            using (Harness h = StartCalibration())
            {
                DataGridView grid = h.Get<DataGridView>("dgvCalibration");
                // Pasting starts at the current cell, row 1 of the reference column. The trailing
                // line break adds no fourth value.
                grid.CurrentCell = grid.Rows[1].Cells[2];
                Clipboard.SetText("21\r\n33\r\n41\r\n");
                h.Call("dgvCalibration_KeyDown", grid, new KeyEventArgs(Keys.Control | Keys.V));
                Assert.Equal(new object[] { 21.0, 33.0, 41.0 }, new[] { grid.Rows[1].Cells[2].Value, grid.Rows[2].Cells[2].Value, grid.Rows[3].Cells[2].Value });
                // Four values from row 1 would need a fifth row, so the paste is refused whole and
                // row 1 keeps 21.
                Clipboard.SetText("1\n2\n3\n4\n");
                h.Call("dgvCalibration_KeyDown", grid, new KeyEventArgs(Keys.Control | Keys.V));
                Assert.Equal(21.0, grid.Rows[1].Cells[2].Value);
                Assert.Equal(new[] { "ControlBox[Warning-PasteAnomaly(Calibration)]" }, h.Boxes);
            }
        }

        [Fact]
        public void TransferWritesRangeWordsToTheMeterEeprom()
        {
            // The harness takes the setting as a name and value pair, here MasterMode set to true.
            using (Harness h = StartCalibration("MasterMode", true))
            {
                ConnectTests.Connect(h);
                Type(h, 12, 21, 33, 41);
                h.Get<Button>("btnCalibration").PerformClick();
                h.Get<ComboBox>("cmbSelectResult").SelectedItem = "R2";
                // The two Yes answers are used by the StartCalibration and CalibrationExit
                // confirmations, in that order.
                h.Answers.Enqueue(DialogResult.Yes);
                h.Answers.Enqueue(DialogResult.Yes);
                h.Get<Button>("btnCalibration").PerformClick();
                // 26AC is 9900, the slope in ten-thousandths, and 0014 is 20, the intercept in
                // tenths. 0004 and 0006 are the two words the meter reads for range 2, at 4 * (2 -
                // 1) and two above it.
                Assert.Contains("WEp000426AC-\nWEp00060014-\n", h.Get<TextBox>("tbSndMonitor").Text.Replace("\r", ""));
                Assert.Equal(new[] { "ControlBox[Confirmation-StartCalibration]", "ControlBox[Confirmation-CalibrationExit]" }, h.Boxes);
                Assert.False(h.Get<bool>("Calibrating"));
                Assert.Equal("TransferComplete", h.Call("SndLine", "REp0004-"));
                Assert.Equal("TransferComplete", h.Call("SndLine", "REp0006-"));
                Assert.Equal(new[] { "0004 26AC", "0006 0014" }, File.ReadAllLines(Harness.AppPath + "ParaRead/Eeprom.txt"));
                // The meter keeps its EEPROM for the tests after this one.
                h.Call("SndLine", "WEp00042710-");
                h.Call("SndLine", "WEp00060000-");
            }
        }
    }
}
