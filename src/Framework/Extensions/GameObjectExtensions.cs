namespace Framework.Extensions
{
    using Framework.Entities;
    using UnityEngine;

    public static class GameObjectExtensions
    {
        /// <summary>
        /// Every CoreBehaviour on the object runs its handlers for the action.
        /// </summary>
        public static void Interact(this GameObject gameObject, CoreAction action)
        {
            foreach (var behaviour in gameObject.GetComponents<CoreBehaviour>())
            {
                behaviour.Handle(action);
            }
        }
    }
}
