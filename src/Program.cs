/*
 * Sets UI.Main before EGGLIB_Start, which fills the drive lists through it, then runs the window's
 * message loop.
 */
using System;
using System.Windows.Forms;

namespace ui
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			UI.Main = new MainForm();
			Module1.EGGLIB_Start(args.Length > 0 ? args[0] : Environment.CurrentDirectory);
			Application.Run(UI.Main);
		}
	}
}
