using System;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO.Ports;
using System.Resources;

namespace ControlBox
{
    public partial class ControlBox : Form
    {
        //---------------------------------------------------------------------
        // [ComPortOpen]シリアルポート通信
        //---------------------------------------------------------------------
        private string ComPortOpen(string ComPort)
        {
            // Poll counter for the echo wait, reset to 0 before each attempt.
            int CollCount = 0;
            Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmInf + "Started-ComPortOpen");
            try
            {
                // Setting the name can throw, for example on an invalid name or while the port is
                // already open. The picker then goes back to entry 0 and the caller gets
                // "WarningCanNotOpenComPort".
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
            // PerrMode false selects odd parity and true selects even. The other line settings are
            // fixed.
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
                // The picker is locked and the button relabelled only after Open succeeds.
                serialPort.Open();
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
                // Up to two attempts. Each one sends "A" and polls for the echo.
                for (int CollCount2 = 0; CollCount2 < 2; CollCount2++)
                {
                    serialPort.Write("A");
                    this.Invoke(
                        new Delegate_SndDataToTextBox(SndDataToTextBox),
                        new object[] { "A" });
                    this.Invoke(
                        new Delegate_SndDataToTextBox(SndDataToTextBox),
                        new object[] { Environment.NewLine });
                    
                    // Polls ReadExisting up to 20000 times with no delay, so the real wait depends
                    // on CPU speed.
                    do
                    {
                        strRcv = serialPort.ReadExisting();
                        // The echo must arrive alone in one read. Partial or extra characters do
                        // not count.
                        if (strRcv == "A")
                        {
                            this.Invoke(
                            new Delegate_RcvDataToTextBox(RcvDataToTextBox),
                            new object[] { "A" });
                            this.Invoke(
                            new Delegate_RcvDataToTextBox(RcvDataToTextBox),
                            new object[] { Environment.NewLine });
                            cmbSelectComPort.SelectedItem = cmbSelectComPort.SelectedItem.ToString();
                            Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmInf + "Detected-Device");
                            Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmInf + "Ended-ComPortOpen");
                            // Start-up command once the device has answered. Any result other than
                            // "TransferComplete" is passed back to the caller, and an empty string
                            // means success.
                            strRtn = SndLine("WMd000700-");
                            if (strRtn != "TransferComplete")
                            {
                                return strRtn;
                            }

                            return "";
                        }
                        CollCount += 1;
                    } while (CollCount != 20000);
                    // A failed attempt releases the port and restores the connect UI.
                    ComPortClose();
                    CollCount = 0;
                }
            }
            catch
            {
            }

            // Reached when both attempts fail or any exception is thrown during the check.
            Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmErr + "Detected-WarningDeviceNotFound");
            Console.WriteLine("[CB-Com ]" + "[PortOpen]" + CmInf + "Ended-ComPortOpen");
            return "WarningDeviceNotFound";
        }

        //---------------------------------------------------------------------
        // [ComPortClose]シリアルポート解放
        //---------------------------------------------------------------------
        private void ComPortClose()
        {
            // The picker and button are always reset to the disconnected state, even if Close
            // throws.
            try
            {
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
        // [Dispose]生成したリソースをすべて開放
        //---------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // The designer-generated components are disposed only on an explicit Dispose, not
            // during finalization.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
