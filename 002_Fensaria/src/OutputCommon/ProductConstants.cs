namespace OutputCommon
{
    /// <summary>
    /// Defines product name constants for parsing product preferences.
    /// </summary>
    internal static class ProductConstants
    {
        /// <summary>
        /// Lower-case product key matched when parsing product preferences.
        /// </summary>
        public const string CamtasiaProductName = "camtasiastudio";
    }
}
