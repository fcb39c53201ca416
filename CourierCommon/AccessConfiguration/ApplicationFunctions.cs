namespace Garnebex.Courier.Common.CourierCommon.AccessConfiguration
{
    /// <summary>
    /// Function of a Courier application. The value equals the ID of the function's database row,
    /// so values other than the named one come from stored data through a cast.
    /// </summary>
    public enum ApplicationFunctions
    {
        /// <summary>
        /// No function: the value of a function that is not stored yet (ID 0).
        /// </summary>
        Unspecified = 0
    }
}
