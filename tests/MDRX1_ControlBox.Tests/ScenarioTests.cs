/*
 * Runs scenario files end to end against the connected meter. WriteScenario puts lines into the
 * Scenario folder, and Run selects one, presses Run and pumps until the run has finished. Saved
 * lists the stored copies whose names end in an underscore and the given file name. The tests
 * cover progress and live chart points, stopping on failing lines, cancelling by a second press or
 * by closing the window, and overwrite mode with its save and exit prompts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace MDRX1_ControlBox.Tests
{
    public class ScenarioTests
    {
        private static void WriteScenario(string name, params string[] lines)
        {
            Directory.CreateDirectory(Harness.AppPath + "Scenario");
            File.WriteAllLines(Harness.AppPath + "Scenario/" + name, lines);
        }

        private static void Run(Harness h, string scenario)
        {
            h.Get<ComboBox>("cmbSelectScenario").SelectedItem = scenario;
            h.Get<Button>("btnRun").PerformClick();
            // Waits on both the processing flag and the caption, so the run is over and the Run
            // button is back before the test goes on.
            Harness.PumpUntil(() => !h.Get<bool>("ScenarioProcessing") && h.Get<Button>("btnRun").Text == Harness.Resource("btnRun"));
        }

        private static string[] Saved(string folder, string suffix)
        {
            // Stored copies carry a prefix and an underscore before the base name, so the
            // unprefixed working files are not matched.
            return Directory.GetFiles(Harness.AppPath + folder, "*_" + suffix).Select(Path.GetFileName).ToArray();
        }

        [Fact]
        public void RunSendsScenarioDrawsLiveAndSavesResults()
        {
            WriteScenario("Short.sro", "WMd000500-", "M-", "M-", "T-", "RPa0000-", "RMd0003-", "REp0000-");
            using (Harness h = new Harness("MasterMode", true))
            {
                ConnectTests.Connect(h);
                List<int> progress = new List<int>();
                List<int> livePoints = new List<int>();
                // BackgroundWorker raises ProgressChanged on the UI thread, so the handler reads
                // the bar, chart and Exit button as they are at each report.
                h.Get<BackgroundWorker>("bgwScenarioProcess").ProgressChanged += (s, e) =>
                {
                    progress.Add(h.Get<ProgressBar>("pbScenarioSend").Value);
                    livePoints.Add(h.Get<Chart>("chart1").Series[0].Points.Count);
                    Assert.False(h.Get<Button>("btnExit").Enabled);
                };
                Run(h, "Short.sro");
                // Seven lines give one report each, and the bar value equals the count of lines
                // sent so far.
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, progress);
                // The second and third reports follow the two M- lines, each of which adds one
                // point to the live chart.
                Assert.Equal(new[] { 1, 2 }, livePoints.Skip(1).Take(2));
                Assert.Empty(h.Boxes);
                Assert.False(File.Exists(Harness.AppPath + "Measure/Moisture.txt"));
                // After the run only the stored copy of the moisture results remains, holding both
                // readings.
                string moisture = Saved("Measure", "Moisture.txt").Single();
                Assert.Equal(2, File.ReadAllLines(Harness.AppPath + "Measure/" + moisture).Length);
                Assert.Single(Saved("Measure", "Temperature.txt"));
                Assert.Equal(new[] { "0000 32" }, File.ReadAllLines(Harness.AppPath + "ParaRead/" + Saved("ParaRead", "Parameter.txt").Single()));
                Assert.Single(Saved("ParaRead", "Mode.txt"));
                Assert.Single(Saved("ParaRead", "Eeprom.txt"));
                Assert.Equal(Saved("Measure", "Temperature.txt").Single(), h.Get<ComboBox>("cmbSelectResult").Text);
                Assert.True(h.Get<Button>("btnExit").Enabled && h.Get<ComboBox>("cmbSelectScenario").Enabled);
                Assert.False(h.Get<ProgressBar>("pbScenarioSend").Visible);
                Assert.Equal("MDRX1_ControlBox v1.0.0", h.Form.Text);
            }
        }

        [Fact]
        public void FailingLinesStopTheRunWithTheirMessage()
        {
            WriteScenario("Refused.sro", "M-", "WMd00FF00-", "M-");
            WriteScenario("Unknown.sro", "Z-");
            WriteScenario("Gone.sro", "M-");
            using (Harness h = new Harness())
            {
                ConnectTests.Connect(h);
                Run(h, "Refused.sro");
                // The run stops at the refused write, so the third line never runs and only one
                // reading is stored.
                Assert.Single(File.ReadAllLines(Harness.AppPath + "Measure/" + Saved("Measure", "Moisture.txt").Single()));
                Run(h, "Unknown.sro");
                h.Get<ComboBox>("cmbSelectScenario").SelectedItem = "Gone.sro";
                // Deleted after selection so the run fails when it opens the file.
                File.Delete(Harness.AppPath + "Scenario/Gone.sro");
                h.Get<Button>("btnRun").PerformClick();
                Assert.Equal(new[] { "ControlBox[Error-TransmitDataError]", "ControlBox[Error-TransmitDataUnknown]", "ControlBox[Error-CanNotOpenScenarioFile]" }, h.Boxes);
            }
        }

        [Fact]
        public void SecondPressCancelsAfterTheLineInProgress()
        {
            // Two hundred lines leave time for the cancel to land before the end. Overwrite mode
            // without auto save keeps the results in Moisture.txt.
            WriteScenario("Long.sro", Enumerable.Repeat("M-", 200).ToArray());
            using (Harness h = new Harness("OverWriteMode", true, "AutoSaveMode", false))
            {
                ConnectTests.Connect(h);
                bool cancelled = false;
                BackgroundWorker worker = h.Get<BackgroundWorker>("bgwScenarioProcess");
                // Pressing Run again at the first progress report asks the worker to cancel.
                worker.ProgressChanged += (s, e) => { if (e.ProgressPercentage == 1) { h.Get<Button>("btnRun").PerformClick(); } };
                worker.RunWorkerCompleted += (s, e) => cancelled = e.Cancelled;
                Run(h, "Long.sro");
                Assert.True(cancelled);
                // At least the first reading is kept, and not all 200 lines ran.
                Assert.InRange(File.ReadAllLines(Harness.AppPath + "Measure/Moisture.txt").Length, 1, 199);
                Assert.True(h.Get<Button>("btnConnect").Enabled);
                Assert.Empty(h.Boxes);
            }
        }

        [Fact]
        public void ClosingWhileRunningCancelsTheMeterAndClosesThePort()
        {
            WriteScenario("Writes.sro", Enumerable.Repeat("WMd000700-", 500).ToArray());
            using (Harness h = new Harness())
            {
                ConnectTests.Connect(h);
                h.Get<ComboBox>("cmbSelectScenario").SelectedItem = "Writes.sro";
                h.Get<Button>("btnRun").PerformClick();
                // Closes only once a line has been sent, so the close meets a running scenario.
                Harness.PumpUntil(() => h.Get<ProgressBar>("pbScenarioSend").Value > 0);
                h.Form.Close();
                // The harness answers the warning OK, after which the receive monitor ends with X
                // and the port is closed.
                Assert.Equal(new[] { "ControlBox[Warning-RunningTermination]" }, h.Boxes);
                Assert.EndsWith("X\n", h.Get<TextBox>("tbRcvMonitor").Text.Replace("\r", ""));
                Assert.False(h.Get<System.IO.Ports.SerialPort>("serialPort").IsOpen);
            }
        }

        [Fact]
        public void OverwriteModeKeepsResultsUntilSaveAndExitAsksOtherwise()
        {
            WriteScenario("Two.sro", "M-", "M-");
            using (Harness h = new Harness("OverWriteMode", true, "AutoSaveMode", false))
            {
                ConnectTests.Connect(h);
                Run(h, "Two.sro");
                Run(h, "Two.sro");
                // The second run replaced the first run's two readings instead of adding to them.
                Assert.Equal(2, File.ReadAllLines(Harness.AppPath + "Measure/Moisture.txt").Length);
                Assert.Empty(Saved("Measure", "Moisture.txt"));
                h.Get<Button>("btnSave").PerformClick();
                Assert.Equal(Saved("Measure", "Moisture.txt").Single(), h.Get<ComboBox>("cmbSelectResult").Text);
                Run(h, "Two.sro");
                // Saved names have second resolution.
                Harness.Pump(1100);
                h.Get<CheckBox>("cbOverWriteMode").Checked = false;
                // Answers Yes to the unsaved-results question that Exit raises once overwrite mode
                // is off.
                h.Answers.Enqueue(DialogResult.Yes);
                h.Get<Button>("btnExit").PerformClick();
                Harness.Pump(100);
                Assert.Equal(new[] { "ControlBox[ConfirmationExistUnSaveFile]" }, h.Boxes);
                Assert.Equal(2, Saved("Measure", "Moisture.txt").Length);
                Assert.False(h.Get<System.IO.Ports.SerialPort>("serialPort").IsOpen);
                Assert.False((bool)Harness.Settings["OverWriteMode"]);
            }
        }
    }
}
