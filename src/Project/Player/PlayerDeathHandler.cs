/*
 * Handles the player's death: the first DeadAction asks the world to unload at random and marks
 * the player dead, after which a timer advances each frame and the current level is reloaded once
 * it completes.
 */
using Framework.Entities;
using UnityEngine;
using Project.Actors;
using Framework.InteractionSystem;
using Framework.Sharing;
using Project.World;
using Framework.Utility;

namespace Project.Player
{
	public class PlayerDeathHandler : CoreBehaviour
	{
		public class ResetLevelAction : CoreAction
		{
			public ResetLevelAction() : base()
			{
			}
		}

		public bool dead;
		public float deathHangTime = 2;

		UnityTimer deathTimer;

		protected override void InnerAwake()
		{
			AddActionHandler<Woundable.DeadAction>(Die);

			// Subscribing through the shared mediator lets this object receive the WorldLoader's
			// completion announcement.
			ServiceLocator<ActionMediator, NullActionMediator>.Get().Subscribe<WorldLoader.FinishedUnloadingAllAction>(this);
			AddActionHandler<WorldLoader.FinishedUnloadingAllAction>(StartDeathTimer);

			deathTimer = new UnityTimer(deathHangTime, false);
		}
		
		protected override void InnerUpdate()
		{
			if (dead)
			{
				deathTimer.Advance();
			}

			if (deathTimer.IsComplete())
			{
				Application.LoadLevel(Application.loadedLevel);
			}
		}

		void Die(Woundable.DeadAction action)
		{
			// Stops repeated DeadActions from announcing the unload more than once.
			if (!dead)
			{
				Announce(new WorldLoader.UnloadAllAtRandomAction());

				dead = true;
			}
		}

		void StartDeathTimer(WorldLoader.FinishedUnloadingAllAction action)
		{
		}
	}
}
