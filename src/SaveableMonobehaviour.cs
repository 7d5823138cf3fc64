/*
 * Fills the saved fields from its type's file on Awake, and MarkAsChanged writes them back.
 */
using UnityEngine;

public class SaveableMonobehaviour : MonoBehaviour {
	protected virtual void Awake() {
		SerializationExt.LoadFromFile(this);
	}

	public void MarkAsChanged() {
		SerializationExt.SaveToFile(this);
	}
}
