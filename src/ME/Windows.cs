/*
 * Opens windows from their prefabs and tracks them in the order they were opened.
 */
using System.Collections.Generic;

namespace ME
{
	public static class Windows {
		public enum WindowType {
			GoldForLevelUpWindow,
			ExitWindow,
			NotEnoughMoney,
			OkWindow
		}

		static readonly List<Window> windows = new List<Window>();

		public static Window Show(WindowType type) {
			Window window = Prefabs.Window(type);
			windows.Add(window);
			return window;
		}

		/// <summary>The newest window still open, else null.</summary>
		public static Window GetLastWindow() {
			// Destroyed windows compare equal to null, so they are pruned before counting or
			// picking the last one.
			windows.RemoveAll(w => w == null);
			return windows.Count > 0 ? windows[windows.Count - 1] : null;
		}

		public static int GetCountCreated() {
			windows.RemoveAll(w => w == null);
			return windows.Count;
		}
	}
}
