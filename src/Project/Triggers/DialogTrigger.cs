/*
 * When an object with PlayerInput enters this trigger, sends a StartDialogAction naming a resource
 * to the speaker object, then destroys the trigger so it fires once.
 */
using Framework.Entities;
using UnityEngine;
using Project.Actors;
using Framework.Extensions;
using Project.Player;

namespace Project.Triggers
{
	public class DialogTrigger : CoreBehaviour
	{
		public class StartDialogAction : CoreAction
		{
			public string resourceName;

			public StartDialogAction(string resourceName)
			{
				this.resourceName = resourceName;
			}
		}

		public string resourceName;
		public GameObject speakerObject;

		protected override void InnerAwake()
		{
			if (speakerObject == null)
			{
				// Falls back to the scene object named Player when no speaker is assigned.
				speakerObject = GameObject.Find("Player");
			}
		}
		
		protected override void InnerUpdate()
		{
		}

		protected void OnTriggerEnter(Collider collider)
		{
			GameObject triggered = collider.gameObject;

			if (triggered.GetComponent<PlayerInput>() != null)
			{
				speakerObject.Interact(new StartDialogAction(resourceName));
				GameObject.Destroy(gameObject);
			}
		}
	}
}
