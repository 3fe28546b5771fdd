/*
 * A stat's contract: modifiers are added and listed, and one value is read.
 */
namespace Framework.StatSystem
{
    using System.Collections.Generic;

    public interface Statlike
    {
        void AddModifier(Modifierlike modifier);

        List<Modifierlike> GetModifiers();

        float GetValue();
    }
}
