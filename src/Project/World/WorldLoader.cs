/*
 * Collects self-registering Loadables and loads those whose resting place lies within range of a
 * position. On request it unloads all loaded ones in random order over several frames, then
 * announces completion; requests arrive as actions through the shared mediator.
 */
using Framework.Entities;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Framework.Sharing;
using Framework.InteractionSystem;
using System.Linq;

namespace Project.World
{
	public class WorldLoader : CoreBehaviour
	{
		public class AddLoadableAction : CoreAction
		{
			public Loadable loadable;

			public AddLoadableAction(Loadable loadable)
			{
				this.loadable = loadable;
			}
		}

		public class LoadFromPositionAction : CoreAction
		{
			public Vector3 position;
			public float range;

			public LoadFromPositionAction(Vector3 position, float range)
			{
				this.position = position;
				this.range = range;
			}
		}

		public class UnloadAllAtRandomAction : CoreAction
		{
			public UnloadAllAtRandomAction() : base()
			{
			}
		}

		public class FinishedUnloadingAllAction : CoreAction
		{
			public FinishedUnloadingAllAction() : base()
			{
			}
		}

		List<Loadable> loadables;
		bool unloadAllAtRandom;
		
		protected override void InnerAwake()
		{
			loadables = new List<Loadable>();

			ServiceLocator<ActionMediator, NullActionMediator>.Get().Subscribe<AddLoadableAction>(this);
			AddActionHandler<AddLoadableAction>(AddLoadable);

			ServiceLocator<ActionMediator, NullActionMediator>.Get().Subscribe<LoadFromPositionAction>(this);
			AddActionHandler<LoadFromPositionAction>(LoadFromPosition);

			ServiceLocator<ActionMediator, NullActionMediator>.Get().Subscribe<UnloadAllAtRandomAction>(this);
			AddActionHandler<UnloadAllAtRandomAction>(UnloadAllAtRandom);
		}
		
		protected override void InnerUpdate()
		{
			// The handler only raises this flag, and the coroutine is started here in Update.
			if (unloadAllAtRandom)
			{
				unloadAllAtRandom = false;
				StartCoroutine("UnloadRandomRoutine");
			}
		}

		void AddLoadable(AddLoadableAction action)
		{
			loadables.Add(action.loadable);
		}

		void LoadFromPosition(LoadFromPositionAction action)
		{
			// Only sets loaded to true, leaving out-of-range Loadables as they are; distance is
			// measured from resting positions.
			loadables.Where(i => Vector3.Distance(i.GetStartPosition(), action.position) < action.range).ToList().ForEach(i => {
				i.SetLoaded(true);
			});
		}

		void UnloadAllAtRandom(UnloadAllAtRandomAction action)
		{
			unloadAllAtRandom = true;
		}

		IEnumerator UnloadRandomRoutine()
		{
			List<Loadable> randomisedLoadables = loadables.Where(i => i.loaded == true).ToList();

			// Fisher–Yates shuffle: each slot swaps with a random slot at or after it, because the
			// integer Random.Range excludes its maximum.
			for (int i = 0; i < randomisedLoadables.Count; i++)
			{
				Loadable temp = randomisedLoadables[i];
				int randomIndex = UnityEngine.Random.Range(i, randomisedLoadables.Count);
				randomisedLoadables[i] = randomisedLoadables[randomIndex];
				randomisedLoadables[randomIndex] = temp;
			}

			for (int i = 0; i < randomisedLoadables.Count; i++)
			{
				randomisedLoadables[i].SetLoaded(false);
				
				// Yields after indices 0, 5, 10 and so on: with 12 loaded, one frame unloads 1,
				// the next 5, the next 5, and the last 1.
				if (i % 5 == 0)
				{
					yield return null;
				}
			}

			// Sent once all flags are cleared, while Loadables may still be sinking; with none
			// loaded it is sent at once.
			Announce(new FinishedUnloadingAllAction());
		}
	}
}
