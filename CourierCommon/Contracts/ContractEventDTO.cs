using System;

namespace Garnebex.Courier.Common.CourierCommon.Contracts
{
    /// <summary>
    /// Event exchanged between services, as handed over by the data layer.
    /// </summary>
    [Serializable]
    public class ContractEventDTO
    {
    }
}
