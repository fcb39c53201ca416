/*
 * Extends IEntity with a read-write HumanDescription property.
 */
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.HumanDomain
{
    public interface IHuman : IEntity
    {
        HumanDescription Description { get; set; }
    }
}
