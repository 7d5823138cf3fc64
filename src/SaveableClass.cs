using System;

[Serializable]
public class SaveableClass : SerializableClass {
	/// <summary>Saves under the type's name in Application.persistentDataPath.</summary>
	public void MarkAsChanged() {
		SerializationExt.SaveToFile(this);
	}

	/// <summary>The saved object, else a new one.</summary>
	public static T LoadSaved<T>() where T : SaveableClass, new() {
		var result = new T();
		SerializationExt.LoadFromFile(result);
		return result;
	}
}
