using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine and a newly started game with a save folder of its own.</summary>
public abstract class EngineTest {
	protected EngineTest() {
		Engine.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "scripts-tests", Guid.NewGuid().ToString());
		DataModel.Init();
	}

	/// <summary>An object of the scene with the component.</summary>
	protected static T Place<T>() where T : Component {
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	protected static void Frames(int count, float deltaTime = 0.1f) {
		for (int i = 0; i < count; i++)
			Engine.RunFrame(deltaTime);
	}
}
