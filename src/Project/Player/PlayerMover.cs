/*
 * Moves the player's physics body by aiming each MoveAction at a point offset from the current
 * position by the action's vector.
 */
using Framework.ActorComponents;
using UnityEngine;
using Framework.Entities;

namespace Project.Player
{
	public class PlayerMover : PhysicsMover
	{
		public class MoveAction : CoreAction
		{
			public Vector3 moveVector;

			public MoveAction(Vector3 moveVector) : base()
			{
				this.moveVector = moveVector;
			}
		}

		public float moveSpeed = 10;
		public float moveForce = 10;

		protected override void InnerAwake()
		{
			AddActionHandler<MoveAction>(UpdateMoveTarget);
		}
		
		protected override void InnerUpdate()
		{
		}

		void UpdateMoveTarget(MoveAction action)
		{
			// PlayerInput already scales the vector by deltaTime, so the target is only a short
			// step ahead.
			MoveToward(transform.position + action.moveVector, moveSpeed, this.moveForce);
		}
	}
}
