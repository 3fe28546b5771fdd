namespace Project.Sound{

    using Framework.Entities;
    using Framework.Utility;
    using UnityEngine;

    /// <summary>
    ///     Shockwave indicating the radius of sound.
    /// </summary>
    public class SoundRingEffect : CoreBehaviour
    {
        /// <summary>
        ///     Lifetime of the ring. After the timer finishes, the effect is destroyed.
        /// </summary>
        public float time = 0.5f;
        /// <summary>
        /// Extra scale grown over the lifetime. The director sets it to twice the sound range.
        /// </summary>
        public float scale = 5f;

        private SpriteRenderer renderer;
        /// <summary>
        ///     Timeris used to handle the time/lifetime of the shockwave.
        /// </summary>
        private UnityTimer lifeTimer;

        protected override void InnerAwake()
        {
            renderer = GetComponent<SpriteRenderer>();
            // time is read here in Awake. scale is read every Update, so setting it after
            // instantiation still works.
            lifeTimer = new UnityTimer(time, false);
        }

        protected override void InnerUpdate()
        {
            lifeTimer.Advance();
            float delta = lifeTimer.GetCurrent() / lifeTimer.GetEnd();
            // Scale grows from 1 to 1 + scale. Halfway with scale 4 it is 3 and alpha is 0.5.
            transform.localScale = Vector3.one + (Vector3.one * delta * scale);
            renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, 1f - delta);
            if(lifeTimer.IsComplete())
            {
                Destroy(gameObject);
            }

        }
    }
}
