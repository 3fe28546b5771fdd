/*
 * Drives an enemy's physics movement toward the target its sensor reports. It approaches while
 * farther than attackDistance, and within that distance it leaps whenever the attack timer has
 * completed, playing an angry sound. A freeze flag from SongResponder halts all of this, including
 * the attack timer. The child named "Visual" is mirrored on x so it faces the target, and any
 * collision sends a HurtAction.
 */
namespace Project.Actors
{
    using Framework.ActorComponents;
    using Framework.Entities;
    using Framework.Extensions;
    using Framework.Utility;
    using Project.Sound;
    using UnityEngine;

    public class EnemyChaseMover : PhysicsMover
    {
        public float approachSpeed = 3f;
        public float approachForce = 1f;
        public float attackSpeed = 20f;
        public float attackForce = 20f;
        public float attackFrequency = 3f;
        public float attackDistance = 3f;

        public AudioClip angryClip;

        private ActorClassifier target;
        private UnityTimer attackTimer;
        private bool freeze;
        private Transform visual;
        private Vector3 startScale;

        protected override void InnerAwake()
        {
            AddActionHandler<BasicEnemySensor.ExposeTargetAction>(SetTarget);
            AddActionHandler<BasicEnemySensor.ClearTargetAction>(ClearTarget);

            AddActionHandler<SongResponder.ExposeFreeze>(SetFreeze);

            // attackFrequency is read only once here, so later changes to the field do not alter
            // the timer length.
            attackTimer = new UnityTimer(attackFrequency, true);

            // Requires a descendant named "Visual"; its starting scale is the unflipped facing.
            visual = transform.RecursivelyFindChild("Visual");
            startScale = visual.localScale;
        }

        protected override void InnerUpdate()
        {
            // Returning early also skips the attack timer advance at the end, so the cooldown
            // pauses while frozen.
            if (freeze)
            {
                return;
            }
            if (target != null)
            {
                float distance = Vector3.Distance(target.transform.position, transform.position);


                // Beyond attackDistance the enemy approaches. Inside it, the enemy leaps only once
                // the attack timer completes and otherwise requests no movement that frame.
                if (distance > attackDistance)
                {
                    MoveToward(target.transform.position, approachSpeed, approachForce);
                }
                else if (attackTimer.IsComplete())
                {
                    attackTimer.Reset();
                    Announce(new AudioVisualDirector.SoundAction(angryClip, transform.position , 2f));
                    LeapToward(target.transform.position, attackForce);
                }

                // A target exactly level with the enemy or to its left gets the mirrored scale.
                if (target.transform.position.x - transform.position.x > 0f)
                {
                    visual.localScale = startScale;
                }
                else
                {
                    visual.localScale = new Vector3(-startScale.x, startScale.y, startScale.z);
                }
            }

            // The timer advances only until it completes and then holds, so a leap can fire the
            // moment a target comes within range after the cooldown.
            if (!attackTimer.IsComplete())
            {
                attackTimer.Advance();
            }
        }

        /// <summary>
        /// Anything hit is sent the hurt, not only during a leap; Woundable ignores senders on its
        /// own team.
        /// </summary>
        protected void OnCollisionEnter(Collision collision)
        {
            var obj = collision.collider.gameObject;
            obj.Interact(new Woundable.HurtAction(this, attackForce, transform.position));
        }


        void SetTarget(BasicEnemySensor.ExposeTargetAction action)
        {
            target = action.target;
        }

        void ClearTarget(BasicEnemySensor.ClearTargetAction action)
        {
            target = null;
        }

        void SetFreeze(SongResponder.ExposeFreeze action)
        {
            freeze = action.freeze;
        }
    }
}
