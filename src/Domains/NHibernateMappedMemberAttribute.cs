using System;

namespace Garnebex.Courier.Common.DomainsLayer.Domains
{
    /// <summary>
    /// Атрибут для идентификации полей, которые не являются <see cref="NHibernateIgnoreMemberAttribute" /> и
    /// маппятся через конфигурационный XML.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class NHibernateMappedMemberAttribute : Attribute
    {
    }
}
