namespace OutputCommon.UI
{
    /// <summary>
    /// Enumerator to specify results returned from plugin dialog boxes.
    /// </summary>
    enum PluginDialogResult
    {
        /// <summary>
        /// Dialog box was closed by titlebar or other operating system menus.
        /// </summary>
        DialogClosed,
        /// <summary>
        /// User clicked on the primary button in the interface.
        /// </summary>
        FirstButtonPressed,
        /// <summary>
        /// User clicked on the secondary button in the interface.
        /// </summary>
        SecondButtonPressed,
        /// <summary>
        /// User clicked on the tertiary button in the interface.
        /// </summary>
        ThirdButtonPressed
    }
}
