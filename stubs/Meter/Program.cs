// Stand-in for the MDRX1 moisture and temperature meter, the device at the other end of the serial
// port. It talks on stdin/stdout; the start wrapper joins those to /dev/ttyUSB0 with socat.
//
// Protocol (the program's own commands, completed):
//   "A" -> "A" (attention), "X" -> "X" (cancel a running scenario), "Q" (quit command mode): no answer.
//   A command line ends in "-":
//     W<area><addr><value>-  write        -> "OK-"
//     R<area><addr>-         read         -> the value's hex digits and "-" ("01F4-", or "32-" for one byte)
//     M-                     measure      -> "mmmm tttt-" (moisture and temperature, signed 16-bit tenths)
//     T-                     temperature  -> "tttt-"
//   Areas: "Pa" parameters, "Md" modes (0000-000B, one byte each), "Ep" EEPROM (0000-0024 two bytes
//   each, 0026 one byte). An unknown area, address or value is answered "NG-".
// Readings come from a sample whose moisture and temperature change from reading to reading, corrected
// with KH_Rn (ten-thousandths) and YS_Rn (tenths) of the range n that MaterialSelectRange (Ep 0026)
// selects. Its measure button is a file: when the file named by MDRX1_METER_BUTTON (default
// /tmp/mdrx1-meter-button) appears, the meter deletes it and sends one reading "mmmm tttt-" by itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace Meter
{
    internal static class Program
    {
        // area -> address -> [width in bytes, value]
        private static readonly Dictionary<string, SortedDictionary<int, int[]>> Tables = new Dictionary<string, SortedDictionary<int, int[]>>();
        private static readonly Stream Output = Console.OpenStandardOutput();
        private static readonly object Gate = new object();
        private static int readingCount;

        private static void Add(string area, int address, int width, int value)
        {
            Tables[area][address] = new[] { width, value };
        }

        private static void Main()
        {
            foreach (string area in new[] { "Pa", "Md", "Ep" }) { Tables[area] = new SortedDictionary<int, int[]>(); }
            // Parameters: two-byte entries are those followed by a gap in the address list.
            for (int a = 0x00; a <= 0x1E; a++) { if (a != 0x08 && a != 0x0A && a != 0x0C) { Add("Pa", a, a == 0x07 || a == 0x09 || a == 0x0B ? 2 : 1, a == 0x00 ? 0x32 : 0x10); } }
            for (int material = 0; material < 8; material++)
            {
                int b = 0x1F + material * 0x18;
                for (int i = 0; i < 4; i++)
                {
                    Add("Pa", b + i, 1, 0x20 + i);
                    Add("Pa", b + 4 + 2 * i, 2, 0x01F4 + i);
                    Add("Pa", b + 12 + i, 1, 0x40 + i);
                    Add("Pa", b + 16 + 2 * i, 2, 0x0300 + i);
                }
            }
            for (int a = 0xDF; a <= 0xE7; a += 2) { Add("Pa", a, 2, 0x0100); }
            for (int a = 0xE9; a <= 0xF0; a++) { Add("Pa", a, 1, 0x50); }
            for (int a = 0x00; a <= 0x0B; a++) { Add("Md", a, 1, a == 0x05 || a == 0x07 ? 1 : 0); }
            // KH = 1.0000 and YS = 0.0 for every range until a calibration is written.
            for (int a = 0x00; a <= 0x24; a += 2) { Add("Ep", a, 2, a % 4 == 0 && a <= 0x20 ? 10000 : 0); }
            Add("Ep", 0x26, 1, 1);

            new Thread(WatchButton) { IsBackground = true }.Start();

            Stream input = Console.OpenStandardInput();
            StringBuilder line = new StringBuilder();
            int c;
            while ((c = input.ReadByte()) >= 0)
            {
                char ch = (char)c;
                if (line.Length == 0 && (ch == 'A' || ch == 'X')) { Send(ch.ToString()); continue; }
                if (line.Length == 0 && (ch == 'Q' || ch == '\r' || ch == '\n')) { continue; }
                if (ch != '-') { line.Append(ch); continue; }
                Send(Answer(line.ToString()) + "-");
                line.Clear();
            }
        }

        private static string Answer(string line)
        {
            if (line == "M") { return Reading(); }
            if (line == "T") { return Reading().Substring(5); }
            if (line.Length < 7 || (line[0] != 'W' && line[0] != 'R')) { return "NG"; }
            string area = line.Substring(1, 2);
            int address;
            int[] entry;
            if (!Tables.ContainsKey(area) || !int.TryParse(line.Substring(3, 4), System.Globalization.NumberStyles.AllowHexSpecifier, null, out address)
                || !Tables[area].TryGetValue(address, out entry))
            {
                return "NG";
            }
            if (line[0] == 'R') { return entry[1].ToString(entry[0] == 2 ? "X4" : "X2"); }
            string text = line.Substring(7);
            int value;
            if (text.Length != entry[0] * 2 || !int.TryParse(text, System.Globalization.NumberStyles.AllowHexSpecifier, null, out value)) { return "NG"; }
            lock (Gate) { entry[1] = value; }
            return "OK";
        }

        // One reading of the sample: raw moisture and temperature drift with each reading, and the
        // moisture is corrected with the selected range's coefficient and constant.
        private static string Reading()
        {
            lock (Gate)
            {
                int n = readingCount++;
                int range = Math.Max(1, Math.Min(8, Tables["Ep"][0x26][1]));
                short kh = (short)Tables["Ep"][4 * (range - 1)][1];
                short ys = (short)Tables["Ep"][4 * (range - 1) + 2][1];
                double raw = 250 + 40 * Math.Sin(n * 0.7) + (n % 5) * 3;
                short moisture = (short)Math.Round(raw * kh / 10000.0 + ys);
                short temperature = (short)(205 + (n % 7) * 4 - (n % 3) * 6);
                return moisture.ToString("X4") + " " + temperature.ToString("X4");
            }
        }

        private static void Send(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            lock (Output) { Output.Write(bytes, 0, bytes.Length); Output.Flush(); }
        }

        private static void WatchButton()
        {
            string button = Environment.GetEnvironmentVariable("MDRX1_METER_BUTTON") ?? "/tmp/mdrx1-meter-button";
            while (true)
            {
                if (File.Exists(button))
                {
                    File.Delete(button);
                    Send(Reading() + "-");
                }
                Thread.Sleep(100);
            }
        }
    }
}
