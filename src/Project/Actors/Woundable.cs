/*
 * Counts wounds from HurtActions sent by other teams, with a grace period after each accepted hit.
 * Once wounds reach maxWounds it sends DeadAction to its own actor. Accepted hits also push the
 * rigidbody away from the source position, and a level reset broadcast sets wounds back to zero.
 */
namespace Project.Actors {

    using Framework.Entities;
    using Framework.InteractionSystem;
    using Framework.Utility;
    using Project.Player;
    using UnityEngine;

    public class Woundable : CoreBehaviour {

        public int maxWounds = 1;
        public float hurtGraceTime = 1f;
        public int wounds;

        public GameObject woundsDisplayObject;

        private UnityTimer hurtTimer;
        private ActorClassifier classifier;

        protected override void InnerAwake()
        {
            // Registered as a global handler so reset actions announced elsewhere reach it.
            AddGlobalActionHandler<PlayerDeathHandler.ResetLevelAction>(this, Reset);
            AddActionHandler<HurtAction>(Hurt);
            AddActionHandler<HealAction>(Heal);
            hurtTimer = new UnityTimer(hurtGraceTime, true);
            // Must be on the same object, because Hurt compares its teamNumber.
            classifier = GetComponent<ActorClassifier>();
        }

        protected override void InnerUpdate()
        {
            if (!hurtTimer.IsComplete())
            {
                hurtTimer.Advance();
            }
        }

        void Hurt(HurtAction action)
        {
            // A sender without an ActorClassifier counts as team -1, so it can hurt any actor
            // whose team is not -1.
            int projTeam = -1;
            var actor = action.GetSender().GetGameObject().GetComponent<ActorClassifier>();
            if (actor != null) projTeam = actor.teamNumber;
            // A hurt that arrives during the grace period or from the same team is ignored
            // entirely.
            if (hurtTimer.IsComplete() && projTeam != classifier.teamNumber)
            {
                hurtTimer.Reset();
                // The grace timer is already reset at this point, but without a Rigidbody the hit
                // adds no wound.
                var rb = GetComponent<Rigidbody>();
                if(rb != null)
                {
                    // The push is not normalized, so it grows with distance: a source 2 units away
                    // with attackForce 20 gives a force of magnitude 40.
                    rb.AddForce((transform.position - action.sourcePosition) * action.attackForce);
                    wounds++;
                    Debug.Log(name + " hurt by: " + action.GetSender().GetGameObject().name);
                    // Every further hit past maxWounds sends DeadAction again.
                    if ( wounds >= maxWounds)
                    {
                        Interact(new DeadAction());
                    }
                }
            }
        }

        void Heal(HealAction action)
        {

        }

        void Reset(PlayerDeathHandler.ResetLevelAction action)
        {
            wounds = 0;
        }



        public class HurtAction : CoreAction
        {
            public float attackForce;
            public Vector3 sourcePosition;

            public HurtAction(CoreBehaviour sender, float attackForce, Vector3 sourcePosition)
                :base (sender)
            {
                this.attackForce = attackForce;
                this.sourcePosition = sourcePosition;
            }
        }

        public class HealAction : CoreAction
        {

        }

        public class DeadAction : CoreAction
        {

        }
    }


}
