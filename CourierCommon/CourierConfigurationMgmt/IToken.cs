using System;

namespace Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt
{
    /// <summary>
    /// Login credentials of a user. Implementations are cloneable, so a copy can be handed out.
    /// </summary>
    public interface IToken : ICloneable
    {
        /// <summary>
        /// Unique login in the system.
        /// </summary>
        string Login { get; }

        /// <summary>
        /// Plain password.
        /// </summary>
        string Password { get; }
    }
}
