namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// The Games Stats API.
    /// </summary>
    public interface Stats
    {
        /// <summary>
        /// Get the stats for the signed in player.
        /// </summary>
        /// <returns>The player stats.</returns>
        /// <param name="client">Client.</param>
        /// <param name="forceReload">If set, force a reload.</param>
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject>
        loadPlayerStats(
            Com.Google.Android.Gms.Common.Api.GoogleApiClient client,
            bool forceReload);
    }

    /// <summary>
    /// Represents result of loading a player's statistics.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult :
        Com.Google.Android.Gms.Common.Api.Result
    {
        /// <summary>
        /// Gets the player stats.
        /// </summary>
        /// <returns>The player stats.</returns>
        PlayerStats getPlayerStats();
    }
}
