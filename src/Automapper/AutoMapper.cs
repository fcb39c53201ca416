/*
 * Wraps a single process-wide AutoMapper IMapper behind static methods, so callers can map objects
 * without registering type maps first. The static constructor builds the mapper once. It
 * configures the mapper to create missing type maps on demand and not to validate those inline
 * maps. Every Map and DynamicMap overload then forwards to that same instance, so all callers
 * share one configuration and one set of maps.
 */
namespace Garnebex.Courier.Common.DomainsLayer.Automapper
{
    #region Using Directives.

    using System;
    using Castle.Core.Internal;

    #endregion

    public static class AutoMapper
    {
        private static readonly global::AutoMapper.IMapper DynamicMapper;

        static AutoMapper()
        {
            var mappingConfig = new global::AutoMapper.MapperConfiguration(expression =>
            {
                // With this enabled, a map for a source/destination pair that has not been seen
                // before is created on first use instead of failing for a missing map.
                expression.CreateMissingTypeMaps = true;
                // Maps created on demand are not validated, so destination members with no
                // matching source do not make the first mapping call throw.
                expression.ValidateInlineMaps = false;
            });
            DynamicMapper = mappingConfig.CreateMapper();
        }

        public static TDestination Map<TSource, TDestination>(TSource source)
        {
            return DynamicMapper.Map<TSource, TDestination>(source);
        }

        public static TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
        {
            return DynamicMapper.Map(source, destination);
        }

        public static object Map(object source, Type sourceType, Type destinationType)
        {
            return DynamicMapper.Map(source, sourceType, destinationType);
        }

        public static object Map(object source, object destination, Type sourceType, Type destinationType)
        {
            return DynamicMapper.Map(source, destination, sourceType, destinationType);
        }

        /// <summary>
        /// TSource is not passed to the mapper here; the runtime type of source selects the map,
        /// unlike the two-argument generic Map above.
        /// </summary>
        public static TDestination DynamicMap<TSource, TDestination>(TSource source)
        {
            return DynamicMapper.Map<TDestination>(source);
        }

        public static TDestination DynamicMap<TDestination>(object source)
        {
            return DynamicMapper.Map<TDestination>(source);
        }

        /// <summary>
        /// Runs AutoMapper's own validation over the configuration of the shared mapper and throws
        /// if it reports problems.
        /// </summary>
        public static void AssertConfigurationIsValid()
        {
            DynamicMapper.ConfigurationProvider.AssertConfigurationIsValid();
        }
    }
}
