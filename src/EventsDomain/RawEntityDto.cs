/*
 * Carries display and identity data for one entity that an event refers to. Under IEquatable, two
 * instances count as equal when their Id matches, whatever their other fields hold.
 */
using System;
using Garnebex.Courier.Common.CourierCommon.Events;
using System.Drawing;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	public class RawEntityDto : IEquatable<RawEntityDto>
	{
		public long Id { get; set; }
		public Guid GUID { get; set; }
		public Guid? SystemGuid { get; set; }
		public string Discriminator { get; set; }
		public Type Etype { get; set; }
		public string ObjectTypeString { get; set; }
		public string StrIdent { get; set; }
		public string Number { get; set; }
		public string Description { get; set; }
		public string SelfToString { get; set; }
		public Bitmap Eimage { get; set; }

		public string Url { get; set; }

		public DevicesCategory DeviceCategory { get; set; }

		public long DeviceTypeId { get; set; }

		public EntityConfigurationStatuses ConfigurationStatus { get; set; }

		public long? AssociatedEntityId { get; set; }

		/// <summary>
		/// A null other gives false. Otherwise only Id is compared, so two objects with Id 7 and
		/// different descriptions are equal.
		/// </summary>
		public bool Equals(RawEntityDto other)
		{
			if(other == null)
				return false;

			return Id == other.Id;
		}

		/// <summary>
		/// StrIdent is used only as a test. When it is null or empty, the text is built from Id,
		/// for example "ID = 42"; otherwise SelfToString is returned as it is.
		/// </summary>
		public override string ToString()
		{
			return string.IsNullOrEmpty(StrIdent) ? string.Format("ID = {0}", Id) : SelfToString;
		}
	}
}
