/*
 * The constructor reads the JSON array once and loads each object into a RaceNumber; Get returns
 * the first reward whose mission type matches the race's, or null if none does.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MiniJSON;

/// <summary>The rewards of RaceNumbers.json.</summary>
public class RaceNumbers {
	readonly List<RaceNumber> numbers = new List<RaceNumber>();

	public RaceNumbers() {
		foreach (object data in (List<object>)Json.Deserialize(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "RaceNumbers.json")))) {
			var number = new RaceNumber();
			number.Load((Dictionary<string, object>)data);
			numbers.Add(number);
		}
	}

	public RaceNumber Get(Race race) {
		return numbers.Find(n => n.missionType == race.missionType);
	}
}
