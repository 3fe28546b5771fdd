/*
 * Routing uses the action's exact runtime type, so a subclass action reaches only subscribers of
 * that subclass, in the order they subscribed.
 */
namespace Framework.InteractionSystem
{
    using System;
    using System.Collections.Generic;
    using Framework.Entities;

    /// <summary>
    /// Hands an announced action to every component subscribed to its type, which runs its own
    /// handlers for it.
    /// </summary>
    public class ActionMediator
    {
        private readonly Dictionary<Type, List<CoreBehaviour>> subscribers = new Dictionary<Type, List<CoreBehaviour>>();

        public virtual void Subscribe<ActionType>(CoreBehaviour subscriber) where ActionType : CoreAction
        {
            if (!subscribers.ContainsKey(typeof(ActionType)))
            {
                subscribers.Add(typeof(ActionType), new List<CoreBehaviour>());
            }
            // A duplicate subscription is kept, so that component handles each announcement twice.
            subscribers[typeof(ActionType)].Add(subscriber);
        }

        public virtual void Announce(CoreAction action)
        {
            List<CoreBehaviour> typeSubscribers;
            if (subscribers.TryGetValue(action.GetType(), out typeSubscribers))
            {
                // A copy is iterated, so a handler may subscribe more components without breaking
                // the loop. Those components join from the next announcement.
                foreach (var subscriber in typeSubscribers.ToArray())
                {
                    subscriber.Handle(action);
                }
            }
        }
    }
}
