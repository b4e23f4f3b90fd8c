/*
 * Runs each test on a new STA thread and rethrows any failure on the calling thread. Item and Find
 * reach a tool strip item by name through every bar and its drop-down menus.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ui.tests
{
	/// <summary>
	/// Builds the main window as Program.Main does, on a folder of a few empty disk images, and
	/// runs a test on a thread of its own, so that no test's message queue reaches another's.
	/// </summary>
	static class Window
	{
		public static void Run(Action<MainForm> test)
		{
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try
				{
					string folder = Path.Combine(Path.GetTempPath(), "ui.tests");
					Directory.CreateDirectory(folder);
					foreach (string name in new string[] { "A.d88", "B.d88", "C.d88" })
					{
						File.WriteAllBytes(Path.Combine(folder, name), new byte[0]);
					}
					// A new Config reloads quick save and clears the copy key, so a value stored
					// by one test's OK does not carry into the next.
					UI.Config = new Config();
					UI.Main = new MainForm();
					MainForm form = UI.Main;
					Module1.EGGLIB_Start(folder);
					form.Show();
					Application.DoEvents();
					test(form);
					form.Dispose();
				}
				catch (Exception e)
				{
					failure = e;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null)
			{
				// The failure is passed on as the inner exception, so its own stack trace is kept.
				throw new Exception(failure.Message, failure);
			}
		}

		public static int Bars(MainForm form)
		{
			return form.Controls["MainMenu"].Height + form.Controls["DriveTool"].Height + form.Controls["MainStatus"].Height;
		}

		public static T Item<T>(Form form, string name) where T : ToolStripItem
		{
			foreach (Control control in form.Controls)
			{
				// Every control on the form is cast to ToolStrip, so a form holding any other
				// control would throw here.
				ToolStripItem found = Window.Find(((ToolStrip)control).Items, name);
				if (found != null)
				{
					return (T)found;
				}
			}
			return null;
		}

		static ToolStripItem Find(ToolStripItemCollection items, string name)
		{
			foreach (ToolStripItem item in items)
			{
				if (item.Name == name)
				{
					return item;
				}
				ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
				// The search is depth first, so an item in an earlier drop-down is found before
				// later top-level items.
				ToolStripItem found = dropDown == null ? null : Window.Find(dropDown.DropDownItems, name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
