/*
 * Pairs a server device with its network host name. Equality and hashing depend only on the
 * device, so two DTOs with different HostName values compare equal.
 */
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    /// <summary>
    ///     Сервер
    /// </summary>
    public sealed class ServerDto
    {
        /// <summary>
        ///     Сервер
        /// </summary>
        public AbstractDevice Server { get; set; }

        /// <summary>
        ///    Сетевой адрес сервера.
        /// </summary>
        public string HostName { get; set;}

        #region Переопределения

        private bool Equals(ServerDto other)
        {
            // The static object.Equals treats two null Servers as equal; otherwise the Server's
            // own Equals decides.
            return Equals(Server, other.Server);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires an exact type match, so an object of any other type is unequal.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ServerDto) obj);
        }

        public override int GetHashCode()
        {
            // A null Server hashes to 0, which matches Equals treating all null-server DTOs as
            // equal.
            return Server != null ? Server.GetHashCode() : 0;
        }

        #endregion
    }
}
