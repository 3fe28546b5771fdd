/*
 * Records the actor's team number and its position at Awake, and on a level reset moves the actor
 * back to that position. Subscribing to the shared ActionMediator lets reset actions broadcast
 * elsewhere reach this component's local handler.
 */
namespace Project.Actors
{
    using Framework.Entities;
    using Framework.Sharing;
    using Framework.InteractionSystem;
    using UnityEngine;
    using Project.Player;

    /// <summary>
    ///     Assigns an actor to a team and returns it to its start position when the level resets.
    /// </summary>
    public class ActorClassifier : CoreBehaviour
    {
        private Vector3 startPosition;

        public int teamNumber;

        protected override void InnerAwake()
        {
            ServiceLocator<ActionMediator, NullActionMediator>.Get().Subscribe<PlayerDeathHandler.ResetLevelAction>(this);
            AddActionHandler<PlayerDeathHandler.ResetLevelAction>(Reset);

            startPosition = transform.position;
        }
        protected override void InnerUpdate()
        {
        }

        /// <summary>
        /// Zeroing the velocity keeps a rigidbody from carrying its old momentum away from the
        /// restored position; objects without one are only moved.
        /// </summary>
        private void Reset(PlayerDeathHandler.ResetLevelAction action)
        {
            transform.position = startPosition;
            var rb = GetComponent<Rigidbody>();
            if (rb != null)
            {
                rb.velocity = Vector3.zero;
            }
        }
    }
}
