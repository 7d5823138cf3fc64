/*
 * Base type that gives a scroll view its item count and the object at each index.
 */
using UnityEngine;

public abstract class ScrollViewDelegate : MonoBehaviour {
	public abstract int Count { get; }

	public abstract GameObject ObjectAtIndex(int index);
}
