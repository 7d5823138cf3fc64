/*
 * Scroll list entry that refers to one buyable item view.
 */
using UnityEngine;

public class ScrollItemView : MonoBehaviour {
	public BuyableItemView item;
}
