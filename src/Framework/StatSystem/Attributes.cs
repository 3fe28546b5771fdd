/*
 * Holds an actor's stats in a dictionary keyed by StatType.Id, along with a list of active stat
 * effects. InnerAwake registers four default stats and hooks the SendModifier and ApplyStatEffect
 * actions. InnerStart then sends ExposeAttributes to the actor itself, once the dictionary exists.
 * Each frame, every stored effect gets Update in the order it was added.
 */
namespace Framework.StatSystem
{
    using Framework.Entities;
    using InteractionSystem;
    using System.Collections.Generic;
    using Assets.Framework.Classes.Experiments;
    using UnityEngine;

    [AddComponentMenu("Scripts/Framework/Actor Components/Base/Attributes")]
    public class Attributes : CoreBehaviour
    {
        public Dictionary<StatType.Id, Statlike> stats;
        public List<StatEffect> statEffects;

        /// <summary>
        /// A missing id does not throw. It returns a fresh unnamed Stat with base 1 that is not
        /// stored, so modifiers added to it are lost.
        /// </summary>
        public Statlike GetStat(StatType.Id id)
        {
            if (!stats.ContainsKey(id))
            {
                return new Stat(1);
            }
            return stats[id];
        }

        public Statlike GetStat(StatType.Id id, float defaultValue)
        {
            if (!stats.ContainsKey(id))
            {
                return new Stat(defaultValue);
            }
            return stats[id];
        }

        /// <summary>
        /// Tries id first, then fallbackId, then a new unstored Stat with defaultValue. For
        /// example, when only the fallback is present, the fallback's own stat object is returned.
        /// </summary>
        public Statlike GetStat(StatType.Id id, StatType.Id fallbackId, float defaultValue)
        {
            if (!stats.ContainsKey(id))
            {
                if (!stats.ContainsKey(fallbackId))
                {
                    return new Stat(defaultValue);
                }
                return stats[fallbackId];
            }
            return stats[id];
        }

        protected override void InnerAwake()
        {
            stats = new Dictionary<StatType.Id, Statlike>();
            stats.Add(StatType.Example, new Stat("Example", 5.0f));
            stats.Add(StatType.WalkSpeed, new Stat("Walk Speed", 1.0f));
            stats.Add(StatType.JumpHeight, new Stat("Jump Height", 1.0f));
            stats.Add(StatType.MaxJumpCount, new Stat("Jump Count", 1.0f));

            statEffects = new List<StatEffect>();


            AddActionHandler<SendModifier>(ApplyModifier);
            AddActionHandler<ApplyStatEffect>(AddStatEffect);
        }

        protected override void InnerStart()
        {
            SelfInteract(new ExposeAttributes(this));
        }

        protected override void InnerUpdate()
        {
            for (int i = 0; i < statEffects.Count; i++)
            {
                statEffects[i].Update();
            }
        }



        /// <summary>
        /// The stat id must be one registered in InnerAwake, because the dictionary indexer throws
        /// KeyNotFoundException for any other id.
        /// </summary>
        void ApplyModifier(SendModifier action)
        {
            stats[action.GetStatId()].AddModifier(action.GetModifier());
        }

        /// <summary>
        /// The effect is stored before Apply runs, so it is also updated from the next InnerUpdate
        /// onward.
        /// </summary>
        void AddStatEffect(ApplyStatEffect action)
        {
            statEffects.Add(action.GetStatEffect());

            action.GetStatEffect().Apply(this);
        }
    }
}
