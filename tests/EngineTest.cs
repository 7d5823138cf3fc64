using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine and a newly started game with a save folder of its own.</summary>
public abstract class EngineTest {
	protected EngineTest() {
		Engine.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "scripts-tests", Guid.NewGuid().ToString());
		VK.VKSdk.Login();
		DataModel.Init();
	}

	/// <summary>An object of the scene with the component.</summary>
	protected static T Place<T>() where T : Component {
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	/// <summary>Sets a private serialized field, as the scene does.</summary>
	protected static void SetField(object target, string field, object value) {
		target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(target, value);
	}

	protected static void Frames(int count, float deltaTime = 0.1f) {
		for (int i = 0; i < count; i++)
			Engine.RunFrame(deltaTime);
	}
}
