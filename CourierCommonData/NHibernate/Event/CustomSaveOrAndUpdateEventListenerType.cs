namespace Garnebex.Courier.Common.CourierCommonData.NHibernate.Event
{
    /// <summary>
    /// Which save listener runs the persistence hooks.
    /// </summary>
    public enum CustomSaveOrAndUpdateEventListenerType
    {
        /// <summary>
        /// First-time insert.
        /// </summary>
        Insert,

        /// <summary>
        /// Update of a persistent object.
        /// </summary>
        Update,

        /// <summary>
        /// Save or update.
        /// </summary>
        SaveOrUpdate
    }
}
