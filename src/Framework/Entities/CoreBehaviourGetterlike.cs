namespace Framework.Entities
{
    /// <summary>
    /// Provides access to components of an entity in a generic way.
    /// </summary>
    public interface CoreBehaviourGetterlike
    {
        /// <summary>
        /// Limited to CoreBehaviour types, so callers get a typed result without casting.
        /// </summary>
        EntityComponentType GetEntityComponent<EntityComponentType>() where EntityComponentType : CoreBehaviour;
    }
}
