/*
 * Writes the target's wounds over its maximum into a UI Text every frame, e.g. "Wounds: 2/5".
 */
using Framework.Entities;
using UnityEngine;
using Project.Actors;
using UnityEngine.UI;

namespace Project.View
{
	public class WoundsDisplay : CoreBehaviour
	{
		public Text element;
		public Woundable target;

		protected override void InnerAwake()
		{
		}
		
		protected override void InnerUpdate()
		{
			element.text = "Wounds: " + target.wounds + "/" + target.maxWounds;
		}
	}
}
