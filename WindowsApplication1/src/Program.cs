/*
 * Runs Form1 with the command-line arguments and returns its FileMode as the process exit code
 * once the form closes.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static int Main()
		{
			Application.EnableVisualStyles();
			Form1 frm = new Form1();
			frm.Args = Environment.GetCommandLineArgs();
			Application.Run(frm);
			return frm.FileMode;
		}
	}
}
