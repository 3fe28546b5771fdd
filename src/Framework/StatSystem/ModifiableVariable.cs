namespace Framework.StatSystem
{
    /// <summary>
    /// What a modifier reads: the base value and the value so far.
    /// </summary>
    public interface ModifiableVariable
    {
        float GetBaseValue();

        float GetCurrentValue();
    }
}
