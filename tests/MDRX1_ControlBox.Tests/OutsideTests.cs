/*
 * Checks the window's actions that reach outside it. Printing captures the result group and leaves
 * a new PDF in the user's PDF folder. Opening the result folders is seen through the log named by
 * EXPLORER_LOG, and the started scenario writer is found by scanning process command lines. Holds
 * and Writer are the probes these tests poll through PumpUntil.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MDRX1_ControlBox.Tests
{
    public class OutsideTests
    {
        [Fact]
        public void PrintCapturesResultGroupAndPrintsItWhite()
        {
            string pdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Only PDFs added during this test count, so the ones already in the folder are
            // counted first.
            int before = Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder, "*.pdf").Length : 0;
            using (Harness h = new Harness("ColorMode", true))
            {
                GroupBox result = h.Get<GroupBox>("grpResult");
                // The chart's sample series is drawn in SkyBlue on the gray window, once it is painted.
                Harness.PumpUntil(() =>
                {
                    using (Bitmap capture = (Bitmap)h.Call("CaptureControl", result))
                    {
                        Assert.Equal(result.Size, capture.Size);
                        return Holds(capture, Color.SkyBlue);
                    }
                });
                // While the print dialog is open, the capture to print shows the white window's RoyalBlue series.
                bool white = false;
                // Seen runs for each modal box before the timer answers it. Every box after the
                // first, color question is treated as the print dialog, and the image to print is
                // checked while that dialog is still open.
                h.Seen = box => { if (box.Text != h.Boxes[0]) { white = Holds(h.Get<Bitmap>("memoryImage"), Color.RoyalBlue); } };
                // The color question is answered No, after which the test expects the white
                // rendering.
                h.Answers.Enqueue(DialogResult.No);
                h.Get<Button>("btnPrint").PerformClick();
                Assert.Equal("ControlBox[Confirmation-PrintColor]ﾞ", h.Boxes[0]);
                Assert.Equal(2, h.Boxes.Count);
                Assert.True(white);
                Assert.Equal(Color.DimGray, h.Form.BackColor);
                Harness.PumpUntil(() => Directory.Exists(pdfFolder) && Directory.GetFiles(pdfFolder, "*.pdf").Length > before);
            }
        }

        [Fact]
        public void OrganizeOpensResultFoldersInExplorer()
        {
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("EXPLORER_LOG", log);
            using (Harness h = new Harness("MasterMode", true))
            {
                h.Get<Button>("btnOrganize").PerformClick();
                Harness.PumpUntil(() => File.ReadAllText(log).Contains("Explorer: " + Harness.AppPath + "ParaRead")
                    && File.ReadAllText(log).Contains("Explorer: " + Harness.AppPath + "Measure"));
            }
            // Cleared so later tests in this process do not write to the log.
            Environment.SetEnvironmentVariable("EXPLORER_LOG", null);
        }

        [Fact]
        public void EditStartsTheWriterWithTheChosenScenario()
        {
            Directory.CreateDirectory(Harness.AppPath + "Scenario");
            string scenario = Harness.AppPath + "Scenario/Edit.sro";
            File.WriteAllText(scenario, "M-\n");
            using (Harness h = new Harness("MasterMode", true))
            {
                Assert.True(h.Get<Button>("btnEdit").Enabled);
                h.Get<ComboBox>("cmbSelectScenario").SelectedItem = "Edit.sro";
                h.Answers.Enqueue(DialogResult.Yes);
                h.Get<Button>("btnEdit").PerformClick();
                Assert.Equal(new[] { "ControlBox[Confirmation-StartupModeSelection]" }, h.Boxes);
                System.Diagnostics.Process writer = null;
                // Polls until the writer's process appears, then kills it so it does not outlive
                // the test.
                Harness.PumpUntil(() => (writer = Writer(scenario)) != null);
                writer.Kill();
            }
        }

        private static bool Holds(Bitmap image, Color color)
        {
            for (int x = 0; x < image.Width; x++)
                for (int y = 0; y < image.Height; y++)
                    if (image.GetPixel(x, y).ToArgb() == color.ToArgb()) { return true; }
            return false;
        }

        private static System.Diagnostics.Process Writer(string scenario)
        {
            return System.Diagnostics.Process.GetProcesses().FirstOrDefault(p => Cmdline(p.Id).Contains("MDRX1_ScenarioWriter.exe " + scenario));
        }

        private static string Cmdline(int pid)
        {
            // cmdline separates the arguments with NUL bytes; turning them into spaces lets the
            // program and scenario path match as one string. A process that ends while being read
            // gives an empty string.
            try { return File.ReadAllText("/proc/" + pid + "/cmdline").Replace('\0', ' '); }
            catch (IOException) { return ""; }
        }
    }
}
