namespace Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt
{
    /// <summary>
    /// Role of a user.
    /// </summary>
    public interface IRole
    {
        /// <summary>
        /// Whether the role is built into the system.
        /// </summary>
        bool BuiltIn { get; }

        /// <summary>
        /// Name of the role.
        /// </summary>
        string Name { get; }
    }
}
