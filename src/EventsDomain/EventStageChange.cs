/*
 * Records one change of an event's stage: the event's id, the kind of change, the user who made it
 * and the moment it happened. The parameterless constructor leaves every field at its default,
 * while the other one fills them and stamps the time itself. GetHashCode folds all four values
 * into one number, and AcceptVisitor hands the object to a visitor.
 */
using Garnebex.Courier.Common.DomainsLayer.Domains;
using System;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
    /// <summary>
    /// Изменение стадии события
    /// </summary>
    [Serializable]
    public class EventStageChange : CourierDomainObject
    {
        [NHibernateMappedMember]
        private long stagedEventId;
        [NHibernateMappedMember]
        private DateTime eventStageChangeTime;
        [NHibernateMappedMember]
        private EventStageChangeTypes eventStageChangeType;
        [NHibernateMappedMember]
        private Human user;

        public virtual long StagedEventId
        {
            get
            {
                return stagedEventId;
            }
            set
            {
                stagedEventId = value;
            }
        }

        public virtual DateTime EventStageChangeTime
        {
            get
            {
                return eventStageChangeTime;
            }
            set
            {
                eventStageChangeTime = value;
            }
        }

        public virtual EventStageChangeTypes EventStageChangeType
        {
            get
            {
                return eventStageChangeType;
            }
            set
            {
                eventStageChangeType = value;
            }
        }

        public virtual Human User
        {
            get
            {
                return user;
            }
            set
            {
                user = value;
            }
        }

        public EventStageChange()
        {

        }

        public EventStageChange(long stagedEventId, EventStageChangeTypes eventStageChangeType, Human user)
        {
            this.stagedEventId = stagedEventId;
            // The time is not a parameter; it is read from the local clock, so it marks when this
            // object was built.
            this.eventStageChangeTime = DateTime.Now;
            this.eventStageChangeType = eventStageChangeType;
            this.user = user;
        }

        /// <summary>
        /// A missing user, as after the parameterless constructor, adds nothing to the hash.
        /// </summary>
        public override int GetHashCode()
        {
            // The id, time and user hashes are shifted by 8, 16 and 24 bits before XOR, and bits
            // pushed past 32 are lost: an id of 0x01000000 shifted by 8 adds nothing. The time is
            // hashed through its round-trip "O" string.
            return (int)(this.eventStageChangeType) ^ ((int)this.stagedEventId << 8) ^ (this.eventStageChangeTime.ToString("O").GetHashCode() << 16) ^ ((this.user == null ? 0 : this.user.GetHashCode()) << 24);
        }

        public override void AcceptVisitor(IVisitor visitor)
        {
            // A null visitor is rejected before any dispatch happens.
            if (visitor == null)
            {
                throw new ArgumentNullException("visitor");
            }

            visitor.Visit(this);
        }
    }
}
