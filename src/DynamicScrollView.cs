/*
 * Builds its rows from a ScrollViewDelegate and keeps them by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class DynamicScrollView : MonoBehaviour {
	public ScrollViewDelegate scrollDelegate;
	readonly List<GameObject> rows = new List<GameObject>();

	public void Init() {
		// Old rows are destroyed and forgotten before the delegate is asked again, so a second
		// Init does not stack rows.
		foreach (GameObject row in rows)
			Destroy(row);
		rows.Clear();
		for (int i = 0; i < scrollDelegate.Count; i++) {
			GameObject row = scrollDelegate.ObjectAtIndex(i);
			row.transform.parent = transform;
			rows.Add(row);
		}
	}

	public GameObject GetObjectAt(int index) {
		return rows[index];
	}
}
