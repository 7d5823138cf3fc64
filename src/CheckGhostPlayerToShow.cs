using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>On a ghost result row: a click toggles whether its player is raced against.</summary>
public class CheckGhostPlayerToShow : MonoBehaviour {
	static string SavePath {
		get { return Path.Combine(Application.persistentDataPath, "ExcludedGhosts.txt"); }
	}

	static HashSet<string> Excluded() {
		return new HashSet<string>(File.Exists(SavePath) ? File.ReadAllLines(SavePath) : new string[0]);
	}

	void OnClick() {
		string id = GetComponent<PlayerTopItem>().addValue;
		HashSet<string> excluded = Excluded();
		if (!excluded.Remove(id))
			excluded.Add(id);
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(SavePath, excluded);
		PVPGhostPreloader.tracksToPlay = new List<PVPData>(PVPGhostPreloader.ghostDatas);
		LoadExcluded();
	}

	/// <summary>Takes the excluded players out of PVPGhostPreloader.tracksToPlay.</summary>
	public static void LoadExcluded() {
		HashSet<string> excluded = Excluded();
		PVPGhostPreloader.tracksToPlay.RemoveAll(t => excluded.Contains(t.userId));
	}
}
