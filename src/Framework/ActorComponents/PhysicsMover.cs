namespace Framework.ActorComponents
{
    using Framework.Entities;
    using UnityEngine;

    /// <summary>
    /// Moves its actor by pushing the Rigidbody.
    /// </summary>
    public abstract class PhysicsMover : CoreBehaviour
    {
        /// <summary>
        /// Pushes toward moving at speed toward target. force is the gain on the gap between that
        /// velocity and the current one, so a target at the actor's own position brakes.
        /// </summary>
        protected void MoveToward(Vector3 target, float speed, float force)
        {
            var body = GetComponent<Rigidbody>();
            body.AddForce(((target - transform.position).normalized * speed - body.velocity) * force);
        }

        /// <summary>
        /// One sudden push of force toward target.
        /// </summary>
        protected void LeapToward(Vector3 target, float force)
        {
            GetComponent<Rigidbody>().velocity += (target - transform.position).normalized * force;
        }
    }
}
