/*
 * Turns a FreezeMelody song effect into a timed freeze. It sends ExposeFreeze(true) to its own
 * actor, counts down freezeTime, then sends ExposeFreeze(false).
 */
namespace Project.Actors
{
    using Framework.Entities;
    using Framework.Utility;
    using Project.Player;

    public class SongResponder : CoreBehaviour
    {
        private UnityTimer freezeTimer;


        protected override void InnerAwake()
        {
            AddActionHandler<FreezeMelody.SongEffectAction>(Freeze);
        }

        protected override void InnerUpdate()
        {
            // A null timer means the actor is not frozen.
            if(freezeTimer != null)
            {
                if (!freezeTimer.IsComplete())
                {
                    freezeTimer.Advance();
                }
                // This is checked right after advancing, so the unfreeze happens on the frame the
                // timer completes.
                if(freezeTimer.IsComplete())
                {
                    Interact(new ExposeFreeze(false));
                    freezeTimer.Reset();
                    freezeTimer = null;
                }
            }
        }

        void Freeze(FreezeMelody.SongEffectAction action)
        {
            // A song that arrives during an active freeze is ignored and does not extend it.
            if(freezeTimer == null)
            {
                Interact(new ExposeFreeze(true));
                freezeTimer = new UnityTimer(action.freezeTime, false);
            }
        }

        public class ExposeFreeze : CoreAction
        {
            public bool freeze;
            public ExposeFreeze(bool freeze)
            {
                this.freeze = freeze;
            }
        }
    }
}
