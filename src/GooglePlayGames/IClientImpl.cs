namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native.PInvoke;

    /// <summary>
    /// Native client implementation that has the PlatformConfiguration object.
    /// </summary>
    internal interface IClientImpl
    {
        /// <summary>
        /// Creates the platform configuration.
        /// </summary>
        /// <returns>The platform configuration.</returns>
        Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

        /// <summary>
        /// Creates the token client.
        /// </summary>
        /// <returns>The token client.</returns>
        /// <param name="playerId">If set to the player id.</param>
        /// <param name="reset">If the load should happen after a reset.</param>
        TokenClient CreateTokenClient(string playerId, bool reset);

        /// <summary>
        /// Gets the player stats.
        /// </summary>
        /// <param name="callback">Callback.</param>
        void GetPlayerStats(
                System.IntPtr apiClientPtr,
                System.Action<CommonStatusCodes, PlayerStats> callback);
    }
}
