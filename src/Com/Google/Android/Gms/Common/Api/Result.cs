namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Serves as the constraint on ResultCallback, so only types implementing it can be delivered
    /// there.
    /// </summary>
    public interface Result
    {
        /// <summary>
        /// Returns a Status object presenting if the method that returns this result was successful or not.
        /// 
        /// Corresponds to Java's com.google.android.gms.common.api.Result.getStatus().
        /// </summary>
        /// <returns>A Status object that represents if the action was successful or of it it failed, bundled with extra results.</returns>
        Status getStatus();
    }
}
