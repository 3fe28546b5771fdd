namespace Framework.InteractionSystem
{
    using Framework.Entities;
    using Framework.StatSystem;

    /// <summary>
    /// Asks Attributes to add the modifier to the stat with the id.
    /// </summary>
    public class SendModifier : CoreAction
    {
        private StatType.Id statId;
        private Modifierlike modifier;

        public SendModifier(StatType.Id statId, Modifierlike modifier)
        {
            this.statId = statId;
            this.modifier = modifier;
        }

        public StatType.Id GetStatId()
        {
            return statId;
        }

        public Modifierlike GetModifier()
        {
            return modifier;
        }
    }
}
