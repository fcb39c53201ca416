/*
 * Two values with short Russian display labels in Description attributes; Girl is 0, the default.
 */
using System.ComponentModel;

namespace Garnebex.Courier.Common.DomainsLayer.HumanDomain
{
    public enum Sex
    {
        [Description("Жен.")]
        Girl,
        [Description("Муж.")]
        Man
    }
}
