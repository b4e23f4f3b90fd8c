namespace ui
{
	/// <summary>
	/// Where other code reaches the main window and the program's settings.
	/// </summary>
	public static class UI
	{
		public static MainForm Main;

		public static Config Config = new Config();
	}
}
