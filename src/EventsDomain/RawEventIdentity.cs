/*
 * Extends the persisted event type with UopId and, one level down, a mapped EventGuid; each level
 * dispatches itself to visitors under its own type. Two plain DTOs pair classifier ids and list
 * the classifiers of one description.
 */
using System;
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommon.Events;
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	[Serializable]
	public class RawEventIdentity : RawEvent
	{
		#region Члены RawEventIdentity

		/// <summary>
		/// Passing this with the static type RawEventIdentity lets compile-time overload resolution
		/// pick the IVisitor overload for this type rather than the base one.
		/// </summary>
		public override void AcceptVisitor(IVisitor visitor)
		{
			if(visitor == null)
				throw new ArgumentNullException("visitor");
			visitor.Visit(this);
		}

		public long UopId { get; set; }
		#endregion
	}

	[Serializable]
	public class RawEventIdentityGuid : RawEventIdentity
	{
		[NHibernateMappedMember]
		public Guid EventGuid { get; set; }

		/// <summary>
		/// Скопировать все, кроме соответствий событий и их ID и соотвествий событий и их EventGuid
		/// </summary>
		public void CopyDescriptions(IEnumerable<RawEventIdentityGuid> events)
		{
			// A null sequence is ignored, but a null element inside it throws.
			if(events == null)
				return;

			foreach(var ev in events)
			{
				// Only these five values are copied; ids, EventGuid, UopId, SourceTime and the
				// source, guard and who ids stay as they were. AdditionalDescription passes
				// through the target's truncating setter again.
				ev.DescriptionId = DescriptionId;
				ev.Time = Time;
				ev.Stadium = Stadium;
				ev.SourceObjectConfigurationStatus = SourceObjectConfigurationStatus;
				ev.AdditionalDescription = AdditionalDescription;
			}
		}

		#region Члены RawEventIdentityGuid

		public override void AcceptVisitor(IVisitor visitor)
		{
			if(visitor == null)
				throw new ArgumentNullException("visitor");
			visitor.Visit(this);
		}

		#endregion
	}

	public class RawClassifierDto
	{
		public long ClassifierId { get; set; }

		public long? PairClassifierId { get; set; }
	}

	public class RawEventDescriptionDto
	{
		public long Id { get; set; }

		public IEnumerable<RawClassifierDto> Classifiers { get; set; }
	}
}
