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
        public void PrintCapturesResultGroupAndPrintsIt()
        {
            string pdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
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
                        for (int x = 0; x < capture.Width; x++)
                            for (int y = 0; y < capture.Height; y++)
                                if (capture.GetPixel(x, y).ToArgb() == Color.SkyBlue.ToArgb()) { return true; }
                        return false;
                    }
                });
                h.Answers.Enqueue(DialogResult.Yes);
                h.Get<Button>("btnPrint").PerformClick();
                Assert.Equal("ControlBox[Confirmation-PrintColor]ﾞ", h.Boxes[0]);
                Assert.Equal(2, h.Boxes.Count);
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
                string writer = null;
                Harness.PumpUntil(() => (writer = Writer()) != null);
                Assert.Contains(scenario, writer);
                foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses().Where(p => Cmdline(p.Id).Contains("MDRX1_ScenarioWriter.exe"))) { p.Kill(); }
            }
        }

        private static string Writer()
        {
            return System.Diagnostics.Process.GetProcesses().Select(p => Cmdline(p.Id)).FirstOrDefault(c => c.Contains("MDRX1_ScenarioWriter.exe"));
        }

        private static string Cmdline(int pid)
        {
            try { return File.ReadAllText("/proc/" + pid + "/cmdline").Replace('\0', ' '); }
            catch (IOException) { return ""; }
        }
    }
}
