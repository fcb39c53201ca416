/*
 * Sets up AutoMapper's static global configuration: the public entry point delegates to one
 * private helper, which calls Mapper.Initialize with a configuration callback.
 */
using AutoMapper;

namespace Garnebex.Courier.Common.DomainsLayer.Automapper
{
    static class AutoMapperConfigurator
    {
        public static void RegisterMappings()
        {
            CreatMapsForISrvDbSynchronizationContract();
        }

        private static void CreatMapsForISrvDbSynchronizationContract()
        {
            Mapper.Initialize(configuration =>
            {

            });
        }
    }
}
