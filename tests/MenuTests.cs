/*
 * Clicks the display, redraw and mouse menus, then checks the window and the values the core reads
 * back from the form. Each expected client size is the game view plus the heights of the menu,
 * drive and status bars, so VGA is 640 by 400 plus those bars.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ui.tests
{
	public class MenuTests
	{
		[Fact]
		public void DisplayModeSizesTheWindowAndComesBackFromFullScreen()
		{
			Window.Run(form =>
			{
				Window.Item<ToolStripMenuItem>(form, "WindowSVGAMenuItem").PerformClick();
				Assert.Equal(new Size(800, 500 + Window.Bars(form)), form.ClientSize);
				Window.Item<ToolStripMenuItem>(form, "WindowXGAMenuItem").PerformClick();
				Assert.Equal(new Size(1024, 640 + Window.Bars(form)), form.ClientSize);
				Assert.Equal(EGGLIB_UI_MENU_WINDOW_TYPE.EGGLIB_UI_MENU_WINDOW_TYPE_XGA, form.WindowType());
				// A known position is set, and the message is pumped, so the test can see whether
				// leaving full screen puts the window back where it was.
				form.Location = new Point(100, 50);
				Application.DoEvents();
				Window.Item<ToolStripMenuItem>(form, "FullScreenMenuItem").PerformClick();
				Assert.True(form.IsFullScreen());
				// Full screen should cover the whole primary monitor, starting at 0,0.
				Assert.Equal(new Rectangle(Point.Empty, SystemInformation.PrimaryMonitorSize), form.Bounds);
				Window.Item<ToolStripMenuItem>(form, "WindowVGAMenuItem").PerformClick();
				Assert.False(form.IsFullScreen());
				// Picking a window size should leave full screen and bring back the fixed dialog
				// border, the size and the earlier position.
				Assert.Equal(FormBorderStyle.FixedDialog, form.FormBorderStyle);
				Assert.Equal(EGGLIB_UI_MENU_WINDOW_TYPE.EGGLIB_UI_MENU_WINDOW_TYPE_VGA, form.WindowType());
				Assert.Equal(new Size(640, 400 + Window.Bars(form)), form.ClientSize);
				Assert.Equal(new Point(100, 50), form.Location);
			});
		}

		[Fact]
		public void RedrawRateIsTheItemClicked()
		{
			Window.Run(form =>
			{
				Window.Item<ToolStripMenuItem>(form, "FrameLowMenuItem").PerformClick();
				// Module1.Frame reads this value on each tick and sets its timer from it: LOW
				// gives 66 ms, MIDDLE 33 ms, and anything else 16 ms.
				Assert.Equal(EGGLIB_UI_MENU_FRAME_TYPE.EGGLIB_UI_MENU_FRAME_TYPE_LOW, form.Frame());
				Window.Item<ToolStripMenuItem>(form, "FrameMiddleMenuItem").PerformClick();
				Assert.Equal(EGGLIB_UI_MENU_FRAME_TYPE.EGGLIB_UI_MENU_FRAME_TYPE_MIDDLE, form.Frame());
				Window.Item<ToolStripMenuItem>(form, "FrameHighMenuItem").PerformClick();
				Assert.Equal(EGGLIB_UI_MENU_FRAME_TYPE.EGGLIB_UI_MENU_FRAME_TYPE_HIGH, form.Frame());
				Window.Item<ToolStripMenuItem>(form, "FrameAutoMenuItem").PerformClick();
				Assert.Equal(EGGLIB_UI_MENU_FRAME_TYPE.EGGLIB_UI_MENU_FRAME_TYPE_AUTO, form.Frame());
				// The redraw items act as one group, so checking Auto leaves the earlier High item
				// unchecked.
				Assert.False(Window.Item<ToolStripMenuItem>(form, "FrameHighMenuItem").Checked);
			});
		}

		[Fact]
		public void MouseMenuTakesTheCaptureAndFreesIt()
		{
			Window.Run(form =>
			{
				ToolStripMenuItem mouse = Window.Item<ToolStripMenuItem>(form, "MouseMenuItem");
				// Mono keeps no clip (its Cursor.Clip setter does nothing), so only the menu's
				// state can be seen here.
				mouse.PerformClick();
				Assert.True(mouse.Checked);
				mouse.PerformClick();
				Assert.False(mouse.Checked);
			});
		}
	}
}
