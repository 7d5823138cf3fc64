/*
 * Null-safe callback invocation and percentage text.
 */
using System;

namespace ObreDor
{
	public static class Extensions {
		public static void CallCallback<T>(this Action<T> callback, T value) {
			if (callback != null)
				callback(value);
		}

		/// <summary>1.0 gives "+100%".</summary>
		public static string PlusPercent(this float value) {
			// Math.Round rounds halves to even, so 0.125 gives "+12%".
			return "+" + Math.Round(value * 100) + "%";
		}
	}
}
