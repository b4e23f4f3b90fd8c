/*
 * Checks the environment dialog from the menu through to its effect. The menu opens the dialog
 * modally, so each answer is given from a Timer tick that fires inside the dialog's own message
 * loop. UI.Config and the quick menus are checked after the dialog closes.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace ui.tests
{
	public class EnvConfigTests
	{
		/// <summary>
		/// Opens 環境設定 from the menu and answers the modal dialog from a Timer.
		/// </summary>
		static void Answer(MainForm form, Action<Form> answer)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += (sender, e) =>
			{
				timer.Stop();
				answer(Application.OpenForms["EnvConfigForm"]);
			};
			timer.Start();
			// PerformClick returns only after the modal dialog closes, so the timer has to be
			// started before it.
			Window.Item<ToolStripMenuItem>(form, "EnvConfigMenuItem").PerformClick();
		}

		[Fact]
		public void UntickingQuickSaveDisablesTheQuickMenusOnlyAfterOK()
		{
			Window.Run(form =>
			{
				// Cancel runs first, so the OK pass finding the box ticked again shows that Cancel
				// stored nothing.
				foreach (string button in new string[] { "ConfigCancelButton", "ConfigOKButton" })
				{
					EnvConfigTests.Answer(form, dialog =>
					{
						CheckBox quickSave = (CheckBox)dialog.Controls["QuickSaveCheckBox"];
						Assert.True(quickSave.Checked);
						quickSave.Checked = false;
						((Button)dialog.Controls[button]).PerformClick();
					});
					bool ok = button == "ConfigOKButton";
					Assert.Equal(!ok, Window.Item<ToolStripMenuItem>(form, "QuickSaveMenuItem").Enabled);
					Assert.Equal(!ok, Window.Item<ToolStripMenuItem>(form, "QuickLoadMenuItem").Enabled);
				}
			});
		}

		[Fact]
		public void PrintScreenBecomesTheCopyKeyOnOK()
		{
			Window.Run(form =>
			{
				EnvConfigTests.Answer(form, dialog =>
				{
					form.PressPrintScreenKey();
					// PrintScreen sits only in the dialog's field until OK is pressed.
					Assert.Equal(Keys.None, UI.Config.CopyKey());
					((Button)dialog.Controls["ConfigOKButton"]).PerformClick();
				});
				Assert.Equal(Keys.PrintScreen, UI.Config.CopyKey());
			});
		}
	}
}
