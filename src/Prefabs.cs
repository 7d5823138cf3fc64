/*
 * Builds each prefab from scratch in code: a root object gets the script, and Child adds one named
 * child per field with the component that field needs. Window gives every window type a Window
 * component, but only the gold-for-level-up window also gets its amount labels and icons.
 */
using ME;
using ObreDor.Ghosts;
using UnityEngine;

/// <summary>The prefabs that the jobs instantiate, in their plainest form: no art.</summary>
public static class Prefabs {
	public static Window Window(Windows.WindowType type) {
		var go = new GameObject(type.ToString());
		if (type == Windows.WindowType.GoldForLevelUpWindow) {
			GoldForLevelupAmount amount = go.AddComponent<GoldForLevelupAmount>();
			amount.captionLabel = Child<UILabel>(go, "Caption");
			amount.goldAmountLabel = Child<UILabel>(go, "GoldAmount");
			amount.goldAmountIcon = Child<UITexture>(go, "GoldIcon");
			amount.cashAmountLabel = Child<UILabel>(go, "CashAmount");
			amount.cashAmountIcon = Child<UITexture>(go, "CashIcon");
		}
		return go.AddComponent<Window>();
	}

	/// <summary>A row of the finish screen.</summary>
	public static ScrollItemPropertyView PropertyRow() {
		var go = new GameObject("PropertyRow");
		ScrollItemPropertyView row = go.AddComponent<ScrollItemPropertyView>();
		row.captionLabel = Child<UILabel>(go, "Caption");
		row.valueLabel = Child<UILabel>(go, "Value");
		return row;
	}

	/// <summary>A row of the ghost results.</summary>
	public static PlayerTopItem GhostResultRow() {
		var go = new GameObject("GhostResultRow");
		PlayerTopItem row = go.AddComponent<PlayerTopItem>();
		row.placeLabel = Child<UILabel>(go, "Place");
		row.nameLabel = Child<UILabel>(go, "Name");
		row.timeLabel = Child<UILabel>(go, "Time");
		row.avatar = Child<UITexture>(go, "Avatar");
		row.meMark = Child<Transform>(go, "Me").gameObject;
		return row;
	}

	/// <summary>A ghost car, named by its car id, with a body, name text and avatar.</summary>
	public static GameObject GhostCar(string carId) {
		var go = new GameObject(carId);
		GhostTrackPlayer track = go.AddComponent<GhostTrackPlayer>();
		track.body = Child<MeshRenderer>(go, "Body");
		// Two fresh materials, body then glass, so slot 0 is the body.
		track.body.sharedMaterials = new[] { new Material { name = "car_body" }, new Material { name = "car_glass" } };
		track.playerNameText = Child<TextMesh>(go, "Name");
		track.playerAvatar = Child<MeshRenderer>(go, "Avatar");
		track.playerAvatar.sharedMaterials = new[] { new Material { name = "avatar" } };
		return go;
	}

	/// <summary>
	/// Returns the component the new child already has, or else adds one. Every object already has
	/// a Transform, which lets GhostResultRow use Child for a plain marker child.
	/// </summary>
	public static T Child<T>(GameObject parent, string name) where T : Component {
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child.GetComponent<T>() ?? child.AddComponent<T>();
	}
}
