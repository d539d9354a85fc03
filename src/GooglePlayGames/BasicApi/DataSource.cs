namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Data sources for reading data (e.g. achievements, events, etc.).
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Try cache first, then network if fail.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Attempt to read only from the server.
        /// </summary>
        ReadNetworkOnly = 1,
    }
}
