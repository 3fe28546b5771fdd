namespace Project.Effects {

    using Framework.Entities;
    using Framework.Utility;
    using UnityEngine;

    /// <summary>
    ///     Note sprite that rises and fades out.
    /// </summary>
    public class SongNoteEffect : CoreBehaviour
    {
        /// <summary>
        ///     Lifetime of the note. After the timer finishes, the effect is destroyed.
        /// </summary>
        public float time = 0.5f;
        public float heightMax = 2f;

        private SpriteRenderer renderer;
        /// <summary>
        ///     Timer used to handle the lifetime of the note.
        /// </summary>
        private UnityTimer lifeTimer;

        private Vector3 startLocalPosition;

        protected override void InnerAwake()
        {
            renderer = GetComponent<SpriteRenderer>();
            // time is read in Awake, so it must be set on the prefab rather than after
            // instantiation.
            lifeTimer = new UnityTimer(time, false);
        }
        protected override void InnerStart()
        {
            // Captured in Start, so a position set right after instantiation is the one the note
            // rises from.
            startLocalPosition = transform.localPosition;
        }
        protected override void InnerUpdate()
        {
            lifeTimer.Advance();
            // delta runs from 0 to 1 over the lifetime. At 0.25 of 0.5 it is 0.5, so the note is 1
            // of 2 units up and half transparent.
            float delta = lifeTimer.GetCurrent() / lifeTimer.GetEnd();
            transform.localPosition = startLocalPosition + Vector3.up * delta * heightMax;
            renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, 1f - delta);
            if (lifeTimer.IsComplete())
            {
                Destroy(gameObject);
            }

        }
    }
}
