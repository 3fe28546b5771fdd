/*
 * Plays a death sound and destroys the game object when the actor receives DeadAction.
 */
namespace Project.Actors {

    using Framework.Entities;
    using Framework.Sharing;
    using Framework.InteractionSystem;
    using Project.Player;
    using Project.Sound;
    using UnityEngine;

    public class EnemyDeathHandler : CoreBehaviour
    {
        public AudioClip deathClip;

        public bool dead;

        protected override void InnerAwake()
        {
            AddActionHandler<Woundable.DeadAction>(Die);
        }
        protected override void InnerUpdate()
        {

        }


        private void Die(Woundable.DeadAction action)
        {
            // Woundable sends DeadAction on every hit at or above maxWounds, and Unity's Destroy
            // takes effect at the end of the frame, so the dead flag keeps the sound from
            // repeating.
            if(!dead)
            {
                Announce(new AudioVisualDirector.SoundAction(deathClip, transform.position , 1f));
                Destroy(gameObject);
                dead = true;
            }
        }

        public class ResetLevelAction : CoreAction
        {

        }
    }
}
