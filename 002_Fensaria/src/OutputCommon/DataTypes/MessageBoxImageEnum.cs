namespace OutputCommon.DataTypes
{
    /// <summary>
    /// Enumerator type to specify what icon appears in a message box.
    /// </summary>
    enum MessageBoxImageEnum
    {
        /// <summary>
        /// No icon.
        /// </summary>
        None,
        /// <summary>
        /// Stop icon.
        /// </summary>
        Error,
        /// <summary>
        /// Question icon.
        /// </summary>
        Question,
        /// <summary>
        /// Exclamation icon.
        /// </summary>
        Warning,
        /// <summary>
        /// Information icon.
        /// </summary>
        Information
    }
}
