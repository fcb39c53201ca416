namespace Garnebex.Courier.Common.CourierCommon.Addresses
{
    /// <summary>
    /// Type of a Courier application. The value is stored as an int, in permission strings and in
    /// the database, so values other than the named ones come from stored data through a cast.
    /// </summary>
    public enum CourierApplicationTypes
    {
        /// <summary>
        /// No particular application: the type of the default permission "0:0:LOCALHOST".
        /// </summary>
        Unspecified = 0
    }
}
