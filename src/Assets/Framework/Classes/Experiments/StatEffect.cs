using Framework.StatSystem;

namespace Assets.Framework.Classes.Experiments
{
    /// <summary>
    /// An effect on an actor's stats: applied once when it arrives, then ticked every frame.
    /// </summary>
    public abstract class StatEffect
    {
        public abstract void Apply(Attributes attributes);

        public abstract void Update();
    }
}
