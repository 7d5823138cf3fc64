/*
 * Replays a recorded track by moving the object at constant speed between consecutive frames. Play
 * puts the object on frame 0 and calls calcNextPoint, which sets the segment's direction, length
 * and speed, starts a rotation tween and advances currentIndex. Update then moves along the
 * segment and, on reaching its end, carries the overshoot into the next segment. After the last
 * key the component disables itself. data must be set with at least two frames before Play.
 */
using UnityEngine;
using Holoville.HOTween;

namespace ObreDor.Ghosts
{
	// Moves object across pre-recorded track
	public class GhostTrackPlayer : MonoBehaviour 
	{
		public TextMesh playerNameText;
		public MeshRenderer playerAvatar;
		public ParticleSystem crashVfx;
		public MeshRenderer body;
		
		
		public PVPData data;
		public bool playOnStart;
		
		bool shouldPlay;
		int currentIndex;
		
		float mVelocity;
		Vector3 mDirection;
		float stepDistance;
		float currentDistance;
		float compensationDistance = 0;

		private float koeff = 1.0f;
		
		void Start ()
		{
			if (playOnStart)
				Play("Player");
		}
		
		public void Play(string playerID)
		{   
			SetPlayerInfo(playerID);
			transform.position = data.frames[0].position;
			currentIndex = 0;
			calcNextPoint();
			shouldPlay = true;
		}

		void calcNextPoint()
		{
			Vector3 nextPoint = data.frames[currentIndex + 1].position;
			float deltaT = data.frames[currentIndex + 1].timeSLL * koeff;
			
			mDirection = nextPoint - data.frames[currentIndex].position;
			stepDistance = mDirection.magnitude;
			
			// Speed is length over duration: a 10-unit segment with timeSLL 0.5 gives 20 units per
			// second.
			mVelocity = stepDistance / deltaT;
			
			transform.position = data.frames[currentIndex].position  + mDirection.normalized * compensationDistance;
			
			currentDistance = compensationDistance;
			compensationDistance = 0;
			
			doRotation();
			currentIndex ++;
			
		}
		
		void Update ()
		{
			if (!shouldPlay)
				return;
			
			float moveDistance = mVelocity * Time.deltaTime;
			
			currentDistance += moveDistance;
			
			transform.position += mDirection.normalized * moveDistance;
			
			if (currentDistance >= stepDistance)
			{
				// Covering 10.3 on a 10-unit step carries 0.3 into the next segment, so no
				// distance is lost at frame boundaries.
				compensationDistance = currentDistance - stepDistance;
				
				if (currentIndex < data.keys - 1)
				{
					calcNextPoint();
				}
				else
				{
					this.enabled = false;
				}
			}
		}
		
		void doRotation()
		{
			HOTween.To(transform, data.frames[currentIndex + 1].timeSLL * koeff,
			           new TweenParms().Prop("rotation",data.frames[currentIndex + 1].rotation).Ease(EaseType.Linear));
		}

		public void SetPlayerInfo(string playerID)
		{
			playerNameText.text = playerID;
		}

		public void SetAvatar(Texture Avatar = null)
		{
			if (Avatar != null)
				playerAvatar.material.mainTexture = Avatar;
		}
	}
}
