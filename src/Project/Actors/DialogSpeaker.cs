/*
 * Shows a text resource one line at a time. StartDialog loads and splits the file and freezes
 * player input, AdvanceDialog moves to the next line, and InnerUpdate copies the current line into
 * currentLine each frame. Once the index passes the last line, input is unfrozen and the dialog
 * ends.
 */
using System;
namespace Project.Actors
{
    using Project.Player;
    using Project.Triggers;
    using Framework.Entities;
    using UnityEngine;

    public class DialogSpeaker : CoreBehaviour
    {
        public string currentLine;
        private string[] lines;
        private int currentLineIndex;

        /// <summary>
        /// There is no bounds check here; InnerUpdate detects the overrun on its next frame and
        /// closes the dialog.
        /// </summary>
        public void AdvanceDialog()
        {
            currentLineIndex++;
        }

        protected override void InnerAwake()
        {
            AddActionHandler<DialogTrigger.StartDialogAction>(StartDialog);
        }


        protected override void InnerUpdate()
        {
            if(lines != null)
            {
                // For example, with three lines, reaching index 3 ends the dialog. An empty file
                // still yields one blank line.
                if(currentLineIndex >= lines.Length)
                {
                    Announce(new PlayerInput.UnfreezeInputAction());
                    lines = null;
                    currentLine = string.Empty;
                }
                else
                {
                    currentLine = lines[currentLineIndex];
                }
            }
        }

        private void StartDialog(DialogTrigger.StartDialogAction action)
        {
            Debug.Log("Load: " + action.resourceName);
            // A missing resource or a non-text asset gives null, and the call then changes
            // nothing.
            TextAsset txtAsset = Resources.Load(action.resourceName) as TextAsset;
            if(txtAsset != null)
            {
                Debug.Log("File fond");
                lines = txtAsset.text.Split('\n');
                if(lines.Length == 0)
                {
                    lines = null;
                }
                else
                {
                    Debug.Log("Haaz lines");
                    Announce(new PlayerInput.FreezeInputAction());
                    // Starting a new dialog while one is running restarts at the new file's first
                    // line.
                    currentLineIndex = 0;
                }
            }
        }

        public class AdvanceDialogAction : CoreAction
        {

        }
    }
}
