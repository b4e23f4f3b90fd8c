/*
 * Builds the main game window around an external core reached through Module1: a menu bar for
 * display mode, redraw frequency, quick save and load, reset, exit, pause and mouse capture; a bar
 * with two drive lists; and a status bar with pause, caps and kana lamps. The core pushes state in
 * through the public methods (SetDriveList, SelectDrive, SetDriveStatus, SetStatus,
 * SetGameViewSize, GetGameViewRect), and user actions go back out as Module1 calls. The checked
 * menu items are the stored record of display mode and frame rate. Game holds the unscaled view
 * size and scale shared by sizing and GetGameViewRect, and MouseCursor ties capture, clipping and
 * the auto-hide timer together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ui
{
	public partial class MainForm : System.Windows.Forms.Form

	{	struct _Game
		{
			/// <summary>
			/// Unscaled game view size in pixels; Init sets 640 by 400 and SetGameViewSize replaces
			/// it only with nonzero values, so GetGameViewRect can divide by either.
			/// </summary>
			public int Width;

			public int Height;

			/// <summary>
			/// Window scale set by the window-size menus (1, 1.25 or 1.6) and multiplied into the
			/// client size by SetGameViewSize; GetGameViewRect does not use it.
			/// </summary>
			public float Ratio;
			
		}

		/// <summary>
		/// State shared by the capture toggle, the full-screen auto-hide timer and the mouse-move
		/// handler.
		/// </summary>
		struct _MouseCursor
		{
			public struct _Old
			{
				public int X;

				public int Y;
				
			}
			/// <summary>
			/// True between a Cursor.Hide call and the matching Cursor.Show; each call is made only
			/// when this flag says the cursor is in the other state, so hides and shows stay
			/// paired.
			/// </summary>
			public bool Hiding;

			/// <summary>
			/// Timer ticks left before the cursor hides in full screen; moves and both
			/// ShowMouseCursor and HideMouseCursor reset it to 5, so with one-second ticks the
			/// cursor hides about five seconds after the last move.
			/// </summary>
			public int HideCnt;

			public Timer Timer;

			/// <summary>
			/// Coordinates from the previous MainForm_Move event, used to skip events whose
			/// position has not changed.
			/// </summary>
			public MainForm._MouseCursor._Old Position;

			/// <summary>
			/// True while Cursor.Clip holds the client rectangle; every toggle goes through
			/// MouseMenuItem_Click, so this flag, the menu check and the clip stay in step.
			/// </summary>
			public bool Capture;
			
		}

		/// <summary>
		/// Last pause, caps and kana states reported by the core through SetStatus; the click
		/// handlers ask the core for the opposite of these.
		/// </summary>
		struct _Status
		{
			public bool Pause;

			public bool Caps;

			public bool Kana;
			
		}

		struct _Tool
		{
			/// <summary>
			/// Index the form last set or sent for each drive list, or -1 for none; the list
			/// handlers compare the new selection against it to tell user picks from selections
			/// made by SelectDrive.
			/// </summary>
			public int Drive1Select;

			public int Drive2Select;
			
		}

		struct __Window
		{
			/// <summary>
			/// Windowed position, kept by MainForm_Move only while not in full screen and restored
			/// by Window.
			/// </summary>
			public Point Location;

			/// <summary>
			/// Windowed size, saved by FullScreen just before it resizes the form to the monitor.
			/// </summary>
			public Size Size;

			public bool Pause;

			public bool Active;

			public bool Menu;
			
		}

		/// <summary>
		/// If InitializeComponent or Init throws, constructed stays false and the finally block
		/// disposes the half-built form before the exception leaves the constructor.
		/// </summary>
		public MainForm()

		{	bool constructed = false;
			try
			{
				this.InitializeComponent();
				this.Init();
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// The container owns both image lists, since they are constructed with it, so disposing it
		/// releases them.
		/// </summary>
		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		/// <summary>
		/// Creates and lays out the menu bar, drive bar and status bar with layout suspended, wires
		/// their click handlers and form events, and loads the two image lists and the icon from
		/// the form's resources. The lamps later pick images by casting a status enum value to an
		/// index into these lists, so the order of images in the resource streams matters.
		/// </summary>
		private void InitializeComponent()

		{	this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.MainMenu = new System.Windows.Forms.MenuStrip();
			this.DisplayModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.WindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.WindowVGAMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.WindowSVGAMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.WindowXGAMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FrameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FrameAutoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FrameLowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FrameMiddleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FrameHighMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EnvConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveFileManagerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.QuickSaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.QuickLoadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ControlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.RestartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PauseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MouseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DriveTool = new System.Windows.Forms.ToolStrip();
			this.Drive1Label = new System.Windows.Forms.ToolStripLabel();
			this.Drive1Status = new System.Windows.Forms.ToolStripLabel();
			this.Drive1List = new System.Windows.Forms.ToolStripComboBox();
			this.DriveSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.Drive2Label = new System.Windows.Forms.ToolStripLabel();
			this.Drive2Status = new System.Windows.Forms.ToolStripLabel();
			this.Drive2List = new System.Windows.Forms.ToolStripComboBox();
			this.MainStatus = new System.Windows.Forms.StatusStrip();
			this.MiscStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.PauseLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.PauseStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.CapsLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.CapsStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.KanaLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.KanaStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.DriveStatusImageList = new System.Windows.Forms.ImageList(this.components);
			this.StatusImageList = new System.Windows.Forms.ImageList(this.components);
			this.MainMenu.SuspendLayout();
			this.DriveTool.SuspendLayout();
			this.MainStatus.SuspendLayout();
			base.SuspendLayout();
			this.MainMenu.BackColor = System.Drawing.SystemColors.Control;
			this.MainMenu.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.DisplayModeMenuItem, this.ConfigMenuItem, this.QuickSaveMenuItem, this.QuickLoadMenuItem, this.ControlMenuItem, this.PauseMenuItem, this.MouseMenuItem });
			this.MainMenu.Location = new System.Drawing.Point(0, 0);
			this.MainMenu.Name = "MainMenu";
			this.MainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.MainMenu.Size = new System.Drawing.Size(792, 26);
			this.MainMenu.TabIndex = 0;
			this.DisplayModeMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.DisplayModeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.FullScreenMenuItem, this.WindowMenuItem });
			this.DisplayModeMenuItem.Name = "DisplayModeMenuItem";
			this.DisplayModeMenuItem.Size = new System.Drawing.Size(98, 22);
			this.DisplayModeMenuItem.Text = "画面モード";
			this.FullScreenMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.FullScreenMenuItem.Name = "FullScreenMenuItem";
			this.FullScreenMenuItem.Size = new System.Drawing.Size(168, 22);
			this.FullScreenMenuItem.Text = "フルスクリーン";
			this.FullScreenMenuItem.Click += new System.EventHandler(this.FullScreenMenuItem_Click);
			this.WindowMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.WindowMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.WindowVGAMenuItem, this.WindowSVGAMenuItem, this.WindowXGAMenuItem });
			this.WindowMenuItem.Name = "WindowMenuItem";
			this.WindowMenuItem.Size = new System.Drawing.Size(168, 22);
			this.WindowMenuItem.Text = "ウインドウ";
			this.WindowVGAMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.WindowVGAMenuItem.Name = "WindowVGAMenuItem";
			this.WindowVGAMenuItem.Size = new System.Drawing.Size(171, 22);
			this.WindowVGAMenuItem.Text = "標準";
			this.WindowVGAMenuItem.Click += new System.EventHandler(this.WindowVGAMenuItem_Click);
			this.WindowSVGAMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.WindowSVGAMenuItem.Name = "WindowSVGAMenuItem";
			this.WindowSVGAMenuItem.Size = new System.Drawing.Size(171, 22);
			this.WindowSVGAMenuItem.Text = "拡大(1.25倍)";
			this.WindowSVGAMenuItem.Click += new System.EventHandler(this.WindowSVGAMenuItem_Click);
			this.WindowXGAMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.WindowXGAMenuItem.Name = "WindowXGAMenuItem";
			this.WindowXGAMenuItem.Size = new System.Drawing.Size(171, 22);
			this.WindowXGAMenuItem.Text = "拡大(1.6倍)";
			this.WindowXGAMenuItem.Click += new System.EventHandler(this.WindowXGAMenuItem_Click);
			this.ConfigMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ConfigMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.FrameMenuItem, this.EnvConfigMenuItem, this.SaveFileManagerMenuItem });
			this.ConfigMenuItem.Name = "ConfigMenuItem";
			this.ConfigMenuItem.Size = new System.Drawing.Size(56, 22);
			this.ConfigMenuItem.Text = "設定";
			this.FrameMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.FrameMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.FrameAutoMenuItem, this.FrameLowMenuItem, this.FrameMiddleMenuItem, this.FrameHighMenuItem });
			this.FrameMenuItem.Name = "FrameMenuItem";
			this.FrameMenuItem.Size = new System.Drawing.Size(242, 22);
			this.FrameMenuItem.Text = "画面描き換え頻度";
			this.FrameAutoMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.FrameAutoMenuItem.Name = "FrameAutoMenuItem";
			this.FrameAutoMenuItem.Size = new System.Drawing.Size(112, 22);
			this.FrameAutoMenuItem.Text = "自動";
			this.FrameAutoMenuItem.Click += new System.EventHandler(this.FrameAutoMenuItem_Click);
			this.FrameLowMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.FrameLowMenuItem.Name = "FrameLowMenuItem";
			this.FrameLowMenuItem.Size = new System.Drawing.Size(112, 22);
			this.FrameLowMenuItem.Text = "低";
			this.FrameLowMenuItem.Click += new System.EventHandler(this.FrameLowMenuItem_Click);
			this.FrameMiddleMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.FrameMiddleMenuItem.Name = "FrameMiddleMenuItem";
			this.FrameMiddleMenuItem.Size = new System.Drawing.Size(112, 22);
			this.FrameMiddleMenuItem.Text = "中";
			this.FrameMiddleMenuItem.Click += new System.EventHandler(this.FrameMiddleMenuItem_Click);
			this.FrameHighMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.FrameHighMenuItem.Name = "FrameHighMenuItem";
			this.FrameHighMenuItem.Size = new System.Drawing.Size(112, 22);
			this.FrameHighMenuItem.Text = "高";
			this.FrameHighMenuItem.Click += new System.EventHandler(this.FrameHighMenuItem_Click);
			this.EnvConfigMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.EnvConfigMenuItem.Name = "EnvConfigMenuItem";
			this.EnvConfigMenuItem.Size = new System.Drawing.Size(242, 22);
			this.EnvConfigMenuItem.Text = "環境設定";
			this.EnvConfigMenuItem.Click += new System.EventHandler(this.EnvConfigMenuItem_Click);
			this.SaveFileManagerMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.SaveFileManagerMenuItem.Name = "SaveFileManagerMenuItem";
			this.SaveFileManagerMenuItem.Size = new System.Drawing.Size(242, 22);
			this.SaveFileManagerMenuItem.Text = "セーブファイルマネージャ";
			this.SaveFileManagerMenuItem.Click += new System.EventHandler(this.SaveFileManagerMenuItem_Click);
			this.QuickSaveMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.QuickSaveMenuItem.Name = "QuickSaveMenuItem";
			this.QuickSaveMenuItem.Size = new System.Drawing.Size(111, 22);
			this.QuickSaveMenuItem.Text = "クイックセーブ";
			this.QuickLoadMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.QuickLoadMenuItem.Name = "QuickLoadMenuItem";
			this.QuickLoadMenuItem.Size = new System.Drawing.Size(108, 22);
			this.QuickLoadMenuItem.Text = "クイックロード";
			this.ControlMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.ControlMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ControlMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.RestartMenuItem, this.ExitMenuItem });
			this.ControlMenuItem.Name = "ControlMenuItem";
			this.ControlMenuItem.Size = new System.Drawing.Size(56, 22);
			this.ControlMenuItem.Text = "終了";
			this.RestartMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.RestartMenuItem.Name = "RestartMenuItem";
			this.RestartMenuItem.Size = new System.Drawing.Size(157, 22);
			this.RestartMenuItem.Text = "リセットする";
			this.RestartMenuItem.Click += new System.EventHandler(this.RestartMenuItem_Click);
			this.ExitMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ExitMenuItem.Name = "ExitMenuItem";
			this.ExitMenuItem.Size = new System.Drawing.Size(157, 22);
			this.ExitMenuItem.Text = "ゲーム終了";
			this.ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
			this.PauseMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.PauseMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.PauseMenuItem.Name = "PauseMenuItem";
			this.PauseMenuItem.Size = new System.Drawing.Size(92, 22);
			this.PauseMenuItem.Text = "一時停止";
			this.PauseMenuItem.Click += new System.EventHandler(this.PauseMenuItem_Click);
			this.MouseMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.MouseMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.MouseMenuItem.Name = "MouseMenuItem";
			this.MouseMenuItem.Size = new System.Drawing.Size(61, 22);
			this.MouseMenuItem.Text = "マウス";
			this.MouseMenuItem.Click += new System.EventHandler(this.MouseMenuItem_Click);
			this.DriveTool.BackColor = System.Drawing.SystemColors.Control;
			this.DriveTool.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.DriveTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.DriveTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.Drive1Label, this.Drive1Status, this.Drive1List, this.DriveSeparator, this.Drive2Label, this.Drive2Status, this.Drive2List });
			this.DriveTool.Location = new System.Drawing.Point(0, 26);
			this.DriveTool.Name = "DriveTool";
			this.DriveTool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.DriveTool.Size = new System.Drawing.Size(792, 34);
			this.DriveTool.TabIndex = 1;
			this.Drive1Label.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.Drive1Label.Name = "Drive1Label";
			this.Drive1Label.Size = new System.Drawing.Size(69, 31);
			this.Drive1Label.Text = "ドライブ1";
			this.Drive1Status.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.Drive1Status.Name = "Drive1Status";
			this.Drive1Status.Size = new System.Drawing.Size(0, 31);
			this.Drive1List.DropDownHeight = 300;
			this.Drive1List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Drive1List.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Drive1List.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.Drive1List.IntegralHeight = false;
			this.Drive1List.Margin = new System.Windows.Forms.Padding(5, 2, 3, 3);
			this.Drive1List.MaxDropDownItems = 32;
			this.Drive1List.Name = "Drive1List";
			this.Drive1List.Size = new System.Drawing.Size(240, 29);
			this.DriveSeparator.Margin = new System.Windows.Forms.Padding(0, 1, 0, 4);
			this.DriveSeparator.Name = "DriveSeparator";
			this.DriveSeparator.Size = new System.Drawing.Size(6, 29);
			this.Drive2Label.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.Drive2Label.Name = "Drive2Label";
			this.Drive2Label.Size = new System.Drawing.Size(69, 31);
			this.Drive2Label.Text = "ドライブ2";
			this.Drive2Status.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.Drive2Status.Name = "Drive2Status";
			this.Drive2Status.Size = new System.Drawing.Size(0, 31);
			this.Drive2List.DropDownHeight = 300;
			this.Drive2List.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Drive2List.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Drive2List.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Drive2List.IntegralHeight = false;
			this.Drive2List.Margin = new System.Windows.Forms.Padding(5, 2, 1, 3);
			this.Drive2List.MaxDropDownItems = 32;
			this.Drive2List.Name = "Drive2List";
			this.Drive2List.Padding = new System.Windows.Forms.Padding(0, 1, 0, 2);
			this.Drive2List.Size = new System.Drawing.Size(240, 29);
			this.MainStatus.BackColor = System.Drawing.SystemColors.Control;
			this.MainStatus.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.MainStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.MiscStatus, this.PauseLabel, this.PauseStatus, this.CapsLabel, this.CapsStatus, this.KanaLabel, this.KanaStatus });
			this.MainStatus.Location = new System.Drawing.Point(0, 429);
			this.MainStatus.Name = "MainStatus";
			this.MainStatus.Size = new System.Drawing.Size(792, 23);
			this.MainStatus.SizingGrip = false;
			this.MainStatus.TabIndex = 2;
			this.MiscStatus.Name = "MiscStatus";
			this.MiscStatus.Size = new System.Drawing.Size(600, 18);
			this.MiscStatus.Spring = true;
			this.PauseLabel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.PauseLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.PauseLabel.Name = "PauseLabel";
			this.PauseLabel.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.PauseLabel.Size = new System.Drawing.Size(69, 18);
			this.PauseLabel.Text = "PAUSE";
			this.PauseLabel.Click += new System.EventHandler(this.PauseLabel_Click);
			this.PauseStatus.BackColor = System.Drawing.SystemColors.ControlDark;
			this.PauseStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.PauseStatus.Name = "PauseStatus";
			this.PauseStatus.Size = new System.Drawing.Size(0, 18);
			this.PauseStatus.Click += new System.EventHandler(this.PauseStatus_Click);
			this.CapsLabel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.CapsLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.CapsLabel.Name = "CapsLabel";
			this.CapsLabel.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.CapsLabel.Size = new System.Drawing.Size(59, 18);
			this.CapsLabel.Text = "CAPS";
			this.CapsLabel.Click += new System.EventHandler(this.CapsLabel_Click);
			this.CapsStatus.BackColor = System.Drawing.SystemColors.ControlDark;
			this.CapsStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.CapsStatus.Name = "CapsStatus";
			this.CapsStatus.Size = new System.Drawing.Size(0, 18);
			this.CapsStatus.Click += new System.EventHandler(this.CapsStatus_Click);
			this.KanaLabel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.KanaLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.KanaLabel.Name = "KanaLabel";
			this.KanaLabel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.KanaLabel.Size = new System.Drawing.Size(43, 18);
			this.KanaLabel.Text = "カナ";
			this.KanaLabel.Click += new System.EventHandler(this.KanaLabel_Click);
			this.KanaStatus.BackColor = System.Drawing.SystemColors.ControlDark;
			this.KanaStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.KanaStatus.Name = "KanaStatus";
			this.KanaStatus.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.KanaStatus.Size = new System.Drawing.Size(6, 18);
			this.KanaStatus.Click += new System.EventHandler(this.KanaStatus_Click);
			this.DriveStatusImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("DriveStatusImageList.ImageStream");
			this.DriveStatusImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.DriveStatusImageList.Images.SetKeyName(0, "DriveStatusInactive");
			this.DriveStatusImageList.Images.SetKeyName(1, "DriveStatusRead");
			this.DriveStatusImageList.Images.SetKeyName(2, "DriveStatusWrite");
			this.StatusImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("StatusImageList.ImageStream");
			this.StatusImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.StatusImageList.Images.SetKeyName(0, "StatusInactive");
			this.StatusImageList.Images.SetKeyName(1, "StatusActive");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.BackColor = System.Drawing.Color.Black;
			base.ClientSize = new System.Drawing.Size(792, 452);
			base.Controls.Add(this.MainStatus);
			base.Controls.Add(this.DriveTool);
			base.Controls.Add(this.MainMenu);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.ImeMode = System.Windows.Forms.ImeMode.Disable;
			base.MainMenuStrip = this.MainMenu;
			base.MaximizeBox = false;
			base.Name = "MainForm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "EGG";
			base.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
			base.Load += new System.EventHandler(this.MainForm_Load);
			base.Closed += new System.EventHandler(this.MainForm_Closed);
			base.Activated += new System.EventHandler(this.MainForm_Activated);
			base.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.DriveTool.ResumeLayout(false);
			this.DriveTool.PerformLayout();
			this.MainStatus.ResumeLayout(false);
			this.MainStatus.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Runs after InitializeComponent because it hooks events on the controls that method
		/// creates. Both drive lists start disabled until titles arrive, every lamp starts
		/// inactive, and the window is sized for a 640 by 400 view at ratio 1.
		/// </summary>
		private void Init()

		{
			this.UIResources = new ResourceManager("ui.ui", Assembly.GetExecutingAssembly());
			this.MainMenu.MenuActivate += new System.EventHandler(this.MainMenu_Active);
			this.MainMenu.MenuDeactivate += new System.EventHandler(this.MainMenu_Deactive);
			this.InitMouseMenu();
			this.InitQuickMenu();
			// Keys pressed while the drive bar or a drive list has focus get the same Alt
			// shortcuts as the form itself.
			this.DriveTool.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DriveTool_KeyDown);
			this.DriveTool.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DriveTool_KeyUp);
			this.Drive1List.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DriveTool_KeyDown);
			this.Drive1List.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DriveTool_KeyUp);
			this.Drive2List.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DriveTool_KeyDown);
			this.Drive2List.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DriveTool_KeyUp);
			// A changed selection sends the chosen disk to the core, unless SelectDrive made it.
			this.Drive1List.SelectedIndexChanged += new System.EventHandler(this.Drive1List_Select);
			this.Drive2List.SelectedIndexChanged += new System.EventHandler(this.Drive2List_Select);
			this.Drive1List.Enabled = false;
			this.Drive2List.Enabled = false;
			// The strips need these lists attached so that the ImageIndex values set on the lamps
			// resolve to images.
			this.DriveTool.ImageList = this.DriveStatusImageList;
			this.MainStatus.ImageList = this.StatusImageList;
			this.SetDriveStatusImage(0, EGGLIB_UI_DRIVESTATUS.EGGLIB_UI_DRIVESTATUS_INACTIVE);
			this.SetDriveStatusImage(1, EGGLIB_UI_DRIVESTATUS.EGGLIB_UI_DRIVESTATUS_INACTIVE);
			this.SetStatusImage(EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_PAUSE, EGGLIB_UI_STATUS.EGGLIB_UI_STATUS_INACTIVE);
			this.SetStatusImage(EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_CAPS, EGGLIB_UI_STATUS.EGGLIB_UI_STATUS_INACTIVE);
			this.SetStatusImage(EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_KANA, EGGLIB_UI_STATUS.EGGLIB_UI_STATUS_INACTIVE);
			base.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			base.Move += new System.EventHandler(this.MainForm_Move);
			base.ClientSizeChanged += new System.EventHandler(this.MainForm_ClientSizeChanged);
			base.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
			this.Click += new System.EventHandler(this.MainForm_Click);
			// One-second ticks drive the cursor auto-hide; the timer stays disabled until
			// HideMouseCursor or a full-screen mouse move enables it.
			this.MouseCursor.Timer = new Timer();
			this.MouseCursor.Timer.Tick += new System.EventHandler(this.MouseTimer);
			this.MouseCursor.Timer.Interval = 1000;
			this.Config = null;
			this.Game.Width = 640;
			this.Game.Height = 400;
			this.Game.Ratio = 1f;
			// Sizes the window directly; at ratio 1 this matches what SetGameViewSize(640, 400)
			// would produce.
			this.SizeToGameView(640, 400);
			this.SaveFileManagerMenuItem.Visible = false;
		}

		/// <summary>
		/// Forwards the key only while the settings dialog is open, since Config is non-null only
		/// for that time.
		/// </summary>
		public void PressPrintScreenKey()

		{
			if (this.Config != null)
			{
				this.Config.PressPrintScreenKey();
			}
		}

		/// <summary>
		/// The null check stops a second dialog from opening when Alt+S arrives while one is
		/// already shown. Config is cleared after the modal dialog returns, so PressPrintScreenKey
		/// stops forwarding. On OK the quick menus are enabled again from the settings that
		/// UI.Config reports.
		/// </summary>
		private void EnvConfigMenuItem_Click(object sender, EventArgs e)
		{
			if (this.Config == null)
			{
				this.Config = new EnvConfigForm();
				System.Windows.Forms.DialogResult result = this.Config.ShowDialog(this);
				this.Config.Dispose();
				this.Config = null;
				if (result == System.Windows.Forms.DialogResult.OK)
				{
					this.EnableQuickMenu(!UI.Config.HideQuickSave() && UI.Config.QuickSave());
				}
			}
		}

		private void SaveFileManagerMenuItem_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Makes a borderless topmost form covering the primary monitor, hides all three bars and
		/// starts the cursor countdown. The windowed size is saved before it is overwritten so
		/// Window can restore it; the location is already kept by MainForm_Move.
		/// </summary>
		private void FullScreen()

		{
			base.TopMost = true;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Location = new Point(0, 0);
			this._Window.Size = base.Size;
			base.Size = SystemInformation.PrimaryMonitorSize;
			this.MainMenu.Hide();
			this.DriveTool.Hide();
			this.MainStatus.Hide();
			this.HideMouseCursor();
			// Toggling capture off and on again re-clips the cursor to the new full-screen client
			// rectangle.
			if (this.MouseCursor.Capture)
			{
				this.MouseMenuItem_Click(this, null);
				this.MouseMenuItem_Click(this, null);
			}
		}

		/// <summary>
		/// Restores the saved border, position and size and shows the bars. ChangeWindow unchecks
		/// full screen before calling this, so MainForm_Move treats the move back as an ordinary
		/// window move.
		/// </summary>
		private void Window()

		{
			base.TopMost = false;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Location = this._Window.Location;
			base.Size = this._Window.Size;
			this.MainMenu.Show();
			this.DriveTool.Show();
			this.MainStatus.Show();
			// Also frees any capture and stops the hide timer.
			this.ShowMouseCursor();
			base.Refresh();
		}

		/// <summary>
		/// A request while already in full screen does nothing. The menu is checked before
		/// FullScreen moves the form to (0,0), so MainForm_Move does not store that position as the
		/// windowed one.
		/// </summary>
		private void FullScreenMenuItem_Click(object sender, EventArgs e)
		{
			if (!this.IsFullScreen())
			{
				this.CheckFullScreenMenu();
				this.FullScreen();
			}
		}

		private void WindowVGAMenuItem_Click(object sender, EventArgs e)
		{
			this.ChangeWindow(new System.Windows.Forms.MethodInvoker(this.CheckWindowVGAMenu), 1f);
		}

		private void WindowSVGAMenuItem_Click(object sender, EventArgs e)
		{
			this.ChangeWindow(new System.Windows.Forms.MethodInvoker(this.CheckWindowSVGAMenu), 1.25f);
		}

		private void WindowXGAMenuItem_Click(object sender, EventArgs e)
		{
			this.ChangeWindow(new System.Windows.Forms.MethodInvoker(this.CheckWindowXGAMenu), 1.6f);
		}

		/// <summary>
		/// Checks the window size's menu item, leaves full screen when the form was in it, and
		/// sizes the window to the game size times the ratio.
		/// </summary>
		private void ChangeWindow(System.Windows.Forms.MethodInvoker checkMenu, float ratio)
		{
			// Must be read before checkMenu, which unchecks the full-screen item.
			bool fullScreen = this.IsFullScreen();
			checkMenu();
			this.Game.Ratio = ratio;
			if (fullScreen)
			{
				this.Window();
			}
			// For example, a 640 by 400 game at ratio 1.25 asks for an 800 by 500 view area.
			this.SetGameViewSize(this.Game.Width, this.Game.Height);
		}

		private void MainForm_Move(object sender, EventArgs e)
		{
			// The window's place is kept so that Window() can come back to it from full screen.
			if (!this.IsFullScreen())
			{
				this._Window.Location = base.Location;
			}
		}

		/// <summary>
		/// Cursor.Clip holds screen coordinates, so after a resize the old rectangle no longer
		/// matches the client area; toggling capture twice recomputes it.
		/// </summary>
		private void MainForm_ClientSizeChanged(object sender, EventArgs e)
		{
			if (this.MouseCursor.Capture)
			{
				this.MouseMenuItem_Click(this, null);
				this.MouseMenuItem_Click(this, null);
			}
		}

		/// <summary>
		/// Adds the menu, drive bar and status bar heights to the view height and lets
		/// SizeFromClientSize add the border and caption. With the designer heights 26, 34 and 23,
		/// a 640 by 400 view needs a 640 by 483 client area.
		/// </summary>
		private void SizeToGameView(int width, int height)

		{
			base.Size = base.SizeFromClientSize(new Size(width, this.MainMenu.Height + this.DriveTool.Height + this.MainStatus.Height + height));
		}

		/// <summary>
		/// Returns the cursor to its plain state: capture released, hide timer stopped, countdown
		/// reset and the cursor shown if it was hidden. Used on leaving full screen, on
		/// deactivation and on closing.
		/// </summary>
		private void ShowMouseCursor()

		{
			if (this.MouseCursor.Capture)
			{
				this.MouseMenuItem_Click(this, null);
			}
			if (this.MouseCursor.Timer.Enabled)
			{
				this.MouseCursor.Timer.Enabled = false;
			}
			this.MouseCursor.HideCnt = 5;
			if (this.MouseCursor.Hiding)
			{
				Cursor.Show();
				this.MouseCursor.Hiding = false;
			}
		}

		/// <summary>
		/// Does not hide the cursor at once; it restarts the countdown that MouseTimer runs down.
		/// </summary>
		private void HideMouseCursor()

		{
			this.MouseCursor.HideCnt = 5;
			if (!this.MouseCursor.Timer.Enabled)
			{
				this.MouseCursor.Timer.Enabled = true;
			}
		}

		/// <summary>
		/// Takes or frees the mouse capture. While it is taken the cursor stays in the client area.
		/// </summary>
		private void MouseMenuItem_Click(object sender, EventArgs e)
		{
			this.MouseCursor.Capture = !this.MouseCursor.Capture;
			this.MouseMenuItem.Checked = this.MouseCursor.Capture;
			if (this.MouseCursor.Capture)
			{
				Cursor.Clip = base.RectangleToScreen(base.ClientRectangle);
			}
			else
			{
				Cursor.Clip = Rectangle.Empty;
			}
		}

		/// <summary>
		/// Acts only in full screen while the cursor is visible. A countdown of 5 reaches 0 on the
		/// fifth tick, and the cursor is hidden on that tick; later ticks do nothing while Hiding
		/// is set.
		/// </summary>
		private void MouseTimer(object sender, EventArgs e)
		{
			if (this.FullScreenMenuItem.Checked && !this.MouseCursor.Hiding)
			{
				int hideCnt = this.MouseCursor.HideCnt;
				if (hideCnt != 0)
				{
					this.MouseCursor.HideCnt = hideCnt - 1;
				}
				if (this.MouseCursor.HideCnt == 0)
				{
					Cursor.Hide();
					this.MouseCursor.Hiding = true;
				}
			}
		}

		/// <summary>
		/// Alt+Backspace toggles capture, Alt+Enter switches display mode, and Alt+E, Alt+P, Alt+R
		/// and Alt+S exit, pause, reset and open settings. Every key press is suppressed
		/// afterwards, Alt or not, so no character reaches the form or the focused drive control.
		/// </summary>
		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Alt)
			{
				switch (e.KeyCode)
				{
					case Keys.Back:
						this.MouseMenuItem_Click(this, null);
						break;
					case Keys.Enter:
						if (!this.IsFullScreen())
						{
							this.FullScreenMenuItem_Click(this, null);
						}
						else
						{
							// Leaving full screen by keyboard always returns to the 1x window,
							// whichever scale was used before.
							this.WindowVGAMenuItem_Click(this, null);
						}
						break;
					case Keys.E:
						this.ExitMenuItem_Click(this, null);
						break;
					case Keys.P:
						this.PauseMenuItem_Click(this, null);
						break;
					case Keys.R:
						this.RestartMenuItem_Click(this, null);
						break;
					case Keys.S:
						this.EnvConfigMenuItem_Click(this, null);
						break;
				}
			}
			e.SuppressKeyPress = true;
		}

		private void MainForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// With capture on, a move made while the right Ctrl key is held releases the capture.
			// The comparison with the last position ignores events whose coordinates have not
			// changed.
			if (this.MouseCursor.Capture && (e.X != this.MouseCursor.Position.X || e.Y != this.MouseCursor.Position.Y) && Module1.GetKeyState((int)Keys.RControlKey) < 0)
			{
				this.MouseMenuItem_Click(this, null);
			}
			// In full screen any move shows the cursor and restarts the countdown. Inside the top
			// band as tall as the menu the menu and drive bar appear and the timer stops; below it
			// they hide and the countdown runs again.
			if (this.FullScreenMenuItem.Checked)
			{
				this.MouseCursor.HideCnt = 5;
				if (this.MouseCursor.Hiding)
				{
					Cursor.Show();
					this.MouseCursor.Hiding = false;
				}
				if (e.Y >= this.MainMenu.Height)
				{
					if (this.MainMenu.Visible)
					{
						this.MainMenu.Hide();
					}
					if (this.DriveTool.Visible)
					{
						this.DriveTool.Hide();
					}
					if (!this.MouseCursor.Timer.Enabled)
					{
						this.MouseCursor.Timer.Enabled = true;
					}
				}
				else
				{
					if (this.MouseCursor.Timer.Enabled)
					{
						this.MouseCursor.Timer.Enabled = false;
					}
					if (!this.MainMenu.Visible)
					{
						this.MainMenu.Show();
					}
					if (!this.DriveTool.Visible)
					{
						this.DriveTool.Show();
					}
				}
			}
			// Stored last, so the comparison above sees the previous position.
			this.MouseCursor.Position.X = e.X;
			this.MouseCursor.Position.Y = e.Y;
		}

		/// <summary>
		/// Clicking the game area puts focus on the drive bar, whose key handler passes keys to
		/// MainForm_KeyDown.
		/// </summary>
		private void MainForm_Click(object sender, EventArgs e)

		{
			if (!this.DriveTool.Focused)
			{
				this.DriveTool.Focus();
			}
		}

		/// <summary>
		/// Moves focus from a drive list to the bar, then applies the form's shortcuts to this
		/// event.
		/// </summary>
		private void DriveTool_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (!this.DriveTool.Focused)
			{
				this.DriveTool.Focus();
			}
			this.MainForm_KeyDown(sender, e);
		}

		private void DriveTool_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)

		{
		}

		/// <summary>
		/// The full-screen menu check is the only record of display mode; MarshalAs U1 returns the
		/// result as a one-byte value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsFullScreen()
		{
			return this.FullScreenMenuItem.Checked;
		}

		/// <summary>
		/// SVGA is tested before XGA, and VGA is reported when neither is checked, which includes
		/// full screen.
		/// </summary>
		public EGGLIB_UI_MENU_WINDOW_TYPE WindowType()
		{
			EGGLIB_UI_MENU_WINDOW_TYPE type;
			if (this.WindowSVGAMenuItem.Checked)
			{
				type = EGGLIB_UI_MENU_WINDOW_TYPE.EGGLIB_UI_MENU_WINDOW_TYPE_SVGA;
			}
			else
			{
				if (!this.WindowXGAMenuItem.Checked)
					type = EGGLIB_UI_MENU_WINDOW_TYPE.EGGLIB_UI_MENU_WINDOW_TYPE_VGA;
				else
					type = EGGLIB_UI_MENU_WINDOW_TYPE.EGGLIB_UI_MENU_WINDOW_TYPE_XGA;
			}
			return type;
		}

		/// <summary>
		/// Each of the four display Check methods leaves exactly one of the four display items
		/// checked.
		/// </summary>
		public void CheckFullScreenMenu()
		{
			this.FullScreenMenuItem.Checked = true;
			this.WindowVGAMenuItem.Checked = false;
			this.WindowSVGAMenuItem.Checked = false;
			this.WindowXGAMenuItem.Checked = false;
		}

		public void CheckWindowVGAMenu()
		{
			this.FullScreenMenuItem.Checked = false;
			this.WindowVGAMenuItem.Checked = true;
			this.WindowSVGAMenuItem.Checked = false;
			this.WindowXGAMenuItem.Checked = false;
		}

		public void CheckWindowSVGAMenu()
		{
			this.FullScreenMenuItem.Checked = false;
			this.WindowVGAMenuItem.Checked = false;
			this.WindowSVGAMenuItem.Checked = true;
			this.WindowXGAMenuItem.Checked = false;
		}

		public void CheckWindowXGAMenu()
		{
			this.FullScreenMenuItem.Checked = false;
			this.WindowVGAMenuItem.Checked = false;
			this.WindowSVGAMenuItem.Checked = false;
			this.WindowXGAMenuItem.Checked = true;
		}

		/// <summary>
		/// Only in full screen: setting a bordered style and then None again makes the form reapply
		/// its window style before the repaint; in a window it does nothing.
		/// </summary>
		public void ChangeFullScreenSize()
		{
			if (this.FullScreenMenuItem.Checked)
			{
				base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				base.Refresh();
			}
		}

		/// <summary>
		/// Items are tested Low, Middle, High in that order, and Auto is returned when none of
		/// those is checked.
		/// </summary>
		public EGGLIB_UI_MENU_FRAME_TYPE Frame()
		{
			EGGLIB_UI_MENU_FRAME_TYPE type;
			if (this.FrameLowMenuItem.Checked)
			{
				type = EGGLIB_UI_MENU_FRAME_TYPE.EGGLIB_UI_MENU_FRAME_TYPE_LOW;
			}
			else
			{
				if (this.FrameMiddleMenuItem.Checked)
				{
					type = EGGLIB_UI_MENU_FRAME_TYPE.EGGLIB_UI_MENU_FRAME_TYPE_MIDDLE;
				}
				else
				{
					if (!this.FrameHighMenuItem.Checked)
						type = EGGLIB_UI_MENU_FRAME_TYPE.EGGLIB_UI_MENU_FRAME_TYPE_AUTO;
					else
						type = EGGLIB_UI_MENU_FRAME_TYPE.EGGLIB_UI_MENU_FRAME_TYPE_HIGH;
				}
			}
			return type;
		}

		/// <summary>
		/// The frame click handlers only move the check, so the chosen rate is read back through
		/// Frame.
		/// </summary>
		public void CheckFrameAutoMenu()
		{
			this.FrameAutoMenuItem.Checked = true;
			this.FrameLowMenuItem.Checked = false;
			this.FrameMiddleMenuItem.Checked = false;
			this.FrameHighMenuItem.Checked = false;
		}

		public void CheckFrameLowMenu()
		{
			this.FrameAutoMenuItem.Checked = false;
			this.FrameLowMenuItem.Checked = true;
			this.FrameMiddleMenuItem.Checked = false;
			this.FrameHighMenuItem.Checked = false;
		}

		public void CheckFrameMiddleMenu()
		{
			this.FrameAutoMenuItem.Checked = false;
			this.FrameLowMenuItem.Checked = false;
			this.FrameMiddleMenuItem.Checked = true;
			this.FrameHighMenuItem.Checked = false;
		}

		public void CheckFrameHighMenu()
		{
			this.FrameAutoMenuItem.Checked = false;
			this.FrameLowMenuItem.Checked = false;
			this.FrameMiddleMenuItem.Checked = false;
			this.FrameHighMenuItem.Checked = true;
		}

		private void FrameAutoMenuItem_Click(object sender, EventArgs e)
		{
			this.CheckFrameAutoMenu();
		}

		private void FrameLowMenuItem_Click(object sender, EventArgs e)
		{
			this.CheckFrameLowMenu();
		}

		private void FrameMiddleMenuItem_Click(object sender, EventArgs e)
		{
			this.CheckFrameMiddleMenu();
		}

		private void FrameHighMenuItem_Click(object sender, EventArgs e)
		{
			this.CheckFrameHighMenu();
		}

		public void HideQuickMenu()
		{
			if (this.QuickSaveMenuItem != null)
			{
				this.QuickSaveMenuItem.Visible = false;
			}
			if (this.QuickLoadMenuItem != null)
			{
				this.QuickLoadMenuItem.Visible = false;
			}
		}

		/// <summary>
		/// Sets only the two top-level items; each load slot keeps its own Enabled state from
		/// InitQuickMenu and QuickSaveMenuItem_Click.
		/// </summary>
		public void EnableQuickMenu([MarshalAs(UnmanagedType.U1)] bool enable)

		{
			if (this.QuickSaveMenuItem != null)
			{
				this.QuickSaveMenuItem.Enabled = enable;
			}
			if (this.QuickLoadMenuItem != null)
			{
				this.QuickLoadMenuItem.Enabled = enable;
			}
		}

		/// <summary>
		/// The slot number follows the prefix padded to two characters, so slot 1 shows " 1" and
		/// slot 10 shows "10"; the dashed stamp is replaced after a successful save.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem CreateQuickMenu(int index)
		{
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			toolStripMenuItem.Text = string.Format("データ{0,2}", index);
			toolStripMenuItem.ShortcutKeyDisplayString = "[----/--/-- --:--:--]";
			return toolStripMenuItem;
		}

		/// <summary>
		/// Builds ten save and ten load items for slots 1 to 10. Item i in each drop-down stands
		/// for slot i + 1, which both click handlers rely on through IndexOf, and load items start
		/// disabled until a save to that slot succeeds.
		/// </summary>
		private void InitQuickMenu()

		{
			ToolStripItemCollection saveItems = this.QuickSaveMenuItem.DropDownItems;
			int saveIndex = 0;
			int saveSlot;
			do
			{
				saveSlot = saveIndex + 1;
				saveItems.Add(this.CreateQuickMenu(saveSlot));
				saveItems[saveIndex].Click += new System.EventHandler(this.QuickSaveMenuItem_Click);
				saveIndex = saveSlot;
			}
			while (saveIndex < 10);
			ToolStripItemCollection loadItems = this.QuickLoadMenuItem.DropDownItems;
			int loadIndex = 0;
			int loadSlot;
			do
			{
				loadSlot = loadIndex + 1;
				loadItems.Add(this.CreateQuickMenu(loadSlot));
				loadItems[loadIndex].Click += new System.EventHandler(this.QuickLoadMenuItem_Click);
				loadItems[loadIndex].Enabled = false;
				loadIndex = loadSlot;
			}
			while (loadIndex < 10);
			this.EnableQuickMenu(!UI.Config.HideQuickSave() && UI.Config.QuickSave());
		}

		/// <summary>
		/// The slot is the item's place in its drop-down plus 1. A saved slot shows the time of the
		/// save on both menus' items, and its load item is enabled.
		/// </summary>
		private void QuickSaveMenuItem_Click(object sender, EventArgs e)
		{
			int index = this.QuickSaveMenuItem.DropDownItems.IndexOf((ToolStripItem)sender);
			if (Module1.EGGLIB_QuickSave(index + 1))
			{
				// Invariant culture keeps the slashes and colons of the format whatever the user's
				// locale.
				string stamp = DateTime.Now.ToString("[yyyy/MM/dd HH:mm:ss]", System.Globalization.CultureInfo.InvariantCulture);
				((ToolStripMenuItem)this.QuickSaveMenuItem.DropDownItems[index]).ShortcutKeyDisplayString = stamp;
				ToolStripMenuItem loadMenuItem = (ToolStripMenuItem)this.QuickLoadMenuItem.DropDownItems[index];
				loadMenuItem.ShortcutKeyDisplayString = stamp;
				loadMenuItem.Enabled = true;
			}
		}

		/// <summary>
		/// The slot comes from the item's position, as for saving; the result of the load is not
		/// used.
		/// </summary>
		private void QuickLoadMenuItem_Click(object sender, EventArgs e)
		{
			Module1.EGGLIB_QuickLoad(this.QuickLoadMenuItem.DropDownItems.IndexOf((ToolStripItem)sender) + 1);
		}

		/// <summary>
		/// Visibility and Enabled are set together; Init starts the item hidden and disabled.
		/// </summary>
		public void EnableMouseMenu([MarshalAs(UnmanagedType.U1)] bool enable)
		{
			if (this.MouseMenuItem != null)
			{
				this.MouseMenuItem.Visible = enable;
				this.MouseMenuItem.Enabled = enable;
			}
		}

		private void InitMouseMenu()

		{
			this.EnableMouseMenu(false);
		}

		private void ExitMenuItem_Click(object sender, EventArgs e)

		{
			base.Close();
		}

		private void RestartMenuItem_Click(object sender, EventArgs e)
		{
			Module1.EGGLIB_Reset();
		}

		/// <summary>
		/// Drive 0 names the first bar label and drive 1 the second; other drive numbers and a null
		/// pointer leave both labels unchanged.
		/// </summary>
		unsafe public void SetDriveLabel(int drive, sbyte* label)

		{
			if (label != null)
			{
				if (drive != 0)
				{
					if (drive == 1)
					{
						this.Drive2Label.Text = new string(label);
					}
				}
				else
				{
					this.Drive1Label.Text = new string(label);
				}
			}
		}

		/// <summary>
		/// The index is stored in Tool before SelectedIndex is set, so the SelectedIndexChanged
		/// handler sees no change and does not call back into the core. An index outside the list,
		/// such as 5 with three titles, clears both to -1.
		/// </summary>
		public void SelectDrive(int drive, int index)
		{
			if (drive != 0)
			{
				if (drive == 1)
				{
					if (index >= 0 && index < this.Drive2List.Items.Count)
					{
						this.Tool.Drive2Select = index;
						this.Drive2List.SelectedIndex = index;
					}
					else
					{
						this.Tool.Drive2Select = -1;
						this.Drive2List.SelectedIndex = -1;
					}
				}
			}
			else
			{
				if (index >= 0 && index < this.Drive1List.Items.Count)
				{
					this.Tool.Drive1Select = index;
					this.Drive1List.SelectedIndex = index;
				}
				else
				{
					this.Tool.Drive1Select = -1;
					this.Drive1List.SelectedIndex = -1;
				}
			}
		}

		/// <summary>
		/// A title chosen in a list goes to the core. SelectDrive stores the index before it
		/// selects, so a selection that the core made is not sent back to it.
		/// </summary>
		private void Drive1List_Select(object sender, EventArgs e)
		{
			int index = this.Drive1List.SelectedIndex;
			if (index != this.Tool.Drive1Select)
			{
				this.Tool.Drive1Select = index;
				Module1.EGGLIB_InsertDisk(0, index);
			}
		}

		/// <summary>
		/// Same as Drive1List_Select for the second list, which the core addresses as drive 1.
		/// </summary>
		private void Drive2List_Select(object sender, EventArgs e)
		{
			int index = this.Drive2List.SelectedIndex;
			if (index != this.Tool.Drive2Select)
			{
				this.Tool.Drive2Select = index;
				Module1.EGGLIB_InsertDisk(1, index);
			}
		}

		/// <summary>
		/// Appends one title to drive 0 or 1 and enables the list once it has an item, since Init
		/// starts both lists disabled.
		/// </summary>
		unsafe public void AddDriveList(int drive, sbyte* title)
		{
			if (title != null)
			{
				ToolStripComboBox toolStripComboBox = null;
				if (drive == 0)
				{
					toolStripComboBox = this.Drive1List;
				}
				else if (drive == 1)
				{
					toolStripComboBox = this.Drive2List;
				}
				if (toolStripComboBox != null)
				{
					toolStripComboBox.Items.Add(new string(title));
					if (!toolStripComboBox.Enabled && toolStripComboBox.Items.Count != 0)
					{
						toolStripComboBox.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Walks a null-terminated array of string pointers and appends each title after any
		/// existing items. An array whose first pointer is null adds nothing and leaves the list's
		/// enabled state as it was.
		/// </summary>
		unsafe public void SetDriveList(int drive, sbyte** titles)
		{
			if (titles != null)
			{
				ToolStripComboBox toolStripComboBox = null;
				if (drive == 0)
				{
					toolStripComboBox = this.Drive1List;
				}
				else if (drive == 1)
				{
					toolStripComboBox = this.Drive2List;
				}
				if (toolStripComboBox != null)
				{
					while (*titles != null)
					{
						toolStripComboBox.Items.Add(new string(*titles));
						titles++;
					}
					if (!toolStripComboBox.Enabled && toolStripComboBox.Items.Count != 0)
					{
						toolStripComboBox.Enabled = true;
					}
				}
			}
		}

		public void SetDriveStatus(int drive, EGGLIB_UI_DRIVESTATUS status)
		{
			this.SetDriveStatusImage(drive, status);
		}

		public void SwapDrive()
		{
			System.Windows.Forms.ToolStrip driveTool = this.DriveTool;
			ToolStripItem[] array = new ToolStripItem[]
			{
				this.Drive2Label, this.Drive2Status, this.Drive2List, this.DriveSeparator, this.Drive1Label, this.Drive1Status, this.Drive1List
			};
			// The bar is emptied and filled again in the new order, so that the drive that came
			// second comes first: drive 2 from the designer's order, and drive 1 again on the next
			// call.
			if (driveTool.Items.IndexOf(this.Drive2Label) < driveTool.Items.IndexOf(this.Drive1Label))
			{
				array = new ToolStripItem[] { this.Drive1Label, this.Drive1Status, this.Drive1List, this.DriveSeparator, this.Drive2Label, this.Drive2Status, this.Drive2List };
			}
			driveTool.Items.Clear();
			driveTool.Items.AddRange(array);
		}

		/// <summary>
		/// Status values up to WRITE are used directly as image indexes into DriveStatusImageList;
		/// larger values and drive numbers other than 0 and 1 change nothing.
		/// </summary>
		private void SetDriveStatusImage(int drive, EGGLIB_UI_DRIVESTATUS status)
		{
			if (status <= EGGLIB_UI_DRIVESTATUS.EGGLIB_UI_DRIVESTATUS_WRITE)
			{
				if (drive != 0)
				{
					if (drive == 1)
					{
						this.Drive2Status.ImageIndex = (int)status;
					}
				}
				else
				{
					this.Drive1Status.ImageIndex = (int)status;
				}
			}
		}

		/// <summary>
		/// Same scheme as the drive lamps: a status up to ACTIVE becomes the image index in
		/// StatusImageList for the lamp of the given type.
		/// </summary>
		private void SetStatusImage(EGGLIB_UI_STATUS_TYPE type, EGGLIB_UI_STATUS status)
		{
			if (status <= EGGLIB_UI_STATUS.EGGLIB_UI_STATUS_ACTIVE)
			{
				if (type != EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_CAPS)
				{
					if (type != EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_KANA)
					{
						if (type == EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_PAUSE)
						{
							this.PauseStatus.ImageIndex = (int)status;
						}
					}
					else
					{
						this.KanaStatus.ImageIndex = (int)status;
					}
				}
				else
				{
					this.CapsStatus.ImageIndex = (int)status;
				}
			}
		}

		/// <summary>
		/// Writes the game area as left, top, right, bottom. In full screen the area keeps the
		/// game's aspect ratio, centred with bars on two sides: a 1920 by 1080 screen with a 640 by
		/// 400 game gives viewWidth 1728, margin 96, so left 96 and right 1824; a 1280 by 1024
		/// screen gives viewHeight 800 and margin 112 above and below.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetGameViewRect(tagRECT* rect)
		{
			if (rect == null)
			{
				return false;
			}
			if (this.DriveTool == null || this.MainStatus == null)
			{
				return false;
			}
			// Treats the RECT as four consecutive ints in the Win32 order left, top, right,
			// bottom.
			int* bounds = (int*)rect;
			Rectangle client = base.ClientRectangle;
			if (this.FullScreenMenuItem.Checked)
			{
				int viewWidth = this.Game.Width * client.Height / this.Game.Height;
				if (client.Width > viewWidth)
				{
					int margin = (client.Width - viewWidth) / 2;
					bounds[0] = client.Left + margin;
					bounds[1] = client.Top;
					bounds[2] = client.Right - margin;
					bounds[3] = client.Bottom;
				}
				else if (client.Width < viewWidth)
				{
					int viewHeight = this.Game.Height * client.Width / this.Game.Width;
					int margin = (client.Height - viewHeight) / 2;
					bounds[0] = client.Left;
					bounds[1] = client.Top + margin;
					bounds[2] = client.Right;
					bounds[3] = client.Bottom - margin;
				}
				else
				{
					bounds[0] = client.Left;
					bounds[1] = client.Top;
					bounds[2] = client.Right;
					bounds[3] = client.Bottom;
				}
			}
			else
			{
				bounds[0] = client.Left;
				// In a window the game area starts below the menu and drive bar and ends above the
				// status bar, matching the heights that SizeToGameView adds around the game.
				bounds[1] = client.Top + (this.DriveTool.Height + this.MainMenu.Height);
				bounds[2] = client.Right;
				bounds[3] = client.Bottom - this.MainStatus.Height;
			}
			return true;
		}

		/// <summary>
		/// Zero width or height returns false and leaves Game unchanged. The scaled size is
		/// truncated: ratio 1.25 with width 642 gives 802.5, so the view is 802 wide.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetGameViewSize(int width, int height)
		{
			if (width != 0 && height != 0)
			{
				this.Game.Width = width;
				this.Game.Height = height;
				this.SizeToGameView((int)((double)this.Game.Ratio * width), (int)((double)this.Game.Ratio * height));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Stores true only for ACTIVE, so any other value records the state as off, then updates
		/// the matching lamp.
		/// </summary>
		public void SetStatus(EGGLIB_UI_STATUS_TYPE type, EGGLIB_UI_STATUS status)
		{
			if (type != EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_CAPS)
			{
				if (type != EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_KANA)
				{
					if (type == EGGLIB_UI_STATUS_TYPE.EGGLIB_UI_STATUS_TYPE_PAUSE)
					{
						this.Status.Pause = status == EGGLIB_UI_STATUS.EGGLIB_UI_STATUS_ACTIVE;
					}
				}
				else
				{
					this.Status.Kana = status == EGGLIB_UI_STATUS.EGGLIB_UI_STATUS_ACTIVE;
				}
			}
			else
			{
				this.Status.Caps = status == EGGLIB_UI_STATUS.EGGLIB_UI_STATUS_ACTIVE;
			}
			this.SetStatusImage(type, status);
		}

		/// <summary>
		/// A click asks the core for the other state; the lamp changes when the core reports it
		/// through SetStatus.
		/// </summary>
		private void PauseMenuItem_Click(object sender, EventArgs e)
		{
			Module1.EGGLIB_Pause(!this.Status.Pause);
		}

		/// <summary>
		/// Like pause, the caps and kana clicks request the opposite of the last reported state and
		/// wait for SetStatus to change the lamp.
		/// </summary>
		private void CapsStatus_Click(object sender, EventArgs e)
		{
			Module1.EGGLIB_Caps(!this.Status.Caps);
		}

		private void KanaStatus_Click(object sender, EventArgs e)
		{
			Module1.EGGLIB_Kana(!this.Status.Kana);
		}

		/// <summary>
		/// Labels and lamps share the same toggle, so a click on either half of a status pair has
		/// the same effect.
		/// </summary>
		private void PauseLabel_Click(object sender, EventArgs e)
		{
			this.PauseMenuItem_Click(sender, e);
		}

		private void PauseStatus_Click(object sender, EventArgs e)
		{
			this.PauseMenuItem_Click(sender, e);
		}

		private void CapsLabel_Click(object sender, EventArgs e)
		{
			this.CapsStatus_Click(sender, e);
		}

		private void KanaLabel_Click(object sender, EventArgs e)
		{
			this.KanaStatus_Click(sender, e);
		}

		/// <summary>
		/// Clears UI.Main and posts a message to this form's own window handle once the form has
		/// closed.
		/// </summary>
		unsafe private void MainForm_Closed(object sender, EventArgs e)

		{
			UI.Main = null;
			Module1.PostMessageA((HWND__*)base.Handle.ToPointer(), 18u, 0u, 0);
		}

		/// <summary>
		/// Shows the cursor and frees any clip before the window goes away.
		/// </summary>
		private void MainForm_Closing(object sender, CancelEventArgs e)
		{
			this.ShowMouseCursor();
		}

		private void MainForm_Activated(object sender, EventArgs e)
		{
			this._Window.Active = true;
		}

		/// <summary>
		/// The cursor is freed and shown, so that no clip outlives the window's focus.
		/// </summary>
		private void MainForm_Deactivate(object sender, EventArgs e)
		{
			this._Window.Active = false;
			this.ShowMouseCursor();
		}

		private void MainMenu_Active(object sender, EventArgs e)
		{
			this._Window.Menu = true;
		}

		private void MainMenu_Deactive(object sender, EventArgs e)
		{
			this._Window.Menu = false;
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// On disposal from code the component container is released first, and the finally block
		/// makes sure base.Dispose still runs if that throws.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		private MenuStrip MainMenu;

		private ToolStripMenuItem DisplayModeMenuItem;

		private ToolStrip DriveTool;

		private ToolStripLabel Drive1Label;

		private StatusStrip MainStatus;

		private ToolStripStatusLabel MiscStatus;

		private ToolStripStatusLabel CapsLabel;

		private ToolStripLabel Drive1Status;

		private ToolStripSeparator DriveSeparator;

		private ToolStripLabel Drive2Label;

		private ToolStripLabel Drive2Status;

		private ToolStripComboBox Drive1List;

		private ToolStripComboBox Drive2List;

		private ToolStripStatusLabel CapsStatus;

		private ToolStripStatusLabel KanaLabel;

		private ToolStripStatusLabel KanaStatus;

		private ToolStripMenuItem ConfigMenuItem;

		private ToolStripMenuItem QuickSaveMenuItem;

		private ToolStripMenuItem QuickLoadMenuItem;

		private ToolStripMenuItem MouseMenuItem;

		private ToolStripMenuItem PauseMenuItem;

		private ToolStripMenuItem ControlMenuItem;

		private ToolStripMenuItem FullScreenMenuItem;

		private ToolStripMenuItem WindowMenuItem;

		private ToolStripMenuItem WindowVGAMenuItem;

		private ToolStripMenuItem WindowSVGAMenuItem;

		private ToolStripMenuItem WindowXGAMenuItem;

		private ToolStripMenuItem FrameMenuItem;

		private ToolStripMenuItem FrameAutoMenuItem;

		private ToolStripMenuItem FrameLowMenuItem;

		private ToolStripMenuItem FrameMiddleMenuItem;

		private ToolStripMenuItem FrameHighMenuItem;

		private ToolStripMenuItem EnvConfigMenuItem;

		private ToolStripMenuItem SaveFileManagerMenuItem;

		private ToolStripMenuItem RestartMenuItem;

		private ToolStripMenuItem ExitMenuItem;

		private ImageList DriveStatusImageList;

		private ImageList StatusImageList;

		private ToolStripStatusLabel PauseLabel;

		private ToolStripStatusLabel PauseStatus;

		/// <summary>
		/// Fields of these struct-typed members are changed in place through the field; copying one
		/// into a local and changing it would leave the form's state as it was.
		/// </summary>
		private __Window _Window;

		private _MouseCursor MouseCursor;

		/// <summary>
		/// Non-null only while the settings dialog opened by EnvConfigMenuItem_Click is showing.
		/// </summary>
		private EnvConfigForm Config;

		private ResourceManager UIResources;

		private _Tool Tool;

		private _Game Game;

		private _Status Status;

		/// <summary>
		/// Owns the image lists and is released by DisposeComponents.
		/// </summary>
		private IContainer components;
    }
}
