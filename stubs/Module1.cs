// Stand-in for native code that cannot be had here:
// - the Windows API that MainForm calls (user32's PostMessageA and GetKeyState), which Mono lacks;
// - the emulation core (the EGGLIB_* functions), a whole emulation engine. This stand-in only keeps
//   the core's state (the disk in each drive, CAPS, カナ, pause, a frame count), reports it to the
//   form through its public methods, and paints it as plain text where the game picture would be.
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ui
{
	public struct HWND__
	{
		public int unused;
	}

	public struct tagRECT
	{
		public int left;

		public int top;

		public int right;

		public int bottom;
	}

	public static unsafe class Module1
	{
		/// <summary>
		/// Message 18 is WM_QUIT: it ends this thread's message loop.
		/// </summary>
		public static int PostMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam)
		{
			if (Msg == 18u)
			{
				Application.ExitThread();
			}
			return 1;
		}

		/// <summary>
		/// Negative while the key is held. Only the right Ctrl key is asked for; Mono cannot tell it
		/// from the left one.
		/// </summary>
		public static short GetKeyState(int nVirtKey)
		{
			if (nVirtKey == (int)Keys.RControlKey && (Control.ModifierKeys & Keys.Control) != Keys.None)
			{
				return -128;
			}
			return 0;
		}

		class State
		{
			public int[] Disk = new int[] { -1, -1 };

			public bool Pause;

			public bool Caps;

			public bool Kana;

			public int FrameCount;

			public State Copy()
			{
				State state = (State)this.MemberwiseClone();
				state.Disk = (int[])this.Disk.Clone();
				return state;
			}
		}

		static State Core = new State();

		static State[] Saved = new State[10];

		static string[] Titles = new string[0];

		static Timer FrameTimer;

		public static void EGGLIB_Start(string folder)
		{
			Module1.Titles = Directory.GetFiles(folder);
			for (int i = 0; i < Module1.Titles.Length; i++)
			{
				Module1.Titles[i] = Path.GetFileName(Module1.Titles[i]);
			}
			Array.Sort(Module1.Titles, StringComparer.Ordinal);
			IntPtr[] titles = new IntPtr[Module1.Titles.Length + 1];
			for (int i = 0; i < Module1.Titles.Length; i++)
			{
				titles[i] = Marshal.StringToHGlobalAnsi(Module1.Titles[i]);
			}
			fixed (IntPtr* p = titles)
			{
				UI.Main.SetDriveList(0, (sbyte**)p);
				UI.Main.SetDriveList(1, (sbyte**)p);
			}
			foreach (IntPtr title in titles)
			{
				Marshal.FreeHGlobal(title);
			}
			Module1.Core = new State();
			Module1.Core.Disk[0] = Module1.Titles.Length > 0 ? 0 : -1;
			Module1.Core.Disk[1] = Module1.Titles.Length > 1 ? 1 : -1;
			UI.Main.SelectDrive(0, Module1.Core.Disk[0]);
			UI.Main.SelectDrive(1, Module1.Core.Disk[1]);
			UI.Main.SetGameViewSize(640, 400);
			UI.Main.EnableMouseMenu(true);
			Module1.FrameTimer = new Timer();
			Module1.FrameTimer.Interval = 16;
			Module1.FrameTimer.Tick += new EventHandler(Module1.Frame);
			Module1.FrameTimer.Start();
		}

		static void Frame(object sender, EventArgs e)
		{
			MainForm form = UI.Main;
			if (form == null)
			{
				Module1.FrameTimer.Stop();
				return;
			}
			form.SetDriveStatus(0, EGGLIB_UI_DRIVESTATUS.EGGLIB_UI_DRIVESTATUS_INACTIVE);
			form.SetDriveStatus(1, EGGLIB_UI_DRIVESTATUS.EGGLIB_UI_DRIVESTATUS_INACTIVE);
			switch (form.Frame())
			{
				case EGGLIB_UI_MENU_FRAME_TYPE.EGGLIB_UI_MENU_FRAME_TYPE_LOW:
					Module1.FrameTimer.Interval = 66;
					break;
				case EGGLIB_UI_MENU_FRAME_TYPE.EGGLIB_UI_MENU_FRAME_TYPE_MIDDLE:
					Module1.FrameTimer.Interval = 33;
					break;
				default:
					Module1.FrameTimer.Interval = 16;
					break;
			}
			// A paused core counts no frames, but its picture still shows that it is paused.
			if (!Module1.Core.Pause)
			{
				Module1.Core.FrameCount++;
			}
			tagRECT rect;
			form.GetGameViewRect(&rect);
			Rectangle view = Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom);
			string text = string.Format("{0}\nドライブ1: {1}\nドライブ2: {2}\nCAPS: {3}  カナ: {4}  COPY: {5}\nフレーム: {6}", Module1.Core.Pause ? "一時停止中" : "実行中", Module1.Title(0), Module1.Title(1), Module1.Core.Caps ? "ON" : "OFF", Module1.Core.Kana ? "ON" : "OFF", UI.Config.CopyKey(), Module1.Core.FrameCount);
			using (Graphics graphics = form.CreateGraphics())
			{
				graphics.FillRectangle(Brushes.Black, view);
				graphics.DrawString(text, form.Font, Brushes.White, view);
			}
		}

		static string Title(int drive)
		{
			int index = Module1.Core.Disk[drive];
			return index < 0 ? "なし" : Module1.Titles[index];
		}

		static void Report(EGGLIB_UI_STATUS_TYPE type, bool on)
		{
			UI.Main.SetStatus(type, on ? EGGLIB_UI_STATUS.EGGLIB_UI_STATUS_ACTIVE : EGGLIB_UI_STATUS.EGGLIB_UI_STATUS_INACTIVE);
		}

		public static void EGGLIB_Pause(bool pause)
		{
			Module1.Core.Pause = pause;
			Module1.Report(EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_PAUSE, pause);
		}

		public static void EGGLIB_Caps(bool on)
		{
			Module1.Core.Caps = on;
			Module1.Report(EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_CAPS, on);
		}

		public static void EGGLIB_Kana(bool on)
		{
			Module1.Core.Kana = on;
			Module1.Report(EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_KANA, on);
		}

		public static void EGGLIB_Reset()
		{
			Module1.Core.FrameCount = 0;
			Module1.EGGLIB_Pause(false);
		}

		public static void EGGLIB_InsertDisk(int drive, int index)
		{
			Module1.Core.Disk[drive] = index;
			UI.Main.SetDriveStatus(drive, EGGLIB_UI_DRIVESTATUS.EGGLIB_UI_DRIVESTATUS_READ);
		}

		public static bool EGGLIB_QuickSave(int slot)
		{
			Module1.Saved[slot - 1] = Module1.Core.Copy();
			return true;
		}

		public static bool EGGLIB_QuickLoad(int slot)
		{
			State saved = Module1.Saved[slot - 1];
			if (saved == null)
			{
				return false;
			}
			Module1.Core = saved.Copy();
			UI.Main.SelectDrive(0, Module1.Core.Disk[0]);
			UI.Main.SelectDrive(1, Module1.Core.Disk[1]);
			Module1.Report(EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_PAUSE, Module1.Core.Pause);
			Module1.Report(EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_CAPS, Module1.Core.Caps);
			Module1.Report(EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_KANA, Module1.Core.Kana);
			return true;
		}
	}
}
