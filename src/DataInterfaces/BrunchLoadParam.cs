/*
 * Int enum that IAbstractDeviceDao branch queries take, with values 0, 1 and 2.
 */
namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public enum BrunchLoadParam
    {
        LoadInternal,
        LoadExternal,
        LoadAll
    }
}
