/*
 * Checks what the window shows right after start and what survives a restart. It covers the title,
 * result folders, sample chart and list, the color setting together with the initialize option,
 * the English texts, and a scenario handed in at start. Restarts reload the stored settings and
 * build a Harness that does not reset them.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace MDRX1_ControlBox.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTitledWindowWithFoldersAndSamples()
        {
            using (Harness h = new Harness("MasterMode", true))
            {
                Assert.True(h.Form.Visible);
                Assert.Equal("MDRX1_ControlBox v1.0.0", h.Form.Text);
                foreach (string folder in new[] { "Measure", "Scenario", "ParaRead", "ParaWrite" })
                {
                    Assert.True(Directory.Exists(Harness.AppPath + folder), folder);
                }
                Assert.Equal(3, h.Get<ComboBox>("cmbSelectConMode").Items.Count);
                Chart chart = h.Get<Chart>("chart1");
                Assert.Equal(Harness.Resource("chartSample"), chart.Titles[0].Text);
                // The sample data fills twelve points, the first at 34.1, and the list shows each
                // value with one decimal.
                Assert.Equal(12, chart.Series[0].Points.Count);
                Assert.Equal(34.1, chart.Series[0].Points[0].YValues[0]);
                ListView list = h.Get<ListView>("lvResultList");
                Assert.Equal(12, list.Items.Count);
                Assert.Equal("14.0", list.Items[11].SubItems[1].Text);
                Assert.True(h.Get<Button>("btnEdit").Visible);
            }
        }

        [Fact]
        public void ColorModeSurvivesRestartUntilSettingInitialize()
        {
            using (Harness h = new Harness())
            {
                // Both choices are stored, and the color shows at once.
                h.Get<CheckBox>("cbColorMode").Checked = true;
                h.Get<CheckBox>("cbSettingInitialize").Checked = true;
                Assert.Equal(Color.DimGray, h.Form.BackColor);
            }
            // Reload reads back the stored settings, and Harness(false) keeps them, as a restart
            // would.
            Harness.Settings.Reload();
            using (Harness h = new Harness(false))
            {
                // Restored for this start; the initialize setting resets it for the next one.
                Assert.True((bool)Harness.Settings["ColorMode"] == false);
                Assert.False(h.Get<CheckBox>("cbColorMode").Checked);
                // With initialize turned off, the color mode chosen now lasts into the next start.
                h.Get<CheckBox>("cbSettingInitialize").Checked = false;
                h.Get<CheckBox>("cbColorMode").Checked = true;
            }
            Harness.Settings.Reload();
            using (Harness h = new Harness(false))
            {
                Assert.True(h.Get<CheckBox>("cbColorMode").Checked);
                Assert.Equal(Color.DimGray, h.Form.BackColor);
            }
        }

        [Fact]
        public void EnglishModeShowsEnglishTextsOfBothResourceFiles()
        {
            // The UI culture is restored in finally, so later tests on this thread keep their
            // texts whatever English mode changed.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            try
            {
                using (Harness h = new Harness("EnglishMode", true))
                {
                    Assert.Equal("Run", h.Get<Button>("btnRun").Text);
                    Assert.Equal("Sample", h.Get<Chart>("chart1").Titles[0].Text);
                    Assert.True(h.Get<CheckBox>("cbEnglishMode").Checked);
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void ScenarioArgumentLocksScenarioWithItsCaption()
        {
            string path = Path.Combine(Harness.AppPath, "Start.sro");
            File.WriteAllText(path, "M-\n");
            Harness.Settings.Reset();
            Harness.Settings["SelectConMode"] = Harness.Resource("cmbConModeNon");
            // Built without Harness so that StartupScenarioFile can be set before the window is
            // shown; the settings are reset by hand the same way Harness does it.
            global::ControlBox.ControlBox form = Harness.New();
            typeof(global::ControlBox.ControlBox).GetField("StartupScenarioFile", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, path);
            form.Show();
            Harness.Pump(100);
            ComboBox scenario = (ComboBox)form.Controls.Find("cmbSelectScenario", true)[0];
            Assert.Equal("Start.sro", scenario.Text);
            // A scenario given at start is shown by its file name and cannot be changed.
            Assert.False(scenario.Enabled);
            Assert.Equal(Harness.Resource("EditingScenarioSelected"), form.Controls.Find("lblSnroSel1", true)[0].Text);
            // Closed and disposed by hand because no Harness owns this window.
            form.Close();
            form.Dispose();
        }
    }
}
