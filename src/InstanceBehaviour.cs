using System.Collections.Generic;
using UnityEngine;

public abstract class InstanceBehaviour : MonoBehaviour, IInstance {
  /// <summary>
  /// Registers by concrete type, so a second object of the same type is not stored.
  /// </summary>
  public virtual void Awake () {
    InstancePool.Add(this);
  }

  public virtual void OnDestroy () {
    // Removes this object only if it is the stored one of its type.
    InstancePool.Remove(this);
  }
}
