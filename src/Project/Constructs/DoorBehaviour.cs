namespace Project.Constructs
{
    using Framework.Entities;

    /// <summary>
    /// Marks a door: the player touching it leaves for the next level.
    /// </summary>
    public class DoorBehaviour : CoreBehaviour
    {
        protected override void InnerAwake()
        {
        }
    }
}
