/*
 * Serializable settings of one race mode; GamePlayManager ends the race at kilometers times 1000
 * metres.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class PickRaceMode {
	public bool starMission;
	public Constants.MissionType missionType;
	public float kilometers;
	public float trafficDensity;
	public float trafficSpeed;
	public float revTrafficDensity;
	public float revTrafficSpeed;
	/// <summary>The race's missions.</summary>
	public List<UserAction> userAction = new List<UserAction>();
}
