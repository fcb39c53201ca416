namespace Garnebex.Courier.Common.DomainsLayer.DevicesDomains
{
    /// <summary>
    /// Расширения <see cref="DevicesTypes" />.
    /// </summary>
    public static class DevicesTypesExtensions
    {
        #region ' Методы '

        #region ' Прочие '

        /// <summary>
        /// Этот тип принадлежит Courier?
        /// </summary>
        /// <param name="devType"><see cref="DevicesTypes" />.</param>
        /// <returns>True - этот тип принадлежит Courier.</returns>
        public static bool IsIntegralGrouppingType(this DevicesTypes devType)
        {
            // A null type counts as not belonging.
            if (devType == null)
            {
                return false;
            }

            // Class: GARNEBEXServer
            // GARNEBEX_ServerService	8123
            // GARNEBEX_DBService	8125
            // GARNEBEX_EventLogService	8126
            // GARNEBEX_CleaningProcedure	8127
            // GARNEBEX_ServerAppPool	8140

            return (devType.ID == 8140L) || (devType.ID == 8123L) || (devType.ID == 8125L)
                   || (devType.ID == 8126L) || (devType.ID == 8127L);
        }

        #endregion

        #endregion
    }
}
