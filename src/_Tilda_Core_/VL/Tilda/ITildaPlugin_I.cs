namespace _Tilda_Core_.VL.Tilda
{
    /// <summary>
    /// Contract for editor plugins. Each member returns the plugin itself so that calls can be
    /// chained.
    /// </summary>
    [global::VL.Core.ElementAttribute(PersistentId = "D6ZavFgJRhmQXUfCwV51H2", TracingId = 28802u)]
    public interface ITildaPlugin_I : global::VL.Core.IVLObject
    {
        /// <summary>
        /// Draws the plugin.
        /// </summary>
        /// <param name="Layer_Out">Output layer.</param>
        /// <returns>itself.</returns>
        ITildaPlugin_I Draw(out global::VL.Skia.ILayer Layer_Out);
        /// <summary>
        /// Sets a Editor_R reference.
        /// </summary>
        /// <param name="Editor_In">Editor_R reference input. </param>
        /// <returns>itself.</returns>
        ITildaPlugin_I SetEditorReference(_Tilda_GUI_.VL.Tilda.Editor_R Editor_In);
        /// <summary>
        /// Gets the Editor_R reference.
        /// </summary>
        /// <param name="Editor_Out">Editor_R reference.</param>
        /// <returns>itself.</returns>
        ITildaPlugin_I GetEditorReference(out _Tilda_GUI_.VL.Tilda.Editor_R Editor_Out);
    }
}
