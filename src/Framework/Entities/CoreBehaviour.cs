namespace Framework.Entities
{
    using System;
    using System.Collections.Generic;
    using Framework.Extensions;
    using Framework.InteractionSystem;
    using Framework.Sharing;
    using UnityEngine;

    /// <summary>
    /// Base of every game component. Unity's Awake, Start and Update run the Inner methods, and an
    /// action reaches the handlers a component added for its type.
    /// </summary>
    public abstract class CoreBehaviour : MonoBehaviour
    {
        private readonly Dictionary<Type, List<ActionHandler>> handlers = new Dictionary<Type, List<ActionHandler>>();

        protected void Awake()
        {
            InnerAwake();
        }

        protected void Start()
        {
            InnerStart();
        }

        protected void Update()
        {
            InnerUpdate();
        }

        protected abstract void InnerAwake();

        protected virtual void InnerStart()
        {
        }

        protected virtual void InnerUpdate()
        {
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        protected void AddActionHandler<ActionType>(Action<ActionType> handler) where ActionType : CoreAction
        {
            if (!handlers.ContainsKey(typeof(ActionType)))
            {
                handlers.Add(typeof(ActionType), new List<ActionHandler>());
            }
            handlers[typeof(ActionType)].Add(action => handler((ActionType)action));
        }

        /// <summary>
        /// Subscribes on the mediator as well, so announced actions of the type reach the handler.
        /// </summary>
        protected void AddGlobalActionHandler<ActionType>(CoreBehaviour subscriber, Action<ActionType> handler) where ActionType : CoreAction
        {
            ServiceLocator<ActionMediator, NullActionMediator>.Get().Subscribe<ActionType>(subscriber);
            subscriber.AddActionHandler(handler);
        }

        /// <summary>
        /// Every CoreBehaviour on this GameObject runs its handlers for the action.
        /// </summary>
        public void Interact(CoreAction action)
        {
            gameObject.Interact(action);
        }

        protected void SelfInteract(CoreAction action)
        {
            Interact(action);
        }

        protected void Announce(CoreAction action)
        {
            ServiceLocator<ActionMediator, NullActionMediator>.Get().Announce(action);
        }

        /// <summary>
        /// Runs this component's own handlers for the action's type.
        /// </summary>
        internal void Handle(CoreAction action)
        {
            List<ActionHandler> typeHandlers;
            if (handlers.TryGetValue(action.GetType(), out typeHandlers))
            {
                foreach (var handler in typeHandlers.ToArray())
                {
                    handler(action);
                }
            }
        }
    }
}
