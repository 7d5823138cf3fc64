/*
 * One platform's settings, found by Configuration through its platform field.
 */
using System;
using UnityEngine;

[Serializable]
public class PlatformConfiguration {
	public RuntimePlatform platform;
}
