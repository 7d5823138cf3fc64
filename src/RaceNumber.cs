using System;

/// <summary>The reward of a mission type.</summary>
[Serializable]
public class RaceNumber : SerializableClass {
	public Constants.MissionType missionType;
	public int money;
	public int exp;
}
