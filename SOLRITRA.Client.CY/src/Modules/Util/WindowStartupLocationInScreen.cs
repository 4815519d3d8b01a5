namespace SOLRITRA.Client.CY.Modules.Util
{
    /// <summary>
    /// Specifies the window location when it's first shown.
    /// </summary>
    public enum WindowStartupLocationInScreen
    {
        /// <summary>
        /// The window keeps its set position.
        /// </summary>
        Manual,
        /// <summary>
        /// The window is centred on its screen.
        /// </summary>
        CenterScreen
    }
}
