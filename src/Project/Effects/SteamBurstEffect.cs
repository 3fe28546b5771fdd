/*
 * Plays its clip at its own position on start, then advances a timer each frame and destroys its
 * game object once that timer completes; the timer is built from time in Awake.
 */
using Framework.Entities;
using Framework.Utility;
using Project.Sound;
using UnityEngine;

namespace Project.Effects
{
	public class SteamBurstEffect : CoreBehaviour
	{
		public AudioClip clip;

		UnityTimer lifeTimer;
		public float time = 1;
		
		protected override void InnerAwake()
		{
			lifeTimer = new UnityTimer(time, false);
		}
		
		protected override void InnerStart()
		{
			Announce(new AudioVisualDirector.SoundAction(clip, transform.position, 2));
		}
		
		protected override void InnerUpdate()
		{
			lifeTimer.Advance();
			
			if (lifeTimer.IsComplete())
			{
				GameObject.Destroy(gameObject);
			}
		}
	}
}
