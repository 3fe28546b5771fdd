/*
 * Finds opposing-team actors that are within view range and have an unblocked line of sight. Each
 * frame it reports the first one to its own actor through ExposeTargetAction, which
 * EnemyChaseMover's SetTarget consumes. Scans run only when the look timer completes, so the list
 * from the last scan is reused between them. While no target is seen the forget timer runs, and
 * when it completes ClearTargetAction is sent. New sightings also announce an alert sound.
 */
namespace Project.Actors
{
    using Framework.Debugging;
    using Framework.Entities;
    using Framework.InteractionSystem;
    using Framework.Utility;
    using Project.Sound;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class BasicEnemySensor : CoreBehaviour
    {
        public float viewRange = 6.0f;
        public AudioClip alertClip;

        private List<ActorClassifier> targets;
        private UnityTimer lookTimer, forgetTimer;

        /// <summary>
        /// Must be on the same object, because the team filter reads its teamNumber.
        /// </summary>
        private ActorClassifier actorClassifier; 

        protected override void InnerAwake()
        {
            lookTimer = new UnityTimer(0.01f, false);
            targets = new List<ActorClassifier>();
            actorClassifier = GetComponent<ActorClassifier>();
            forgetTimer = new UnityTimer(2.0f, false);
        }

        protected override void InnerUpdate()
        {
            UpdateTargets();
            if (targets.Count > 0)
            {
                // targets[0] is the first visible candidate in FindObjectsOfType order, which is
                // not necessarily the nearest.
                Interact(new ExposeTargetAction(targets[0]));
                forgetTimer.Reset();
            }
            else
            {
                // The forget timer advances only on frames with an empty list and is reset in both
                // branches, so it measures an unbroken stretch without targets.
                forgetTimer.Advance();
                if (forgetTimer.IsComplete())
                {
                    Interact(new ClearTargetAction());
                    forgetTimer.Reset();
                }
            }
            
        }

        private void UpdateTargets()
        {
            lookTimer.Advance();
            if(lookTimer.IsComplete())
            {
                var newTargets = new List<ActorClassifier>();
                var candidates = FindObjectsOfType<ActorClassifier>();

                //Keep only actors within view range that belong to another team.
                candidates = candidates
                    .Where(i => Vector3.Distance(transform.position, i.transform.position) < viewRange)
                    .Where(i => i.teamNumber != actorClassifier.teamNumber)
                    .ToArray();

                for (int i = 0; i < candidates.Length; i++)
                {
                    // Both ends of the ray are raised half a unit above the actors' origins.
                    var start = transform.position + (Vector3.up * 0.5f);
                    var delta = candidates[i].transform.position + (Vector3.up * 0.5f) - start;
                    // The ray runs from start toward the target point and stops half a unit short
                    // of it. Only colliders on layer 9 (mask 1 << 9) block it, and any hit drops
                    // the candidate. For example, a target point 6 units away gives a ray of
                    // length 5.5.
                    RaycastHit hit;
                    //Skip targets hidden behind a wall
                    if (!Physics.Raycast(start, delta, out hit, Vector3.Distance(start, candidates[i].transform.position + (Vector3.up * 0.5f)) - 0.5f, 1 << 9))
                    {
                        Draw.Line(start, start + delta, Color.green);
                        // Newly seen candidates trigger an alert sound with range 2, and so do
                        // about 0.3% of already-known ones on each scan.
                        newTargets.Add(candidates[i]);

                        //Alert on a new target, and now and then at random
                        if (!targets.Contains(candidates[i]) || Random.RandomRange(0f, 1f) < 0.003f)
                        {
                            Announce(new AudioVisualDirector.SoundAction(alertClip, transform.position , 2f));
                        }
                    }
                }
                // The list is replaced wholesale, so actors that left range or sight drop out at
                // this scan.
                targets.Clear();
                targets.AddRange(newTargets);
                lookTimer.Reset();
            }
        }    

        public class ExposeTargetAction : CoreAction
        {
            public ActorClassifier target;

            public ExposeTargetAction(ActorClassifier target)
            {
                this.target = target;
            }
        }

        public class ClearTargetAction : CoreAction
        {

        }

    }

}
