using System;

namespace Garnebex.Courier.Common.DomainsLayer.Domains
{
    /// <summary>
    /// Атрибут для идентификации полей, которые не должны маппиться.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class NHibernateIgnoreMemberAttribute : Attribute
    {
    }
}
