using UnityEngine;
using Framework.InteractionSystem;
using Framework.Sharing;

namespace Project.Root
{
	/// <summary>
	/// On the level's root object: provides the mediator before any other component subscribes.
	/// </summary>
	public class GameRoot : MonoBehaviour
	{
		protected void Awake()
		{
			ServiceLocator<ActionMediator, NullActionMediator>.Provide(new ActionMediator());
		}
	}
}
