/*
 * Drives a serial link to a measuring device and shows all traffic in two monitor boxes on the
 * form. Connecting opens the chosen port at 19200 baud, 8 data bits and one stop bit, with parity
 * set by PerrMode. It then checks for the device by sending "A" and waiting for an "A" echo, and
 * issues a first write command through SndLine. Auto-connect runs that open-and-check over each
 * port name the system reports until one succeeds. SndLine sends one command, collects the reply
 * up to its "-" terminator, checks its shape and appends reads and measurements to text files
 * under AppPath, while unsolicited readings are logged and charted by the DataReceived handler.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO.Ports;
using System.Resources;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ControlBox
{
    public partial class ControlBox : Form
    {
        //---------------------------------------------------------------------
        // [ComPortOpen]シリアルポート通信
        //---------------------------------------------------------------------
        private string ComPortOpen(string ComPort)
        {
            // Counts ReadExisting polls within one attempt. It is reset after 20000 so each of the
            // two attempts gets the same budget.
            int PollCount = 0;
            Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmInf + "Started-ComPortOpen");
            try
            {
                // SerialPort throws here for a name it rejects or while the port is already open.
                // The picker is then reset to its first entry and the warning key is returned
                // without opening anything.
                serialPort.PortName = ComPort;
            }
            catch
            {
                Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmErr + "Detected-WarningCanNotOpenComPort");
                Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmInf + "Ended-ComPortOpen");
                cmbSelectComPort.SelectedIndex = 0;
                return "WarningCanNotOpenComPort";
            }
            serialPort.BaudRate = 19200;
            serialPort.DataBits = 8;
            // PerrMode false selects odd parity and true selects even parity.
            if (PerrMode == false)
            {
                serialPort.Parity = Parity.Odd;
            }
            else
            {
                serialPort.Parity = Parity.Even;
            }
            serialPort.StopBits = StopBits.One;
            serialPort.Handshake = Handshake.None;
            serialPort.Encoding = Encoding.UTF8;
            

            try
            {
                // An open failure returns the same warning key as a rejected name, so the caller
                // cannot tell the two apart.
                serialPort.Open();
                // The picker is locked and the button shows the disconnect text only once the port
                // is open. ComPortClose reverses both.
                cmbSelectComPort.Enabled = false;
                btnConnect.Text = MDRX1_ControlBox.Properties.Resources.btnDisconnection;
            }
            catch
            {
                Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmErr + "Detected-WarningCanNotOpenComPort");
                Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmInf + "Ended-ComPortOpen");
                cmbSelectComPort.SelectedIndex = 0;
                return "WarningCanNotOpenComPort";
            }

            // 通信チェック
            string strRcv;
            string strRtn;
            try
            {
                // Each of the two attempts writes "A", echoes it to the send monitor and polls up
                // to 20000 times for the answer.
                for (int TryCount = 0; TryCount < 2; TryCount++)
                {
                    serialPort.Write("A");
                    this.Invoke(
                        new Delegate_SndDataToTextBox(SndDataToTextBox),
                        new object[] { "A" });
                    this.Invoke(
                        new Delegate_SndDataToTextBox(SndDataToTextBox),
                        new object[] { Environment.NewLine });
                    
                    do
                    {
                        // ReadExisting returns only what is buffered at that moment and does not
                        // wait. The answer counts only if a single read yields exactly "A"; an
                        // answer split across reads or joined with other bytes keeps the loop
                        // polling.
                        strRcv = serialPort.ReadExisting();
                        if (strRcv == "A")
                        {
                            this.Invoke(
                            new Delegate_RcvDataToTextBox(RcvDataToTextBox),
                            new object[] { "A" });
                            this.Invoke(
                            new Delegate_RcvDataToTextBox(RcvDataToTextBox),
                            new object[] { Environment.NewLine });
                            // Re-selects the current entry by its string form. ComAutoConn has put
                            // the port name there before the call.
                            cmbSelectComPort.SelectedItem = cmbSelectComPort.SelectedItem.ToString();
                            Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmInf + "Detected-Device");
                            Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmInf + "Ended-ComPortOpen");
                            // SndLine reports success as "TransferComplete", which is mapped to ""
                            // here, the value ComAutoConn tests for. Any other key is passed up as
                            // is, and the port stays open.
                            strRtn = SndLine("WMd000700-");
                            if (strRtn != "TransferComplete")
                            {
                                return strRtn;
                            }

                            return "";
                        }
                        PollCount += 1;
                    } while (PollCount != 20000);
                    // Gives the second attempt a fresh budget of 20000 polls.
                    PollCount = 0;
                }
            }
            catch
            {
            }

            // Reached when both attempts fail or any exception is thrown during the check. The
            // port is released and the connect UI restored only then, so the second attempt
            // writes to the open port.
            ComPortClose();
            Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmErr + "Detected-WarningDeviceNotFound");
            Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmInf + "Ended-ComPortOpen");
            return "WarningDeviceNotFound";
        }

        //---------------------------------------------------------------------
        // [ComPortClose]シリアルポート解放
        //---------------------------------------------------------------------
        private void ComPortClose()
        {
            try
            {
                // If Close throws, the picker is reset to its first entry. Either way the picker
                // is re-enabled and the button goes back to the connect text.
                serialPort.Close();
            }
            catch
            {
                cmbSelectComPort.SelectedIndex = 0;
            }
            cmbSelectComPort.Enabled = true;
            btnConnect.Text = MDRX1_ControlBox.Properties.Resources.btnConnection;
        }

        //---------------------------------------------------------------------
        // [ComAutoConn]デバイス自動検索
        //---------------------------------------------------------------------
        private void ComAutoConn()
        {
            Console.WriteLine("[CB-Com ]" + "[AutoConn]" + CmInf + "Started-ComAutoConn");
            // Each port is selected in the picker before ComPortOpen, which reads the selection
            // back once the device has answered.
            foreach (string ComPort in SerialPort.GetPortNames())
            {
                cmbSelectComPort.SelectedItem = ComPort;
                // Any result other than "" moves on to the next port name.
                if (ComPortOpen(ComPort) == "")
                {
                    Console.WriteLine("[CB-Com ]" + "[AutoConn]" + CmInf + "Detected-Device=" + ComPort);
                    Console.WriteLine("[CB-Com ]" + "[AutoConn]" + CmInf + "Ended-ComAutoConn");
                    return;
                }
            }
            Console.WriteLine("[CB-Com ]" + "[AutoConn]" + CmErr + "Detected-WarningDeviceSearchFail");
            // Shown only after no port succeeds, which includes the case where the system reports
            // no ports at all.
            UserMsgBoxShow("WarningDeviceSearchFail");
            Console.WriteLine("[CB-Com ]" + "[AutoConn]" + CmInf + "Ended-ComAutoConn");
        }

        //---------------------------------------------------------------------
        // [SndLine]コマンド1行送信・応答受信
        //---------------------------------------------------------------------
        private string SndLine(string line)
        {
            Console.WriteLine("[CB-Com ]" + "[SndLine ]" + CmInf + "Started-SndLine=" + line);
            // The first letter names the command: W writes, R reads, M measures moisture and
            // temperature, T measures temperature. Any other line is not sent.
            string command = line.Length > 0 ? line.Substring(0, 1) : "";
            // An empty line gives an empty command letter and is rejected here before anything is
            // written to the port.
            if (command != "W" && command != "R" && command != "M" && command != "T")
            {
                Console.WriteLine("[CB-Com ]" + "[SndLine ]" + CmErr + "Detected-ErrorTransmitDataUnknown");
                return "ErrorTransmitDataUnknown";
            }
            serialPort.Write(line);
            this.Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new object[] { line });
            this.Invoke(new Delegate_SndDataToTextBox(SndDataToTextBox), new object[] { Environment.NewLine });

            // Every answer ends in "-". Reads are polled up to 500000 times, as the handshakes do.
            string strRcv = "";
            int PollCount = 0;
            // The reply builds up across reads until it ends in "-", so "OK-" may arrive as "O"
            // then "K-". The limit counts reads, not time. On timeout the partial reply is not
            // shown; only a newline goes to the monitor.
            while (strRcv.EndsWith("-") == false)
            {
                strRcv += serialPort.ReadExisting();
                PollCount += 1;
                if (PollCount == 500000)
                {
                    this.Invoke(new Delegate_RcvDataToTextBox(RcvDataToTextBox), new object[] { Environment.NewLine });
                    Console.WriteLine("[CB-Com ]" + "[SndLine ]" + CmErr + "Detected-ErrorReceiveTimeout");
                    return "ErrorReceiveTimeout";
                }
            }
            this.Invoke(new Delegate_RcvDataToTextBox(RcvDataToTextBox), new object[] { strRcv });
            this.Invoke(new Delegate_RcvDataToTextBox(RcvDataToTextBox), new object[] { Environment.NewLine });
            // "NG-" is the device's refusal of the command.
            if (strRcv == "NG-")
            {
                Console.WriteLine("[CB-Com ]" + "[SndLine ]" + CmErr + "Detected-ErrorTransmitDataError");
                return "ErrorTransmitDataError";
            }

            // The answer must have the form the command asks for.
            string value = strRcv.Substring(0, strRcv.Length - 1);
            string form = "^OK$";
            if (command == "R") { form = "^([0-9A-F]{2}|[0-9A-F]{4})$"; }
            if (command == "M") { form = "^[0-9A-F]{4} [0-9A-F]{4}$"; }
            if (command == "T") { form = "^[0-9A-F]{4}$"; }
            if (Regex.IsMatch(value, form) == false)
            {
                Console.WriteLine("[CB-Com ]" + "[SndLine ]" + CmErr + "Detected-ErrorReceiveDataError");
                return "ErrorReceiveDataError";
            }

            // Reads are kept as "AAAA VVVV" by area, measurements as time-stamped lines.
            string filePath = AppPath + "Measure\\Moisture.txt";
            // The timestamp uses the invariant culture, so the "/" and ":" separators do not
            // change with the machine's locale.
            string fileLine = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + value;
            string errMsg = "ErrorCanNotOpenResultFile";
            if (command == "R")
            {
                // In an R line, characters 1 to 2 name the area and 3 to 6 the address. An R line
                // shorter than seven characters throws here, after the device has answered. For
                // example, "RPa0010-" answered with "1A2B-" stores "0010 1A2B" in Parameter.txt.
                fileLine = line.Substring(3, 4) + " " + value;
                string area = line.Substring(1, 2);
                // Any area other than "Pa" or "Md" is stored in Eeprom.txt.
                if (area == "Pa") { filePath = AppPath + "ParaRead\\Parameter.txt"; errMsg = "ErrorCanNotOpenRomDataFile"; }
                else if (area == "Md") { filePath = AppPath + "ParaRead\\Mode.txt"; errMsg = "ErrorCanNotOpenModeDataFile"; }
                else { filePath = AppPath + "ParaRead\\Eeprom.txt"; errMsg = "ErrorCanNotOpenEepromDataFile"; }
            }
            else if (command == "T")
            {
                // M keeps the default Moisture.txt, and both M and T report the ResultFile error
                // key if the append fails.
                filePath = AppPath + "Measure\\Temperature.txt";
            }
            // AppendAllText creates a missing file but throws when the folder is missing. That
            // failure returns the file-specific error key instead of "TransferComplete".
            try
            {
                // A write keeps nothing.
                if (command != "W") { File.AppendAllText(filePath, fileLine + Environment.NewLine); }
            }
            catch
            {
                Console.WriteLine("[CB-Com ]" + "[SndLine ]" + CmErr + "Detected-" + errMsg);
                return errMsg;
            }
            Console.WriteLine("[CB-Com ]" + "[SndLine ]" + CmInf + "Ended-SndLine");
            // This exact string is the only success result; ComPortOpen compares against it.
            return "TransferComplete";
        }

        //---------------------------------------------------------------------
        // [serialPort_DataReceived]デバイスからの測定値受信
        //---------------------------------------------------------------------
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The connect and run loops read the port themselves while Initialing or UsbMode is
            // set, so the reading is taken here only outside those exchanges.
            if (UsbMode || Initialing)
            {
                return;
            }
            Console.WriteLine("[CB-Com ]" + "[DataRcv ]" + CmInf + "Started-DataReceived");
            // Unlike SndLine, reaching 500000 polls only ends the loop. Whatever was collected is
            // still shown and logged, even without a "-".
            string strRcv = "";
            int PollCount = 0;
            while (strRcv.EndsWith("-") == false && PollCount != 500000)
            {
                strRcv += serialPort.ReadExisting();
                PollCount += 1;
            }
            this.Invoke(new Delegate_RcvDataToTextBox(RcvDataToTextBox), new object[] { strRcv });
            this.Invoke(new Delegate_RcvDataToTextBox(RcvDataToTextBox), new object[] { Environment.NewLine });
            try
            {
                // TrimEnd strips every trailing "-", so "0123 0456-" is logged as the timestamp
                // followed by "0123 0456".
                File.AppendAllText(AppPath + "Measure\\Terminal.txt", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + strRcv.TrimEnd('-') + Environment.NewLine);
            }
            catch
            {
                Console.WriteLine("[CB-Com ]" + "[DataRcv ]" + CmErr + "Detected-ErrorCanNotOpenTerminalText");
                UserMsgBoxShow("ErrorCanNotOpenTerminalText");
                return;
            }
            // The combo selection made here must not draw the file a second time.
            GraphNotUpdate = true;
            // SerialPort raises DataReceived on a secondary thread, so every control update goes
            // through Invoke. The file list is refreshed first so that Terminal.txt can be
            // selected before the chart and list are drawn from it.
            this.Invoke(new Delegate_cmbResultUpdate(cmbResultUpdate));
            this.Invoke(new Delegate_cmbResultSet(cmbResultSet), new object[] { "Terminal.txt" });
            this.Invoke(new Delegate_DrawingChart(DrawingChart), new object[] { "TerminalM" });
            this.Invoke(new Delegate_DrawingList(DrawingList), new object[] { "TerminalM" });
            // Cleared after drawing so that later selections in the combo redraw the graph again.
            GraphNotUpdate = false;
            Console.WriteLine("[CB-Com ]" + "[DataRcv ]" + CmInf + "Ended-DataReceived");
        }

        //---------------------------------------------------------------------
        // [SndDataToTextBox/RcvDataToTextBox]送受信モニター表示
        //---------------------------------------------------------------------
        private void SndDataToTextBox(string data)
        {
            // Runs on the UI thread through Invoke and appends without clearing, so the monitor
            // keeps the whole session.
            tbSndMonitor.AppendText(data);
        }

        private void RcvDataToTextBox(string data)
        {
            tbRcvMonitor.AppendText(data);
        }

        //---------------------------------------------------------------------
        // [Dispose]生成したリソースをすべて開放
        //---------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from the finalizer; the
            // base class then releases the form itself.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
