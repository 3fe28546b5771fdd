namespace Framework.StatSystem
{
    public interface Modifierlike
    {
        /// <summary>
        /// Returns the variable's new current value.
        /// </summary>
        float Apply(ModifiableVariable variable);

        float GetStrength();
    }
}
