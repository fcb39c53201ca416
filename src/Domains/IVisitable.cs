/*
 * Visitor-pattern hook through which an object accepts an IVisitor.
 */
namespace Garnebex.Courier.Common.DomainsLayer.Domains
{
    public interface IVisitable
    {
        void AcceptVisitor(IVisitor visitor);
    }
}
