/*
 * Standalone contract outside IDao, with one parameterless query returning CloudReportDto items.
 */
using System.Collections.Generic;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface ICloudReportDao
    {
        IEnumerable<CloudReportDto> GetEvents();
    }
}
