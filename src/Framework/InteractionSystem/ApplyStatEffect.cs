namespace Framework.InteractionSystem
{
    using Assets.Framework.Classes.Experiments;
    using Framework.Entities;

    /// <summary>
    /// Asks Attributes to apply the effect and keep ticking it.
    /// </summary>
    public class ApplyStatEffect : CoreAction
    {
        private StatEffect statEffect;

        public ApplyStatEffect(StatEffect statEffect)
        {
            this.statEffect = statEffect;
        }

        public StatEffect GetStatEffect()
        {
            return statEffect;
        }
    }
}
