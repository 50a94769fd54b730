/*
 * Writes measurement and parameter files where the application reads them, opens the form through
 * a test harness, and picks files in the result combo box. Each test then checks what the chart,
 * the result list, the average labels or the message boxes show. Files are written before each
 * harness is created, and each harness is disposed at the end of its using block.
 */
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace MDRX1_ControlBox.Tests
{
    public class ViewTests
    {
        /// <summary>
        /// Selects a moisture file and then a temperature file on the same form, so the second
        /// selection must replace the chart points, list rows and moisture average left by the
        /// first.
        /// </summary>
        [Fact]
        public void ChoosingMeasurementFilesDrawsChartListAndAverages()
        {
            // Three lines give three chart points and three list rows, and the third is the one
            // expected to carry the H label.
            Harness.WriteMeasure("2026.12.13_10.00.00_Moisture.txt",
                "2026/12/13 10:00:00 0159 00C8", "2026/12/13 10:00:01 012C 00FA", "2026/12/13 10:00:02 04B0 FF9C");
            Harness.WriteMeasure("2026.12.13_11.00.00_Temperature.txt", "2026/12/13 11:00:00 00C8", "2026/12/13 11:00:01 0385");
            using (Harness h = new Harness("LabelMode", true))
            {
                ComboBox results = h.Get<ComboBox>("cmbSelectResult");
                Chart chart = h.Get<Chart>("chart1");
                ListView list = h.Get<ListView>("lvResultList");
                results.SelectedItem = "2026.12.13_10.00.00_Moisture.txt";
                Assert.Equal(new[] { 34.5, 30.0, 100.0 }, new[] { chart.Series[0].Points[0].YValues[0], chart.Series[0].Points[1].YValues[0], chart.Series[0].Points[2].YValues[0] });
                Assert.Equal("H", chart.Series[0].Points[2].Label);
                // Only the moisture point is marked H; the temperature point at the same index
                // keeps an empty label and its plain value of -10.0.
                Assert.Equal(-10.0, chart.Series[1].Points[2].YValues[0]);
                Assert.Equal("", chart.Series[1].Points[2].Label);
                // Temperature is plotted against the secondary Y axis, apart from moisture.
                Assert.Equal(AxisType.Secondary, chart.Series[1].YAxisType);
                // 32.3 is the rounded mean of 34.5 and 30.0 (32.25), so the expected average
                // leaves out the 100.0 point marked H.
                Assert.Equal("32.3" + Harness.Resource("AveragePercentage"), h.Get<Label>("lblMoisAve2").Text);
                Assert.Equal("11.7" + Harness.Resource("AverageDegree"), h.Get<Label>("lblTempAve2").Text);
                Assert.Equal(3, list.Items.Count);
                // Row numbers start at 1, so the third row shows 3, and the flagged moisture value
                // shows as - H - instead of a number.
                Assert.Equal(new[] { "3", "- H -", "-10.0" }, new[] { list.Items[2].Text, list.Items[2].SubItems[1].Text, list.Items[2].SubItems[2].Text });

                results.SelectedItem = "2026.12.13_11.00.00_Temperature.txt";
                // A temperature-only file leaves the moisture series empty and puts the listOver
                // text in the moisture average label.
                Assert.Empty(chart.Series[0].Points);
                Assert.Equal(90.0, chart.Series[1].Points[1].YValues[0]);
                Assert.Equal("H", chart.Series[1].Points[1].Label);
                Assert.Equal(Harness.Resource("listOver"), h.Get<Label>("lblMoisAve2").Text);
                Assert.Equal(new[] { "-", "- H -" }, new[] { list.Items[1].SubItems[1].Text, list.Items[1].SubItems[2].Text });
                // Neither well-formed file is expected to raise a message box.
                Assert.Empty(h.Boxes);
            }
        }

        /// <summary>
        /// Parameter and mode files in the ParaRead folder are picked by file name, and each line's
        /// leading code is listed as a parameter name beside its value.
        /// </summary>
        [Fact]
        public void MasterModeListsParameterAndModeFilesByName()
        {
            Directory.CreateDirectory(Harness.AppPath + "ParaRead");
            File.WriteAllLines(Harness.AppPath + "ParaRead/Parameter.txt", new[] { "0000 32", "0007 01F4", "0004 F0" });
            File.WriteAllLines(Harness.AppPath + "ParaRead/2026.12.13_10.00.00_Mode.txt", new[] { "0003 01" });
            using (Harness h = new Harness("MasterMode", true))
            {
                ComboBox results = h.Get<ComboBox>("cmbSelectResult");
                ListView list = h.Get<ListView>("lvResultList");
                results.SelectedItem = "Parameter.txt";
                Assert.Equal(3, list.Items.Count);
                Assert.Equal(new[] { "ReferenceVoltage", "50" }, new[] { list.Items[0].SubItems[1].Text, list.Items[0].SubItems[2].Text });
                Assert.Equal(new[] { "TempCal_Z0", "500" }, new[] { list.Items[1].SubItems[1].Text, list.Items[1].SubItems[2].Text });
                // Rows keep file order rather than sorting by code, so 0007 is listed before 0004.
                Assert.Equal(new[] { "TempCal_Y0", "-16" }, new[] { list.Items[2].SubItems[1].Text, list.Items[2].SubItems[2].Text });
                results.SelectedItem = "2026.12.13_10.00.00_Mode.txt";
                // A mode file shows a mode name rather than a number.
                Assert.Equal(new[] { "OperationMode", "Debug" }, new[] { list.Items[0].SubItems[1].Text, list.Items[0].SubItems[2].Text });
            }
        }

        /// <summary>
        /// One unreadable value is expected to raise the chart error and then the list error, in
        /// that order, and no other message.
        /// </summary>
        [Fact]
        public void BrokenLineShowsChartAndListErrors()
        {
            Harness.WriteMeasure("2026.12.13_10.00.00_Moisture.txt", "2026/12/13 10:00:00 ZZZZ 00C8");
            using (Harness h = new Harness())
            {
                h.Get<ComboBox>("cmbSelectResult").SelectedItem = "2026.12.13_10.00.00_Moisture.txt";
                Assert.Equal(new[] { "ControlBox[Error-CanNotDrawChart]", "ControlBox[Error-CanNotDrawList]" }, h.Boxes);
            }
        }
    }
}
