// Stand-in for MDRX1_ScenarioWriter, the separate program that writes scenario files. It shows the
// scenario path it was given and that file's lines, or that it started empty.
using System;
using System.IO;
using System.Windows.Forms;

namespace ScenarioWriter
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string text = args.Length == 0 ? "(new scenario)" : args[0] + Environment.NewLine + File.ReadAllText(args[0]);
            Form form = new Form { Text = "MDRX1_ScenarioWriter", Width = 480, Height = 320 };
            form.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = text });
            Application.Run(form);
        }
    }
}
