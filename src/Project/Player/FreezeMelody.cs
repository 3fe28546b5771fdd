/*
 * Sends a freeze action carrying a duration to each SongResponder within range of the singer, then
 * spawns a note prefab above them; the abstract Melody base holds the clip and range that
 * PlayerInput also uses to announce the sound.
 */
using Project.Actors;
using UnityEngine;
using Framework.Entities;
using System.Linq;
using Framework.InteractionSystem;

namespace Project.Player
{
	[System.Serializable]
	public class FreezeMelody : Melody
	{
		public class SongEffectAction : CoreAction
		{
			public float freezeTime;

			public SongEffectAction(float freezeTime)
			{
				this.freezeTime = freezeTime;
			}
		}

		public float freezeTime;

		public FreezeMelody(AudioClip clip, float range, float freezeTime)
		{
			this.clip = clip;
			this.range = range;
			this.freezeTime = freezeTime;
		}

		public override void Sing(Transform transform)
		{
			// Responders exactly range away are excluded, since the distance test is strict.
			var responders = GameObject.FindObjectsOfType<SongResponder>();
			responders = responders.Where(i => Vector3.Distance(transform.position, i.transform.position) < this.range).ToArray();

			for (int i = 0; i < responders.Length; i++)
			{
				responders[i].Interact(new FreezeMelody.SongEffectAction(this.freezeTime));
			}

			// Loads the SongNote prefab from Resources one unit above the singer and parents it to
			// the singer, so it moves with them.
			GameObject note = GameObject.Instantiate(Resources.Load("SongNote"), transform.position + Vector3.up, new Quaternion()) as GameObject;
			note.transform.parent = transform;
		}
	}

	[System.Serializable]
	public abstract class Melody
	{
		public AudioClip clip;
		public float range;

		public abstract void Sing(Transform transform);

		public Melody()
		{
			this.clip = null;
		}

		public Melody(AudioClip clip, float range)
		{
			this.clip = clip;
			this.range = range;
		}
	}
}
