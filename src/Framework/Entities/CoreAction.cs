namespace Framework.Entities
{
    /// <summary>
    /// Data handed to the handlers of its type, remembering the component that sent it, if any.
    /// </summary>
    public class CoreAction
    {
        private CoreBehaviour sender;

        public CoreAction()
        {
        }

        public CoreAction(CoreBehaviour sender)
        {
            this.sender = sender;
        }

        public CoreBehaviour GetSender()
        {
            return sender;
        }
    }
}
