/*
 * Chooses the monitor forms are shown on, once on first use of the class, from a zero-based screen
 * index in a registry string, falling back to the primary screen, then positions and sizes forms
 * by that monitor's bounds.
 */
using System.Windows.Forms;

using Microsoft.Win32;

namespace Torrimex.Navsuite.Common
{
	public class DisplayScreen
	{
		private static Screen _Screen = Screen.PrimaryScreen;

		static DisplayScreen()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Torrimex\Navsuite");
			if (key != null)
			{
				string screenValue = key.GetValue("DisplayScreen") as string;
				if (screenValue != null)
				{
					int screenNo;
					Screen[] screens = Screen.AllScreens;
					// A non-numeric value, a negative one or one past the last attached monitor keeps
					// the primary screen.
					if (int.TryParse(screenValue, out screenNo) && screenNo >= 0 && screenNo < screens.Length)
					{
						_Screen = screens[screenNo];
					}
				}
				key.Close();
			}

		}

		public static Screen Screen
		{
			get
			{
				return DisplayScreen._Screen;
			}
		}

		public static void MoveFormOutOfVisibleArea(Form form)
		{
			// Places the form's bottom-right corner one pixel above and left of the origin; a
			// 200x100 form goes to (-201,-101).
			form.Location = new System.Drawing.Point(-(form.Width + 1), -(form.Height + 1));
		}

		public static void MoveFormIntoVisibleArea(Form form)
		{
			form.Location = _Screen.Bounds.Location;
		}

		public static void MoveFormIntoVisibleArea(Form form, System.Drawing.Point screenOffset)
		{
			System.Drawing.Point screenCoords = _Screen.Bounds.Location;

			// The offset is relative to the chosen screen's corner: screen at (1920,0) plus offset
			// (10,20) gives (1930,20).
			form.Location = new System.Drawing.Point(screenCoords.X + screenOffset.X, screenCoords.Y + screenOffset.Y);
		}

		public static void SetFormSizeToScreenSize(Form form)
		{
			form.Size = _Screen.Bounds.Size;
		}
	}
}
