namespace Project.Utility
{
    /// <summary>
    /// Provides fixed Z layers for certain visual elements that need to be layered in a specific fashion for the game to look the way we want it to.
    /// </summary>
    public static class LayerConstants
    {
        /// <summary>
        /// As a const, this is inlined where used; changing it requires recompiling referencing
        /// assemblies.
        /// </summary>
        public const float VisualSoundLayerDepth = -5.0f;
    }
}
