/*
 * Usage-tracking categories passed with an event to Track; each value is its implicit position,
 * counting from zero.
 */
namespace CamtasiaGeneration.Analytics
{
    /// <summary>
    /// Note: Any changes made to the <see cref="AnalyticsCategoryTypes"/> enum must also be intentionally copied over
    ///       into the unmanaged D&shy;3&shy;W&nbsp;interop's <code>tscRecStudioMetrics::FamilyId</code> enumeration.
    /// </summary>
    /// <remarks>
    ///       Additionally, any changes made to the <see cref="AnalyticsCategoryTypes"/> enum's valid values must also 
    ///         be intentionally copied over into the managed and unmanaged <code>CATEGORY_NAMES[]</code> string arrays.
    /// </remarks>
    public enum AnalyticsCategoryTypes
    {
        /// <summary>
        /// Project_Exports is 0, Publishing is 1 and so on, so reordering shifts every later value.
        /// </summary>
        Project_Exports,
        Publishing,
        SmartPlayer,
        Recording,
        Project,
        Project_Artifacts,
        Editing,
        Project_Imports,
        Media_Imports,
        Conversion,
        D3D11_Driver_Type,
        Preview_Renderer,
        Licensing,
        Exporter,
        Home,
        RecorderFlyOut,
        /// <summary>
        /// Kept last so its value, 16, equals the count of real categories before it; new
        /// categories belong above it.
        /// </summary>
        CATEGORY_NAMES_INTEGRITY_ANCHOR
    }
}
