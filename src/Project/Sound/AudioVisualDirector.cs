/*
 * Acts as the central listener for SoundAction by subscribing to the shared ActionMediator. For
 * each sound it plays the clip if one is given, spawns a ring showing the sound's reach, and
 * announces a LoadFromPositionAction with the same position and range.
 */
namespace Project.Sound
{
    using Framework.Entities;
    using Framework.Sharing;
    using Framework.InteractionSystem;
    using UnityEngine;
    using Project.World;

    public class AudioVisualDirector : CoreBehaviour
    {

        protected override void InnerAwake()
        {
            ServiceLocator<ActionMediator, NullActionMediator>.Get().Subscribe<SoundAction>(this);

            AddActionHandler<SoundAction>(PlayRingEffect);
        }
        protected override void InnerUpdate()
        {
        }

        /// <summary>
        /// Plays the sound and shows an indication of where it is projecting from
        /// </summary>
        /// <param name="action"></param>
        private void PlayRingEffect(SoundAction action)
        {
            if(action.clip != null)
            {
                AudioSource.PlayClipAtPoint(action.clip, action.position);
            }
            // The ring is spawned half a unit above the source and rotated to face up.
            GameObject eff = (GameObject)Instantiate(Resources.Load("SoundRing"), action.position + Vector3.up * 0.5f, Quaternion.LookRotation(Vector3.up));
            // The ring's scale parameter is range * 2. SoundRingEffect grows from scale 1 to 1 +
            // scale, so a range of 2 ends at scale 5.
            eff.GetComponent<SoundRingEffect>().scale = action.range * 2;
            Announce(new WorldLoader.LoadFromPositionAction(action.position, action.range));
        }


        public  class SoundAction : CoreAction
        {
            public AudioClip clip;
            public Vector3 position;
            public float range; 

            /// <summary>
            /// Clip-less sounds still show the ring and trigger the world load.
            /// </summary>
            public SoundAction(Vector3 position, float range)
            {
                clip = null;
                this.position = position;
                this.range = range;
            }

            public SoundAction(AudioClip clip, Vector3 position, float range) : this(position, range)
            {
                this.clip = clip; 
            }
        }
    }
}
