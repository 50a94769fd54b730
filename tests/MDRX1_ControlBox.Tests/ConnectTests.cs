/*
 * Drives the connect button and the serial link through the real window via Harness. The tests
 * check button captions, combo state, the port's open state and parity, and the send and receive
 * monitors. Connect is the shared first step that other test classes call. One test plays the
 * meter itself through Device. Another calls SndLine directly and checks the result name and the
 * files it writes. The last feeds a meter reading through the receive handler into the terminal
 * file, chart and list.
 */
using System.IO;
using System.Linq;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace MDRX1_ControlBox.Tests
{
    public class ConnectTests
    {
        /// <summary>
        /// Port that Connect selects; the search-mode start test expects the window to land on this
        /// same port.
        /// </summary>
        public const string MeterPort = "/dev/ttyUSB0";

        internal static void Connect(Harness h)
        {
            h.Get<ComboBox>("cmbSelectComPort").SelectedItem = MeterPort;
            h.Get<Button>("btnConnect").PerformClick();
            // The caption switching to the disconnect text is the proof that the connection
            // succeeded, so every caller fails here rather than at a later step.
            Assert.Equal(Harness.Resource("btnDisconnection"), h.Get<Button>("btnConnect").Text);
        }

        [Fact]
        public void ConnectButtonOpensAndClosesTheMeterPort()
        {
            using (Harness h = new Harness("DebugMode", true))
            {
                Connect(h);
                Assert.False(h.Get<ComboBox>("cmbSelectComPort").Enabled);
                Assert.True(h.Get<SerialPort>("serialPort").IsOpen);
                // Carriage returns are stripped so the expected sequences match whichever line
                // ending the monitors write.
                Assert.Contains("A\nWMd000700-\n", h.Get<TextBox>("tbSndMonitor").Text.Replace("\r", ""));
                Assert.Contains("A\nOK-\n", h.Get<TextBox>("tbRcvMonitor").Text.Replace("\r", ""));
                h.Get<CheckBox>("cbPerrMode").Checked = true;
                Assert.Equal(Parity.Even, h.Get<SerialPort>("serialPort").Parity);
                h.Get<CheckBox>("cbPerrMode").Checked = false;

                // A second click on the same button disconnects, and Q is the last thing sent
                // before the port closes.
                h.Get<Button>("btnConnect").PerformClick();
                Assert.EndsWith("Q\n", h.Get<TextBox>("tbSndMonitor").Text.Replace("\r", ""));
                Assert.False(h.Get<SerialPort>("serialPort").IsOpen);
                Assert.Equal(Harness.Resource("btnConnection"), h.Get<Button>("btnConnect").Text);
                Assert.True(h.Get<ComboBox>("cmbSelectComPort").Enabled);
                Assert.Empty(h.Boxes);
            }
        }

        [Fact]
        public void SecondAttentionConnectsWhenTheFirstIsNotEchoed()
        {
            int attentions = 0;
            // Answers the first A with nothing and every later A with an echo, answers each '-'
            // with OK-, and stays silent on any other byte. The program therefore has to repeat
            // the attention before it gets to send the setup line.
            using (Device device = new Device(c => c == 'A' ? (++attentions == 1 ? "" : "A") : c == '-' ? "OK-" : ""))
            using (Harness h = new Harness())
            {
                // The pseudo-terminal is not among the listed ports, so it is added before it can
                // be selected.
                h.Get<ComboBox>("cmbSelectComPort").Items.Add(Device.Port);
                h.Get<ComboBox>("cmbSelectComPort").SelectedItem = Device.Port;
                h.Get<Button>("btnConnect").PerformClick();
                Assert.Empty(h.Boxes);
                Assert.True(h.Get<SerialPort>("serialPort").IsOpen);
                Assert.Equal(Harness.Resource("btnDisconnection"), h.Get<Button>("btnConnect").Text);
                Assert.StartsWith("A\nA\nWMd000700-\n", h.Get<TextBox>("tbSndMonitor").Text.Replace("\r", ""));
            }
        }

        [Fact]
        public void SavedConnectionModesConnectAtStart()
        {
            // With only the search mode saved, the window connects during start-up and shows
            // MeterPort as the chosen port.
            using (Harness h = new Harness("SelectConMode", Harness.Resource("cmbConModeSearch")))
            {
                Assert.Equal(Harness.Resource("btnDisconnection"), h.Get<Button>("btnConnect").Text);
                Assert.Equal(MeterPort, h.Get<ComboBox>("cmbSelectComPort").Text);
            }
            using (Harness h = new Harness("SelectConMode", Harness.Resource("cmbConModeSel"), "SelectComPort", MeterPort))
            {
                Assert.Equal(Harness.Resource("btnDisconnection"), h.Get<Button>("btnConnect").Text);
                Assert.Empty(h.Boxes);
            }
        }

        [Fact]
        public void SndLineKeepsAnswersAndNamesFailures()
        {
            using (Harness h = new Harness("MasterMode", true))
            {
                Connect(h);
                // SndLine returns the name of its result rather than throwing, and each read
                // command writes its answer to a file under ParaRead.
                Assert.Equal("TransferComplete", h.Call("SndLine", "RPa0007-"));
                Assert.Equal("TransferComplete", h.Call("SndLine", "RMd0003-"));
                Assert.Equal(new[] { "0007 0010" }, File.ReadAllLines(Harness.AppPath + "ParaRead/Parameter.txt"));
                Assert.Equal(new[] { "0003 00" }, File.ReadAllLines(Harness.AppPath + "ParaRead/Mode.txt"));
                Assert.Equal("TransferComplete", h.Call("SndLine", "M-"));
                Assert.Equal("TransferComplete", h.Call("SndLine", "T-"));
                Assert.Matches(new Regex(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d [0-9A-F]{4} [0-9A-F]{4}$"), File.ReadAllLines(Harness.AppPath + "Measure/Moisture.txt")[0]);
                Assert.Matches(new Regex(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d [0-9A-F]{4}$"), File.ReadAllLines(Harness.AppPath + "Measure/Temperature.txt")[0]);

                Assert.Equal("ErrorTransmitDataError", h.Call("SndLine", "WMd00FF00-"));
                Assert.Equal("ErrorTransmitDataUnknown", h.Call("SndLine", "Z0000-"));
                Assert.DoesNotContain("Z0000-", h.Get<TextBox>("tbSndMonitor").Text);
                // Removing the ParaRead folder makes the EEPROM read fail to open its file, which
                // SndLine reports by name.
                Directory.Delete(Harness.AppPath + "ParaRead", true);
                Assert.Equal("ErrorCanNotOpenEepromDataFile", h.Call("SndLine", "REp0000-"));
            }
        }
    

        [Fact]
        public void ReadingSentByTheMeterGoesToTerminalFileChartAndList()
        {
            // Creating the trigger file, waiting until it has been removed again, then pumping 200
            // ms gives the reading time to reach the port before the handler is called by hand.
            string button = System.Environment.GetEnvironmentVariable("MDRX1_METER_BUTTON") ?? "/tmp/mdrx1-meter-button";
            using (Harness h = new Harness("DebugMode", true))
            {
                Connect(h);
                File.WriteAllText(button, "");
                Harness.PumpUntil(() => !File.Exists(button));
                Harness.Pump(200);
                // Mono's SerialPort never raises DataReceived: the handler is called as the port would.
                h.Call("serialPort_DataReceived", h.Get<SerialPort>("serialPort"), null);
                string[] lines = File.ReadAllLines(Harness.AppPath + "Measure/Terminal.txt");
                Assert.Matches(new Regex(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d [0-9A-F]{4} [0-9A-F]{4}$"), lines.Single());
                Assert.Equal("Terminal.txt", h.Get<ComboBox>("cmbSelectResult").Text);
                // The 19-character time stamp and a space put the first hex field at index 20. For
                // example, 0155 reads as 341 and plots as 34.1, while ToInt16 makes fields above
                // 7FFF negative, so FFF6 gives -1.0.
                double moisture = System.Convert.ToInt16(lines[0].Substring(20, 4), 16) / 10.0;
                Assert.Equal(moisture, h.Get<System.Windows.Forms.DataVisualization.Charting.Chart>("chart1").Series[0].Points.Single().YValues[0]);
                Assert.Equal(moisture.ToString("F1"), h.Get<ListView>("lvResultList").Items[0].SubItems[1].Text);
                Assert.EndsWith(lines[0].Substring(20) + "-\n", h.Get<TextBox>("tbRcvMonitor").Text.Replace("\r", ""));
                Assert.Empty(h.Boxes);
            }
        }
    }
}
