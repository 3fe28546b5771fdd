namespace Framework.StatSystem
{
    /// <summary>
    /// The ids of an actor's stats.
    /// </summary>
    public static class StatType
    {
        public class Id
        {
        }

        public static readonly Id Example = new Id();
        public static readonly Id WalkSpeed = new Id();
        public static readonly Id JumpHeight = new Id();
        public static readonly Id MaxJumpCount = new Id();
    }
}
