namespace Framework.InteractionSystem
{
    using Framework.Entities;

    /// <summary>
    /// Stands in while no mediator is provided: subscriptions and announcements are dropped.
    /// </summary>
    public class NullActionMediator : ActionMediator
    {
        public override void Subscribe<ActionType>(CoreBehaviour subscriber)
        {
        }

        public override void Announce(CoreAction action)
        {
        }
    }
}
