/*
 * Computes a float stat by starting from a base value and passing it through an ordered chain of
 * modifiers. An optional parent stat's modifiers run before this stat's own. GetValue rebuilds the
 * result on every call and caches it in currentValue, which GetCurrentValue returns without
 * recomputing and which stays 0 until GetValue first runs. The implicit conversions let a Stat be
 * used directly as a float or an int.
 */
namespace Framework.StatSystem
{
    using System;
    using System.Collections.Generic;

    [System.Serializable]
    public class Stat : ModifiableVariable, Statlike
    {
        private string name;
        private float baseValue;
        private float currentValue;
        private List<Modifierlike> modifiers;
        private Statlike superstat;

        /// <summary>
        /// Leaves name null; only the two-argument constructor sets it.
        /// </summary>
        public Stat(float value)
        {
            baseValue = value;
            modifiers = new List<Modifierlike>();
        }

        public Stat(string name, float value) : this(value)
        {
            this.name = name;
        }

        public string GetName()
        {
            return name;
        }

        /// <summary>
        /// Only a direct self-reference is rejected; a longer cycle through other stats is not
        /// checked.
        /// </summary>
        public void SetSuperstat(Statlike superstat)
        {
            if (superstat == this)
            {
                throw new ArgumentException("Superstat is the same as stat it was passed into, will cause an infinite loop!");
            }
            this.superstat = superstat;
        }

        public void AddModifier(Modifierlike modifier)
        {
            modifiers.Add(modifier);
        }

        public void RemoveModifier(Modifierlike modifier)
        {
            modifiers.Remove(modifier);
        }

        /// <summary>
        /// Removes only the first modifier whose runtime type is exactly ModifierType, not a
        /// subclass, and whose strength is equal by exact float comparison. If nothing matches, the
        /// list is left unchanged.
        /// </summary>
        public void RemoveModifier<ModifierType>(float strength) where ModifierType : Modifierlike
        {
            for (int i = 0; i < modifiers.Count; i++)
            {
                if(modifiers[i].GetType() == typeof(ModifierType) && modifiers[i].GetStrength() == strength)
                {
                    modifiers.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns a new list with the parent's modifiers first, so changing it does not change
        /// this stat.
        /// </summary>
        public List<Modifierlike> GetModifiers()
        {
            var list = new List<Modifierlike>();
            if (superstat != null) list.AddRange(superstat.GetModifiers());
            list.AddRange(modifiers);
            return list;
        }

        public float GetBaseValue() { return baseValue; }

        public float GetCurrentValue() { return currentValue; }

        /// <summary>
        /// currentValue is written before each Apply, so a modifier that reads GetCurrentValue sees
        /// the running result. For example, with base 2, modifiers returning value+3 and then
        /// value*2 give 10; in the reverse order they give 7.
        /// </summary>
        public float GetValue()
        {
            currentValue = baseValue;
            
            if (superstat != null)
            {
                for (int i = 0; i < superstat.GetModifiers().Count; i++)
                {
                    currentValue = superstat.GetModifiers()[i].Apply(this);
                }
            }

            for (int i = 0; i < modifiers.Count; i++)
            {
                currentValue = modifiers[i].Apply(this);
            }
            return currentValue;
        }

        public static implicit operator float(Stat self)
        {
            return self.GetValue();
        }

        /// <summary>
        /// Truncates toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
        /// </summary>
        public static implicit operator int(Stat self)
        {
            return (int)self.GetValue();
        }

    }
}
