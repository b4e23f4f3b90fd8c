/*
 * Drives the main window through its menus, lamps and drive lists, and checks that the core's
 * replies come back as lamp images: 1 is lit and 0 is dark. Each test runs inside Window.Run,
 * which gives it a new core state and settings and a folder holding A.d88, B.d88 and C.d88.
 */
using System.Windows.Forms;
using Xunit;

namespace ui.tests
{
	public class CoreTests
	{
		/// <summary>
		/// Reads the image index a status item shows, which the tests compare against 1 (lit) and 0
		/// (dark).
		/// </summary>
		static int Lamp(MainForm form, string name)
		{
			return Window.Item<ToolStripItem>(form, name).ImageIndex;
		}

		[Fact]
		public void PauseLampFollowsThePauseMenu()
		{
			Window.Run(form =>
			{
				Window.Item<ToolStripMenuItem>(form, "PauseMenuItem").PerformClick();
				Assert.Equal(1, CoreTests.Lamp(form, "PauseStatus"));
				Window.Item<ToolStripMenuItem>(form, "PauseMenuItem").PerformClick();
				Assert.Equal(0, CoreTests.Lamp(form, "PauseStatus"));
			});
		}

		[Fact]
		public void ResetEndsAPause()
		{
			Window.Run(form =>
			{
				Window.Item<ToolStripMenuItem>(form, "PauseMenuItem").PerformClick();
				Window.Item<ToolStripMenuItem>(form, "RestartMenuItem").PerformClick();
				Assert.Equal(0, CoreTests.Lamp(form, "PauseStatus"));
			});
		}

		[Fact]
		public void CapsAndKanaLampsFollowTheirClicks()
		{
			Window.Run(form =>
			{
				Window.Item<ToolStripItem>(form, "CapsStatus").PerformClick();
				// The test expects a lamp and its label to toggle the same setting, so it turns
				// CAPS on by its lamp and カナ on by its label, then turns them off the other way
				// round.
				Window.Item<ToolStripItem>(form, "KanaLabel").PerformClick();
				Assert.Equal(1, CoreTests.Lamp(form, "CapsStatus"));
				Assert.Equal(1, CoreTests.Lamp(form, "KanaStatus"));
				Window.Item<ToolStripItem>(form, "CapsLabel").PerformClick();
				Window.Item<ToolStripItem>(form, "KanaStatus").PerformClick();
				Assert.Equal(0, CoreTests.Lamp(form, "CapsStatus"));
				Assert.Equal(0, CoreTests.Lamp(form, "KanaStatus"));
			});
		}

		[Fact]
		public void ChosenTitleGoesToItsDriveButTheCoresChoiceIsNotSentBack()
		{
			Window.Run(form =>
			{
				// A selection made by the core should send no disk insert back, so both drive
				// lamps should stay dark.
				form.SelectDrive(0, 2);
				form.SelectDrive(1, 2);
				Assert.Equal(0, CoreTests.Lamp(form, "Drive1Status"));
				Assert.Equal(0, CoreTests.Lamp(form, "Drive2Status"));
				Window.Item<ToolStripComboBox>(form, "Drive1List").SelectedIndex = 1;
				// The lamp is read straight after the change, with no message pumped, so no frame
				// tick can set both drives back to inactive first.
				Assert.Equal(1, CoreTests.Lamp(form, "Drive1Status"));
				Assert.Equal(0, CoreTests.Lamp(form, "Drive2Status"));
				Window.Item<ToolStripComboBox>(form, "Drive2List").SelectedIndex = 0;
				Assert.Equal(1, CoreTests.Lamp(form, "Drive2Status"));
			});
		}

		[Fact]
		public void QuickSaveStampsTheSlotAndQuickLoadPutsItBack()
		{
			Window.Run(form =>
			{
				ToolStripComboBox drive1 = Window.Item<ToolStripComboBox>(form, "Drive1List");
				ToolStripItemCollection save = Window.Item<ToolStripMenuItem>(form, "QuickSaveMenuItem").DropDownItems;
				ToolStripItemCollection load = Window.Item<ToolStripMenuItem>(form, "QuickLoadMenuItem").DropDownItems;
				// Slot 2 (index 1) is saved with drive 1 on C.d88 and CAPS on, while drive 2 still
				// holds B.d88 from EGGLIB_Start.
				drive1.SelectedIndex = 2;
				Window.Item<ToolStripItem>(form, "CapsStatus").PerformClick();
				save[1].PerformClick();
				string stamp = ((ToolStripMenuItem)save[1]).ShortcutKeyDisplayString;
				Assert.Matches(@"^\[\d{4}/\d\d/\d\d \d\d:\d\d:\d\d\]$", stamp);
				Assert.Equal(stamp, ((ToolStripMenuItem)load[1]).ShortcutKeyDisplayString);
				Assert.True(load[1].Enabled);
				Assert.False(load[0].Enabled);
				Assert.Equal("[----/--/-- --:--:--]", ((ToolStripMenuItem)save[0]).ShortcutKeyDisplayString);
				// After the save, the drive, CAPS and pause are all changed, so the load has
				// something to restore.
				drive1.SelectedIndex = 0;
				Window.Item<ToolStripItem>(form, "CapsStatus").PerformClick();
				Window.Item<ToolStripMenuItem>(form, "PauseMenuItem").PerformClick();
				load[1].PerformClick();
				Assert.Equal(2, drive1.SelectedIndex);
				Assert.Equal(1, Window.Item<ToolStripComboBox>(form, "Drive2List").SelectedIndex);
				Assert.Equal(1, CoreTests.Lamp(form, "CapsStatus"));
				// Pause was on before the load and off in the saved state, so a dark lamp shows
				// that EGGLIB_QuickLoad reported the saved flag.
				Assert.Equal(0, CoreTests.Lamp(form, "PauseStatus"));
			});
		}
	}
}
