/*
 * Creates each DAO from an NHibernate session that the caller passes in, so a session has to be
 * obtained before any DAO is requested. Most getters take an ISession. Only GetEntityStatesDao and
 * GetEventDao also have overloads for an IStatelessSession. The factory implements ICloneable,
 * whose Clone returns object, so callers cast the copy back to IDaoFactory.
 */
using System;
using NHibernate;

// ReSharper disable once CheckNamespace
namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IDaoFactory : ICloneable
    {
        IUserPreferencesDao GetUserPreferencesDao(ISession session);
        IRightsDao GetRightsDao(ISession session);
        IStoredTokenDao GetStoredTokenDao(ISession session);
        ICellEntityDao GetCellEntityDao(ISession session);
        IReferenceBooksDao GetReferenceBooksDao(ISession session);
        IColumnEntityDao GetColumnEntityDao(ISession session);
        IRowEntityDao GetRowEntityDao(ISession session);
        IRawEventDao GetRawEventDao(ISession session);
        IHumanDao GetHumanDao(ISession session);
        ILinksDescriptionDao GetLinksDescriptionDao(ISession session);
        IAbstractDeviceDao GetAbstractDeviceDao(ISession session);
        IEntityDao GetEntityDao(ISession session);
        IAppRegistrationDao GetAppRegistrationDao(ISession session);
        IEventDescriptionDao GetEventDescriptionDao(ISession session);
        IEventReactionDao GetEventReactionDao(ISession session);
        IEntityStatesDao GetEntityStatesDao(ISession session);
        /// <summary>
        /// NHibernate stateless sessions keep no first-level cache and do no lazy loading, so
        /// objects read through this overload are not tracked by the session.
        /// </summary>
        IEntityStatesDao GetEntityStatesDao(IStatelessSession session);
        IEventDao GetEventDao(ISession session);
        IEventDao GetEventDao(IStatelessSession session);
        IDefaultRowsToEntityDao GetDefaultRowsToEntityDao(ISession session);
        IRelationsDao GetRelationsDao(ISession session);
        IDevicesTypesDao GetDevicesTypesDao(ISession session);
        ITemporaryTableFilterDao GetTemporaryTableFilterDao(ISession session);
        IRoleDao GetRoleDao(ISession session);
        ICredentialDao GetCredentialDao(ISession session);
        ISessionTokenDao GetSessionTokenDao(ISession session);
        ICloudReportDao GetCloudReportDao(ISession session);
    }
}
