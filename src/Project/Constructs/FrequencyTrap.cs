/*
 * Cycles a hazard on and off. After an initial delay the collider is enabled and a steam effect is
 * spawned; it stays on for holdTime, then turns off and waits trapTime before the next burst.
 * While the collider is enabled, anything touching it is sent a HurtAction with force 1000.
 */
namespace Project.Constructs
{
    using Framework.Entities;
    using Framework.InteractionSystem;
    using Framework.Extensions;
    using Actors;
    using UnityEngine;
    using Framework.Utility;

    public class FrequencyTrap : CoreBehaviour
    {
        public float trapTime, holdTime;
        /// <summary>
        /// A value of -1 means unset and makes the first delay follow trapTime.
        /// </summary>
        public float offset = -1f;
        
        private UnityTimer trapTimer, holdTimer;
        private bool on;
        private BoxCollider collider;
        private MeshRenderer renderer;

        protected override void InnerAwake()
        {
            if (offset == -1) offset = trapTime;

            // Only the first wait uses offset + 1; afterwards SetEnd switches the timer to
            // trapTime. For example, with trapTime 3, holdTime 1 and offset unset, the trap turns
            // on at 4, off at 5, and on again at 8.
            trapTimer = new UnityTimer(offset + 1f, false);
            holdTimer = new UnityTimer(holdTime, false);
            collider = GetComponent<BoxCollider>();
            renderer = transform.RecursivelyFindChild("Visual").GetComponent<MeshRenderer>();
        }

        protected override void InnerUpdate()
        {
            trapTimer.Advance();
            if (trapTimer.IsComplete())
            {
                // The on flag makes TrapOn run once per cycle while the hold timer counts.
                if (!on)
                {
                    on = true;
                    TrapOn();
                }
                holdTimer.Advance();
                if(holdTimer.IsComplete())
                {
                    on = false;
                    TrapOff();
                    trapTimer.SetEnd(trapTime);
                    trapTimer.Reset();
                    holdTimer.Reset();
                }
            }
        }

        protected void OnCollisionEnter(Collision collision)
        {
            var obj = collision.collider.gameObject;
            obj.Interact(new Woundable.HurtAction(this, 1000, transform.position));
        }

        void TrapOn()
        {
            collider.enabled = true;
            GameObject eff = (GameObject)Instantiate(Resources.Load("SteamBurst"), transform.position - Vector3.up * 0.3f, Quaternion.LookRotation(Vector3.up));
            // Parented so the effect moves with the trap.
            eff.transform.parent = transform;
        }

        void TrapOff()
        {
            collider.enabled = false;
        }

    }
}
