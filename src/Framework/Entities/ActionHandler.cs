namespace Framework.Entities
{
    /// <summary>
    /// Specifies a delegate that takes in an action which can be published to provide a way to send out data in an event-like fashion.
    /// </summary>
    public delegate void ActionHandler(CoreAction action);
}
