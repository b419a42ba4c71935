namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// R must implement Result, so every delivered value exposes getStatus and can be checked for
    /// success first.
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {
        /// <summary>
        /// Corresponds to the Java com.google.android.gms.common.api.ResultCallback.onResult() method. Notifies the application that results from
        /// the method have become available.
        ///
        /// When the given result is available, it is delivered to the callback code.
        /// </summary>
        /// <param name="arg_Result_1">An object containing the result. Cannot be null.</param>
        void onResult(R arg_Result_1);
    }
}
