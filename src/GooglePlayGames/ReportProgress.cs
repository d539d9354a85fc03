namespace GooglePlayGames
{
    using System;

    /// <summary>
    /// Delegate for requests for progress.
    /// </summary>
    internal delegate void ReportProgress(
        string id,
        double progress,
        Action<bool> callback);
}
