/*
 * Reflection finds a type's saved fields by walking base types up to MonoBehaviour, and Write and
 * Read turn them into and out of plain values. Write and Read recurse, so lists become lists and
 * any other class or struct becomes a nested dictionary that is rebuilt as a new instance.
 * SaveToFile and LoadFromFile send these dictionaries through MiniJSON to one file per type name
 * in persistentDataPath.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using MiniJSON;
using UnityEngine;

/// <summary>
/// Saved fields (public or [SerializeField], delegates skipped) to and from dictionaries of
/// numbers, strings, bools, lists and nested dictionaries.
/// </summary>
public static class SerializationExt {
	public static Dictionary<string, object> SimpleSerialize(object obj) {
		return SavedFields(obj.GetType()).ToDictionary(f => f.Name, f => Write(f.GetValue(obj)));
	}

	public static void LoadFields(object obj, Dictionary<string, object> data) {
		// Only keys present in data are applied, and extra keys are ignored.
		foreach (FieldInfo field in SavedFields(obj.GetType()))
			if (data.TryGetValue(field.Name, out object value))
				field.SetValue(obj, Read(value, field.FieldType));
	}

	public static void SaveToFile(object obj) {
		// Creates the folder when it is missing, because WriteAllText does not.
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(SavePath(obj.GetType()), Json.Serialize(SimpleSerialize(obj)));
	}

	public static bool LoadFromFile(object obj) {
		string path = SavePath(obj.GetType());
		// With no file, obj keeps its current values and the method returns false.
		if (!File.Exists(path))
			return false;
		LoadFields(obj, (Dictionary<string, object>)Json.Deserialize(File.ReadAllText(path)));
		return true;
	}

	static string SavePath(Type type) {
		// Uses only the short type name, so RaceCombos is saved as RaceCombos.json.
		return Path.Combine(Application.persistentDataPath, type.Name + ".json");
	}

	static IEnumerable<FieldInfo> SavedFields(Type type) {
		// Stopping at MonoBehaviour keeps engine fields out, and DeclaredOnly lists each inherited
		// field once, from the type that declares it.
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if ((f.IsPublic || f.IsDefined(typeof(SerializeFieldAttribute))) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
					yield return f;
	}

	static object Write(object value) {
		switch (value) {
			case null: case string _: case bool _:
				return value;
			case Enum e:
				// An enum is saved as its int value, and Read turns that number back into the
				// enum.
				return Convert.ToInt32(e);
			case ObscuredInt o:
				return (int)o;
			case IList list:
				return list.Cast<object>().Select(Write).ToList();
		}
		// Primitives such as int, float and long pass through unchanged; any other object becomes
		// a nested dictionary.
		return value.GetType().IsPrimitive ? value : SimpleSerialize(value);
	}

	static object Read(object value, Type type) {
		if (value == null)
			return null;
		if (type.IsEnum)
			return Enum.ToObject(type, Convert.ToInt32(value));
		if (type == typeof(ObscuredInt))
			return (ObscuredInt)Convert.ToInt32(value);
		if (typeof(IList).IsAssignableFrom(type)) {
			var list = (IList)Activator.CreateInstance(type);
			foreach (object item in (IList)value)
				list.Add(Read(item, type.GetGenericArguments()[0]));
			return list;
		}
		if (!(value is Dictionary<string, object> data))
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		// Structs such as Vector3 and Quaternion load through their public fields too.
		object obj = Activator.CreateInstance(type);
		LoadFields(obj, data);
		return obj;
	}
}
