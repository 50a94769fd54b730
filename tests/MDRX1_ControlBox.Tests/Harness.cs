using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MDRX1_ControlBox.Tests
{
    /// <summary>
    /// Starts the program's own window in this process and reaches its private members by name.
    /// Modal boxes are answered by a timer, which records the caption of each one it closes.
    /// </summary>
    internal sealed class Harness : IDisposable
    {
        // The test host's base directory lacks the trailing separator that the program's own has.
        public static readonly string AppPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
        public readonly global::ControlBox.ControlBox Form;
        public readonly List<string> Boxes = new List<string>();
        public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        /// <summary>Called with each modal box before it is answered.</summary>
        public Action<Form> Seen = box => { };
        private readonly Timer answerer = new Timer { Interval = 50 };

        public static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)typeof(global::ControlBox.ControlBox).Assembly.GetType("MDRX1_ControlBox.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        public static string Resource(string name)
        {
            Type resources = typeof(global::ControlBox.ControlBox).Assembly.GetType("MDRX1_ControlBox.Properties.Resources");
            return (string)resources.GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>Resets the settings to their defaults, applies the given ones and shows the window; disposing removes the result folders.</summary>
        public Harness(params object[] settings) : this(true, settings) { }

        public Harness(bool reset, params object[] settings)
        {
            if (reset)
            {
                Settings.Reset();
                Settings["SelectConMode"] = Resource("cmbConModeNon");
            }
            for (int i = 0; i < settings.Length; i += 2) { Settings[(string)settings[i]] = settings[i + 1]; }
            answerer.Tick += (s, e) => Answer();
            answerer.Start();
            Form = New();
            Form.Show();
            Pump(200);
        }

        /// <summary>Constructs the window with the program's folder as it would see it.</summary>
        public static global::ControlBox.ControlBox New()
        {
            global::ControlBox.ControlBox form = new global::ControlBox.ControlBox();
            Field("AppPath").SetValue(form, AppPath);
            return form;
        }

        private void Answer()
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open == Form || !open.Visible || !open.Modal) { continue; }
                Boxes.Add(open.Text);
                Seen(open);
                DialogResult answer = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                Button accept = open.AcceptButton as Button;
                if (answer == DialogResult.OK && accept != null) { accept.PerformClick(); }
                else { open.DialogResult = answer; }
                return;
            }
        }

        public T Get<T>(string name)
        {
            return (T)Field(name).GetValue(Form);
        }

        public object Call(string name, params object[] args)
        {
            MethodInfo method = typeof(global::ControlBox.ControlBox).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try { return method.Invoke(Form, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        private static FieldInfo Field(string name)
        {
            return typeof(global::ControlBox.ControlBox).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }

        /// <summary>Handles the window's messages for the given time.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
        }

        /// <summary>Handles the window's messages until the condition holds (at most 30 s).</summary>
        public static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
            Assert.True(done(), "timed out");
        }

        public static void WriteMeasure(string name, params string[] lines)
        {
            Directory.CreateDirectory(AppPath + "Measure");
            File.WriteAllLines(Path.Combine(AppPath + "Measure", name), lines);
        }

        public void Dispose()
        {
            Form.Close();
            Pump(100);
            answerer.Stop();
            Form.Dispose();
            foreach (string folder in new[] { "Measure", "ParaRead", "Scenario" })
            {
                if (Directory.Exists(AppPath + folder)) { Directory.Delete(AppPath + folder, true); }
            }
        }
    }
}
