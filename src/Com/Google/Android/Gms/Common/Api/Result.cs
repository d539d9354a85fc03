namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// A result of an asynchronous call.
    /// </summary>
    public interface Result
    {
        /// <summary>
        /// Returns the status.
        /// </summary>
        /// <returns>The status.</returns>
        Com.Google.Android.Gms.Common.Api.Status getStatus();
    }

    /// <summary>
    /// A callback that should be executed when a <see cref="Result"/> is ready.
    /// </summary>
    public interface ResultCallback<R> where R: Result
    {
        /// <summary>
        /// Called when the result is ready.
        /// </summary>
        /// <param name="result">Result.</param>
        void onResult(R result);
    }
}
