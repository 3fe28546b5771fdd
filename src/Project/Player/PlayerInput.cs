/*
 * Reads input on each unfrozen frame: a held Fire2 announces a hum and a held Fire1 sings the
 * selected melody, each behind its own cooldown timer, while the axes become a MoveAction; global
 * actions toggle the freeze, and touching a door loads the next scene.
 */
using UnityEngine;
using Framework.Entities;
using Framework.Extensions;
using Framework.InteractionSystem;
using Framework.Utility;
using Project.Constructs;
using Project.Actors;
using Project.Sound;

namespace Project.Player
{	
	public class PlayerInput : CoreBehaviour
	{
		public class FreezeInputAction : CoreAction { }
		public class UnfreezeInputAction : CoreAction { }

		public AudioClip humClip;

		public float moveSpeed = 2;
		public float humRange = 10;
		public float humSpeed = 2;
		public float melodySpeed = 3;

		public int selectedMelody = 0;
		public FreezeMelody freezeMelody;

		Vector3 moveVector;
		CharacterController controller;
		UnityTimer humTimer;

		Melody[] melodies;
		UnityTimer melodyTimer;

		bool freeze;

		Animator animator;

		protected override void InnerAwake()
		{
			this.AddGlobalActionHandler<FreezeInputAction>(this, action =>
			{
				freeze = true;
			});

			this.AddGlobalActionHandler<UnfreezeInputAction>(this, action =>
			{
				freeze = false;
			});

			controller = GetComponent<CharacterController>();

			humTimer = new UnityTimer(this.humSpeed, true);
			animator = transform.FindChild("Visual").GetComponent<Animator>();

			if (this.freezeMelody == null)
			{
				// Default melody when none is assigned in the inspector: no clip, range 6, freeze
				// time 5.
				this.freezeMelody = new FreezeMelody(null, 6, 5);
			}

			melodies = new Melody[] { this.freezeMelody };
			selectedMelody = 0;
			melodyTimer = new UnityTimer(this.melodySpeed, true);
		}
		
		protected override void InnerUpdate()
		{
			if (!freeze)
			{
				// An action fires only while its timer reports complete; Reset then starts the
				// cooldown again.
				if (Input.GetButton("Fire2") && humTimer.IsComplete())
				{
					Announce(new AudioVisualDirector.SoundAction(humClip, transform.position, humRange));
					humTimer.Reset();
				}

				if (Input.GetButton("Fire1") && melodyTimer.IsComplete())
				{
					melodies[selectedMelody].Sing(transform);
					Announce(new AudioVisualDirector.SoundAction(melodies[selectedMelody].clip, transform.position, melodies[selectedMelody].range));
					melodyTimer.Reset();
				}

				// Timers advance only while unfrozen, so a freeze pauses both cooldowns.
				if (!humTimer.IsComplete())
				{
					humTimer.Advance();
				}

				if (!melodyTimer.IsComplete())
				{
					melodyTimer.Advance();
				}

				// Vector3.left times negative Horizontal equals right times Horizontal; e.g.
				// Horizontal 1, Vertical 0, deltaTime 0.02 and moveSpeed 2 give (0.04, 0, 0).
				moveVector = (Vector3.forward * Input.GetAxis("Vertical") + Vector3.left * -Input.GetAxis("Horizontal")) * Time.deltaTime * moveSpeed;

			}

			else
			{
				moveVector = Vector3.zero;
			}

			// Sent even when frozen, so a zero vector still reaches handlers such as
			// PlayerAnimator, which then switches to idle.
			Interact(new PlayerMover.MoveAction(moveVector));
		}

		protected void OnCollisionEnter(Collision collision)
		{
			GameObject collided = collision.collider.gameObject;

			if (collided.GetComponent<DoorBehaviour>() != null)
			{
				Application.LoadLevel(Application.loadedLevel + 1);
			}
		}
	}
}
