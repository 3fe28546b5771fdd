/*
 * Turns each MoveAction into animator parameters: the handler records a state, a playback speed
 * and a facing, and Update pushes them to the Animator on the Visual child, mirroring its scale on
 * x to face left.
 */
using Framework.Entities;
using UnityEngine;
using Framework.Extensions;

namespace Project.Player
{
	public class PlayerAnimator : CoreBehaviour
	{
		Animator animator;
		Rigidbody rigidbody;
		Transform visual;

		int direction = 1;
		int lastDirection = 1;
		int state;
		float speed;

		Vector3 startScale;

		protected override void InnerAwake()
		{
			AddActionHandler<PlayerMover.MoveAction>(MoveAnimate);

			rigidbody = GetComponent<Rigidbody>();
			visual = transform.RecursivelyFindChild("Visual");
			animator = visual.GetComponent<Animator>();

			startScale = visual.localScale;
		}
		
		protected override void InnerUpdate()
		{
			animator.SetInteger("state", state);
			animator.speed = speed;

			if (direction == 1)
			{
				visual.localScale = startScale;
			}

			else
			{
				visual.localScale = new Vector3(-startScale.x, startScale.y, startScale.z);
			}
		}

		void MoveAnimate(PlayerMover.MoveAction action)
		{
			if (action.moveVector.magnitude > 0)
			{
				state = 3;
				// Playback speed follows the body's actual velocity, e.g. a velocity magnitude of
				// 10 gives an animator speed of 1.5.
				speed = rigidbody.velocity.magnitude * 0.15f;
			}

			else
			{
				state = 1;
				speed = 1;
			}

			if (action.moveVector.x > 0)
			{
				direction = 1;
			}

			else if (action.moveVector.x < 0)
			{
				direction = -1;
			}

			else if (action.moveVector.x == 0)
			{
				// With no horizontal input the last facing is kept, so purely vertical movement
				// doesn't flip the visual.
				direction = lastDirection;
			}

			lastDirection = direction;
		}
	}
}
