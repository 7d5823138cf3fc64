using System;
using Constants;
using UnityEngine;

/// <summary>The host's part: boots the game through the Loading scene and runs its frames.</summary>
public static class Program {
	public static void Main() {
		Engine.Reset();
		new GameObject("Loading").AddComponent<Loading>();
		Loading.LoadScene(Scenes.MENU);
		for (int i = 0; i < 10; i++)
			Engine.RunFrame(0.1f);
		Console.WriteLine("Scene: " + Application.loadedLevelName + ", game data initialized: " + DataModel.IsInitialized);
	}
}
