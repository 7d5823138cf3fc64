using System;
using System.Collections.Generic;
using UnityEngine;

public class InstancePool {
  /// <summary>
  /// Keyed by runtime type, so each type maps to at most one object.
  /// </summary>
  static Dictionary<Type, object> objects = new Dictionary<Type, object>();

  public static T Get<T> () {
    Type type = typeof(T);
    if (objects.ContainsKey(type)) {
      return (T)objects[type];
    } else {
      // Returns default(T), null for classes, when nothing of that type is registered.
      return default(T);
    }
  }

  public static object Get (Type type) {
    if (objects.ContainsKey(type)) {
      return objects[type];
    } else {
      return null;
    }
  }

  public static void Add<T> (T obj) {
    // The first registered object wins; later ones of the same type are ignored.
    if (Get(obj.GetType()) != null) {
      return;
    }
    objects[obj.GetType()] = obj;
  }

  public static void Remove<T> (T obj) {
    // Only the registered object itself is removed; a later one of its type was never stored.
    if (Get(obj.GetType()) == (object)obj) {
      objects.Remove(obj.GetType());
    }
  }
}
