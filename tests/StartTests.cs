/*
 * Checks the window as EGGLIB_Start leaves it, and the calls the core makes into the form. These
 * cover the drive lists and labels, the lamps, the game view rectangle, menu state and the order
 * of the drive bar. Window.Run's folder gives both drive lists three starting titles.
 */
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace ui.tests
{
	public class StartTests
	{
		[Fact]
		public void OpensForTheGameWithTheBarsAround()
		{
			Window.Run(form =>
			{
				// The client area is the 640 by 400 view that EGGLIB_Start asks for, plus the
				// three bars.
				Assert.Equal(new Size(640, 400 + Window.Bars(form)), form.ClientSize);
				// The drive bar has one more image than the status bar because a drive lamp also
				// has a write state, which is index 2.
				Assert.Equal(3, ((ToolStrip)form.Controls["DriveTool"]).ImageList.Images.Count);
				Assert.Equal(2, ((ToolStrip)form.Controls["MainStatus"]).ImageList.Images.Count);
				Assert.NotNull(Window.Item<ToolStripItem>(form, "Drive1Status").Image);
				Assert.NotNull(Window.Item<ToolStripItem>(form, "KanaStatus").Image);
				ToolStripMenuItem save = Window.Item<ToolStripMenuItem>(form, "QuickSaveMenuItem");
				ToolStripMenuItem load = Window.Item<ToolStripMenuItem>(form, "QuickLoadMenuItem");
				Assert.Equal(10, save.DropDownItems.Count);
				Assert.Equal(10, load.DropDownItems.Count);
				Assert.Equal("データ10", load.DropDownItems[9].Text);
				Assert.Equal(3, Window.Item<ToolStripComboBox>(form, "Drive2List").Items.Count);
				Assert.True(Window.Item<ToolStripComboBox>(form, "Drive1List").Enabled);
				// A form no core has filled has no titles, and the test expects its drive lists to
				// start disabled.
				using (MainForm empty = new MainForm())
				{
					Assert.False(Window.Item<ToolStripComboBox>(empty, "Drive1List").Enabled);
					Assert.False(Window.Item<ToolStripComboBox>(empty, "Drive2List").Enabled);
				}
			});
		}

		[Fact]
		public void ExitClosesTheWindow()
		{
			Window.Run(form =>
			{
				// Exit should clear UI.Main; after that, Module1.Frame stops its own timer on the
				// next tick it gets.
				Window.Item<ToolStripMenuItem>(form, "ExitMenuItem").PerformClick();
				Assert.Null(UI.Main);
				Assert.True(form.IsDisposed);
			});
		}

		[Fact]
		public unsafe void DriveBarShowsWhatTheCoreSends()
		{
			Window.Run(form =>
			{
				ToolStripComboBox list = Window.Item<ToolStripComboBox>(form, "Drive2List");
				// The list is an array of ANSI string pointers ending at a null pointer, so F.d88
				// after the null is added only by AddDriveList.
				string[] titles = new string[] { "D.d88", "E.d88", null, "F.d88" };
				System.IntPtr[] pointers = titles.Select(title => title == null ? System.IntPtr.Zero : Marshal.StringToHGlobalAnsi(title)).ToArray();
				fixed (System.IntPtr* p = pointers)
				{
					form.SetDriveLabel(1, (sbyte*)p[0]);
					form.SetDriveList(1, (sbyte**)p);
					form.AddDriveList(1, (sbyte*)p[3]);
				}
				Assert.Equal("D.d88", Window.Item<ToolStripItem>(form, "Drive2Label").Text);
				// The expected list keeps the three titles from EGGLIB_Start ahead of the ones
				// sent here.
				Assert.Equal(new object[] { "A.d88", "B.d88", "C.d88", "D.d88", "E.d88", "F.d88" }, list.Items.Cast<object>().ToArray());
				form.SelectDrive(1, 5);
				Assert.Equal(5, list.SelectedIndex);
				// An index past the end is expected to clear the selection, and the lamp should
				// stay dark because a selection made by the core sends nothing back.
				form.SelectDrive(1, 6);
				Assert.Equal(-1, list.SelectedIndex);
				Assert.Equal(0, Window.Item<ToolStripItem>(form, "Drive2Status").ImageIndex);
				form.SetDriveStatus(1, EGGLIB_UI_DRIVESTATUS.EGGLIB_UI_DRIVESTATUS_WRITE);
				Assert.Equal(2, Window.Item<ToolStripItem>(form, "Drive2Status").ImageIndex);
			});
		}

		[Fact]
		public unsafe void GameViewLiesBetweenTheBarsOrLetterboxedInFullScreen()
		{
			Window.Run(form =>
			{
				tagRECT rect;
				Assert.True(form.GetGameViewRect(&rect));
				int top = form.Controls["MainMenu"].Height + form.Controls["DriveTool"].Height;
				Assert.Equal(new int[] { 0, top, 640, top + 400 }, new int[] { rect.left, rect.top, rect.right, rect.bottom });
				// In full screen, the 640 by 400 view is scaled to fit and centred. At 1280 by
				// 1024 the width limits it to 1280 by 800, with (1024 − 800) / 2 = 112 above and
				// below. At 1280 by 400 the height limits it to 640 by 400, with (1280 − 640) / 2
				// = 320 at each side.
				form.CheckFullScreenMenu();
				form.ClientSize = new Size(1280, 1024);
				form.GetGameViewRect(&rect);
				Assert.Equal(new int[] { 0, 112, 1280, 912 }, new int[] { rect.left, rect.top, rect.right, rect.bottom });
				form.ClientSize = new Size(1280, 400);
				form.GetGameViewRect(&rect);
				Assert.Equal(new int[] { 320, 0, 960, 400 }, new int[] { rect.left, rect.top, rect.right, rect.bottom });
				// A zero width or height should be refused and leave the window size as it was.
				Assert.False(form.SetGameViewSize(0, 400));
				Assert.False(form.SetGameViewSize(640, 0));
				Assert.Equal(new Size(1280, 400), form.ClientSize);
			});
		}

		[Fact]
		public void StatusLampsShowWhatTheCoreSends()
		{
			Window.Run(form =>
			{
				form.SetStatus(EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_CAPS, EGGLIB_UI_STATUS.EGGLIB_UI_STATUS_ACTIVE);
				form.SetStatus(EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_KANA, EGGLIB_UI_STATUS.EGGLIB_UI_STATUS_ACTIVE);
				// After the unknown status value 2, the test expects the カナ lamp to stay lit.
				form.SetStatus(EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_KANA, (EGGLIB_UI_STATUS)2);
				Assert.Equal(0, Window.Item<ToolStripItem>(form, "PauseStatus").ImageIndex);
				Assert.Equal(1, Window.Item<ToolStripItem>(form, "CapsStatus").ImageIndex);
				Assert.Equal(1, Window.Item<ToolStripItem>(form, "KanaStatus").ImageIndex);
			});
		}

		[Fact]
		public void MenusShowTheStateTheCoreSets()
		{
			Window.Run(form =>
			{
				form.CheckFullScreenMenu();
				Assert.True(form.IsFullScreen());
				form.CheckWindowXGAMenu();
				Assert.False(form.IsFullScreen());
				Assert.Equal(EGGLIB_UI_MENU_WINDOW_TYPE.EGGLIB_UI_MENU_WINDOW_TYPE_XGA, form.WindowType());
				form.CheckWindowSVGAMenu();
				Assert.Equal(EGGLIB_UI_MENU_WINDOW_TYPE.EGGLIB_UI_MENU_WINDOW_TYPE_SVGA, form.WindowType());
				form.CheckWindowVGAMenu();
				Assert.Equal(EGGLIB_UI_MENU_WINDOW_TYPE.EGGLIB_UI_MENU_WINDOW_TYPE_VGA, form.WindowType());
				Assert.Equal(EGGLIB_UI_MENU_FRAME_TYPE.EGGLIB_UI_MENU_FRAME_TYPE_AUTO, form.Frame());
				form.CheckFrameMiddleMenu();
				Assert.Equal(EGGLIB_UI_MENU_FRAME_TYPE.EGGLIB_UI_MENU_FRAME_TYPE_MIDDLE, form.Frame());
				ToolStripMenuItem save = Window.Item<ToolStripMenuItem>(form, "QuickSaveMenuItem");
				ToolStripMenuItem load = Window.Item<ToolStripMenuItem>(form, "QuickLoadMenuItem");
				ToolStripMenuItem mouse = Window.Item<ToolStripMenuItem>(form, "MouseMenuItem");
				Assert.True(save.Enabled && load.Enabled && mouse.Available);
				// Disabling the mouse menu should also hide it, and HideQuickMenu then hides the
				// two quick menus as well.
				form.EnableQuickMenu(false);
				form.EnableMouseMenu(false);
				Assert.False(save.Enabled || load.Enabled || mouse.Available || mouse.Enabled);
				form.HideQuickMenu();
				Assert.False(save.Available || load.Available);
			});
		}

		[Fact]
		public void SwapDrivePutsTheOtherDriveFirstEachTime()
		{
			Window.Run(form =>
			{
				ToolStrip bar = (ToolStrip)form.Controls["DriveTool"];
				// Each swap moves the other drive's three items ahead of the separator, so two
				// swaps give back the first order.
				form.SwapDrive();
				Assert.Equal("Drive2Label Drive2Status Drive2List DriveSeparator Drive1Label Drive1Status Drive1List", string.Join(" ", bar.Items.Cast<ToolStripItem>().Select(item => item.Name)));
				form.SwapDrive();
				Assert.Equal("Drive1Label Drive1Status Drive1List DriveSeparator Drive2Label Drive2Status Drive2List", string.Join(" ", bar.Items.Cast<ToolStripItem>().Select(item => item.Name)));
			});
		}
	}
}
