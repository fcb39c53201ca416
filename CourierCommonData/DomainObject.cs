using System;
using NHibernateUtil = global::NHibernate.NHibernateUtil;
using ISession = global::NHibernate.ISession;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Event;

namespace Garnebex.Courier.Common.CourierCommonData
{
    /// <summary>
    /// Base class of the persistent domain objects: identifier, identity-based equality and the
    /// persistence hooks that the data layer's listeners run.
    /// </summary>
    [Serializable]
    public abstract class DomainObject : IDomainObject
    {
        [NonSerialized]
        private int? cachedHashCode;

        /// <summary>
        /// The persistent identifier; 0 while the object is not saved.
        /// </summary>
        public virtual long ID { get; protected set; }

        /// <summary>
        /// True while the object has not been persisted yet (ID is 0).
        /// </summary>
        public virtual bool IsTransient()
        {
            return ID == 0;
        }

        /// <summary>
        /// Same reference, or both persistent with the same real (unproxied) type and equal IDs.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var other = obj as DomainObject;
            if (other == null || IsTransient() || other.IsTransient())
            {
                return false;
            }

            // Proxies are compared by the type of the object behind them; the same real type keeps
            // Equals in step with GetHashCode.
            return ID == other.ID && NHibernateUtil.GetClass(this) == NHibernateUtil.GetClass(other);
        }

        /// <summary>
        /// Transient: the reference hash; persistent: the real type's hash combined with the ID.
        /// The first value is kept, so an object in a hash set keeps its hash once saved.
        /// </summary>
        public override int GetHashCode()
        {
            if (!cachedHashCode.HasValue)
            {
                cachedHashCode = IsTransient()
                    ? base.GetHashCode()
                    : NHibernateUtil.GetClass(this).GetHashCode() ^ ID.GetHashCode();
            }

            return cachedHashCode.Value;
        }

        /// <summary>
        /// Runs <see cref="PreSaveOrUpdateDependences" />; called before the object is saved or updated.
        /// </summary>
        public virtual void OnPreSaveOrUpdateDependences(ISession session, CustomSaveOrAndUpdateEventListenerType listenerType)
        {
            PreSaveOrUpdateDependences(session, listenerType);
        }

        /// <summary>
        /// Runs <see cref="PostSaveOrUpdateDependences" />; called after the object is saved or updated.
        /// </summary>
        public virtual void OnPostSaveOrUpdateDependences(ISession session, CustomSaveOrAndUpdateEventListenerType listenerType)
        {
            PostSaveOrUpdateDependences(session, listenerType);
        }

        /// <summary>
        /// Runs <see cref="PreDeleteDependences" />; called before the object is deleted.
        /// </summary>
        public virtual void OnPreDeleteDependences(ISession session)
        {
            PreDeleteDependences(session);
        }

        /// <summary>
        /// Hook before save or update: saves dependent objects. Does nothing here.
        /// </summary>
        protected virtual void PreSaveOrUpdateDependences(ISession session, CustomSaveOrAndUpdateEventListenerType listenerType)
        {
        }

        /// <summary>
        /// Hook after save or update, when the object has its ID. Does nothing here.
        /// </summary>
        protected virtual void PostSaveOrUpdateDependences(ISession session, CustomSaveOrAndUpdateEventListenerType listenerType)
        {
        }

        /// <summary>
        /// Hook before delete: deletes or detaches dependent objects. Does nothing here.
        /// </summary>
        protected virtual void PreDeleteDependences(ISession session)
        {
        }
    }
}
