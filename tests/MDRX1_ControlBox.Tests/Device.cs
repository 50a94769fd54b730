using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace MDRX1_ControlBox.Tests
{
    /// <summary>
    /// A meter that a test plays itself: socat joins a pseudo-terminal, which the program opens as its port,
    /// to this process. Each byte the program sends goes to the answer function, whose text is sent back.
    /// </summary>
    internal sealed class Device : IDisposable
    {
        public const string Port = "/tmp/mdrx1-test-device";
        private readonly Process socat;

        public Device(Func<char, string> answer)
        {
            File.Delete(Port);
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " STDIO")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            Harness.PumpUntil(() => File.Exists(Port));
            new Thread(() =>
            {
                int c;
                try
                {
                    while ((c = socat.StandardOutput.Read()) >= 0)
                    {
                        socat.StandardInput.Write(answer((char)c));
                        socat.StandardInput.Flush();
                    }
                }
                catch (IOException) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit();
            File.Delete(Port);
        }
    }
}
