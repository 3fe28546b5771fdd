/*
 * Mirrors a DialogSpeaker's current line into a UI Text every frame, and asks the speaker for the
 * next line when Submit is pressed.
 */
using UnityEngine;
using Framework.Entities;
using Project.Actors;
using UnityEngine.UI;

namespace Assets.Project.Scripts.View
{
    public class DialogDisplay : CoreBehaviour
	{
		public Text element;
		public DialogSpeaker speaker;

		protected override void InnerAwake()
		{
		}

		// Update is called once per frame
		protected override void InnerUpdate()
		{
			element.text = speaker.currentLine;

			if (Input.GetButtonDown("Submit"))
			{
				speaker.AdvanceDialog();
			}
		}
	}
}
