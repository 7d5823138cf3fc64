using System;
using System.Collections.Generic;

[Serializable]
public class SerializableClass {
	/// <summary>Fields whose key is missing keep their values.</summary>
	public void Load(Dictionary<string, object> data) {
		SerializationExt.LoadFields(this, data);
	}
}
