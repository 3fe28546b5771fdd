namespace Framework.Utility
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Counts frame time up to an end. Started complete it is a cooldown that is ready at once;
    /// otherwise it counts from 0.
    /// </summary>
    public class UnityTimer
    {
        private float current;
        private float end;

        public UnityTimer(float end, bool startComplete)
        {
            this.end = end;
            current = startComplete ? end : 0f;
        }

        public void Advance()
        {
            current = Math.Min(current + Time.deltaTime, end);
        }

        public bool IsComplete()
        {
            return current >= end;
        }

        public void Reset()
        {
            current = 0f;
        }

        public float GetCurrent()
        {
            return current;
        }

        public float GetEnd()
        {
            return end;
        }

        public void SetEnd(float end)
        {
            this.end = end;
        }
    }
}
