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
    // Removes by type, which also drops the stored one if this object was not it.
    InstancePool.Remove(this);
  }
}
