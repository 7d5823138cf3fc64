/*
 * Serializable record of one ghost run: its track frames plus car, color, vinyl, user and outcome
 * data. DataFromDictionary fills a new instance through the inherited Load.
 */
using UnityEngine;
using System.Collections.Generic;
using Parse;
using MiniJSON;
using ObreDor.Social;
using System;

	[Serializable]
	public class PVPData : SerializableClass {

		public List<PVPFrame> frames;
		public int keys;
		public string carId;
		public string colorId;
		public string vynilId;
		public string userId;

		public int seed;

		public bool finished;
		public float finishTime;
		public Vector3 crashPosition;

		public PVPData(){
			this.frames = new List<PVPFrame>();
		}

		public static PVPData DataFromDictionary(Dictionary<string, object> dictionary)
		{
			PVPData data = new PVPData();
			data.Load (dictionary);
			return data;
		}
	}

	[Serializable]
	public class PVPFrame : SerializableClass {
		/// <summary>
		/// The replay uses this as the time to travel from the previous frame to this one.
		/// </summary>
		public float timeSLL;
		public Vector3 position;
		public Quaternion rotation;

		public PVPFrame ()
		{}

		public PVPFrame (float t, Vector3 pos, Quaternion rot)
		{
			this.timeSLL = t;
			this.position = pos;
			this.rotation = rot;
		}
	}
