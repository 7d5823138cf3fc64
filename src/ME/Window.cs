/*
 * Closes its window at once or after a delay in scaled game time.
 */
using System.Collections;
using UnityEngine;

namespace ME
{
	public class Window : MonoBehaviour {
		/// <summary>Closes the window after delay seconds.</summary>
		public void Hide(float delay = 0) {
			// A zero or negative delay closes the window immediately.
			if (delay <= 0)
				Destroy(gameObject);
			else
				StartCoroutine(HideLater(delay));
		}

		IEnumerator HideLater(float delay) {
			yield return new WaitForSeconds(delay);
			Destroy(gameObject);
		}
	}
}
