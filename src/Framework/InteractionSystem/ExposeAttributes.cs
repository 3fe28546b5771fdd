namespace Framework.InteractionSystem
{
    using Framework.Entities;
    using Framework.StatSystem;

    /// <summary>
    /// Tells the other components of an actor where its Attributes are.
    /// </summary>
    public class ExposeAttributes : CoreAction
    {
        public Attributes attributes;

        public ExposeAttributes(Attributes attributes)
        {
            this.attributes = attributes;
        }
    }
}
