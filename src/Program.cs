/*
 * Runs the form as a single instance, keyed by a named mutex on the product name; a second launch
 * only shows a warning.
 */
using System;
using System.Windows.Forms;
using MDRX1_ControlBox.Properties;

namespace ControlBox
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// Must run before any window is created, so it stays ahead of Application.Run.
			Application.SetCompatibleTextRenderingDefault(false);

			// アプリケーション名(表示名)のMuteXを生成
			System.Threading.Mutex mutex = new System.Threading.Mutex(false, Application.ProductName);
			// A zero timeout returns at once; false means another process already holds the mutex.
			if (mutex.WaitOne(0, false)){
				Application.Run(new ControlBox());
			}else{
				// 多重起動時
                MessageBox.Show(Resources.WarningAlreadyStarted, "ControlBox[Warning-AlreadyStarted]",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// ガベージコレクションが、MuteXを回収しないように、KeepAliveで参照しておく
			GC.KeepAlive(mutex);
			mutex.Close();
		}
	}
}
