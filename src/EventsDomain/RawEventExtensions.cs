using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommon.Events;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	/// <summary>
	/// Методы расширения для <see cref="RawEvent"/>.
	/// </summary>
	public static class RawEventExtensions
	{
		/// <summary>
		/// Преобразует коллекцию <see cref="RawEventIdentity"/> к удобной структуре <see cref="EventHardwareDescription"/>.
		/// </summary>
		/// <param name="rawEvents">The raw events.</param>
		public static IEnumerable<EventHardwareDescription> GetEventDescriptions(this IEnumerable<RawEventIdentity> rawEvents)
		{
			// The Cast throws InvalidCastException for any element that is not actually a
			// RawEvent.
			return rawEvents.Cast<RawEvent>().GetEventDescriptions();
		}

		/// <summary>
		/// Преобразует коллекцию <see cref="RawEvent"/> к удобной структуре <see cref="EventHardwareDescription"/>.
		/// </summary>
		/// <param name="rawEvents">The raw events.</param>
		public static IEnumerable<EventHardwareDescription> GetEventDescriptions(this IEnumerable<RawEvent> rawEvents)
		{
			// The ToArray forces the conversion now, so later changes to the events are not seen.
			// Null ids become 0 in the result, which reverses the zero-to-null normalisation done
			// in RawEvent.
			return rawEvents.Select(rawEvent =>
				new EventHardwareDescription
				{
					DescriptionId = rawEvent.DescriptionId,
					Id = rawEvent.ID,
					GuardObjectId = rawEvent.GuardObjectId.GetValueOrDefault(),
					AdditionalDescription = rawEvent.AdditionalDescription,
					SourceObjectConfigurationStatus = rawEvent.SourceObjectConfigurationStatus,
					SourceObjectId = rawEvent.SourceObjectId.GetValueOrDefault(),
					HardwareSourceObjectId = rawEvent.HardwareSourceObjectId.GetValueOrDefault(),
					EventTime = rawEvent.Time,
					SourceTime = rawEvent.SourceTime,
					WhoId = rawEvent.WhoId.GetValueOrDefault(),
				}).ToArray();
		}

		/// <summary>
		/// Преобразует событие <see cref="RawEvent"/> к удобной структуре <see cref="EventHardwareDescription"/>.
		/// </summary>
		/// <param name="rawEvent">The raw event.</param>
		public static IEnumerable<EventHardwareDescription> GetEventDescriptions(this RawEvent rawEvent)
		{
			// This wraps a single event so that it goes through the same collection conversion.
			return new[] { rawEvent }.GetEventDescriptions();
		}
	}
}
