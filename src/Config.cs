using System.Configuration;
using System.Windows.Forms;

namespace ui
{
	/// <summary>
	/// The program's settings, read from the appSettings of its settings file. A missing key
	/// keeps its default. Changes made while the program runs are not written back.
	/// </summary>
	public class Config
	{
		private bool _QuickSave;

		private bool _HideQuickSave;

		private Keys _CopyKey;

		public Config()
		{
			this._QuickSave = Config.Read("QuickSave", true);
			this._HideQuickSave = Config.Read("HideQuickSave", false);
			this._CopyKey = Keys.None;
		}

		private static bool Read(string key, bool value)
		{
			string text = ConfigurationManager.AppSettings[key];
			if (text != null)
			{
				value = bool.Parse(text);
			}
			return value;
		}

		public bool QuickSave()
		{
			return this._QuickSave;
		}

		public void QuickSave(bool quickSave)
		{
			this._QuickSave = quickSave;
		}

		public bool HideQuickSave()
		{
			return this._HideQuickSave;
		}

		/// <summary>
		/// The PC key that the core maps onto the emulated machine's COPY key.
		/// </summary>
		public Keys CopyKey()
		{
			return this._CopyKey;
		}

		public void CopyKey(Keys key)
		{
			this._CopyKey = key;
		}
	}
}
