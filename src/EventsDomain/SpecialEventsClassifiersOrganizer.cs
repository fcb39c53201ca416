/*
 * Groups event classifiers by situation into nine display groups. As in
 * PairEventsClassifiersOrganizer, the constructor creates each group once and lists it in
 * eventClassifierGroups. GetEventsClassifiersGroupBy returns those instances, and
 * EventClassifierGroups sorts them by OrderIndex on every read. Here many types, such as
 * SbrosTrevogi, NeispravnostVosstanovlena and the SnjatieSOhrany types, fall into
 * prochieEventsClassifiersGroup.
 */
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommon.Events;
using Castle.Core;
using System.ComponentModel;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	[Description("По ситуациям")]
	public class SpecialEventsClassifiersOrganizer : EventsClassifiersOrganizerBase
	{
		#region Логгер

		/// <summary>
		/// One logger is shared by all instances and is named after this class through the static
		/// initializer's declaring type.
		/// </summary>
		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#endregion Логгер

		/// <summary>
		/// Unlike PairEventsClassifiersOrganizer, there are no ohrana, licenzija or audit group
		/// fields; the types those groups would hold map to prochieEventsClassifiersGroup.
		/// </summary>
		private readonly EventsClassifiersGroup trevogaEventsClassifiersGroup;
		private readonly EventsClassifiersGroup pogarEventsClassifiersGroup;
		private readonly EventsClassifiersGroup svjazEventsClassifiersGroup;
		private readonly EventsClassifiersGroup neisprEventsClassifiersGroup;
		private readonly EventsClassifiersGroup deviceStateEventsClassifiersGroup;
		private readonly EventsClassifiersGroup tehTrevogaEventsClassifiersGroup;
		private readonly EventsClassifiersGroup prochieEventsClassifiersGroup;
		private readonly EventsClassifiersGroup fireAttantionClassifiersGroup;
		private readonly EventsClassifiersGroup maintenenceClassifiersGroup;

		/// <summary>
		/// Receives all nine groups; OrderIndex, not the add order, decides how they are listed.
		/// </summary>
		private readonly IList<EventsClassifiersGroup> eventClassifierGroups = new List<EventsClassifiersGroup>();
		public SpecialEventsClassifiersOrganizer()
		{
			maintenenceClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Регламентные работы",
				Description = "Объединяет события по классификаторам, связанным с началом регламентных работ",
				OrderIndex = 0
			};
			// The OrderIndex values 0, 1, 10, 15, 20, 30, 35, 40 and 70 are all distinct, so the
			// sorted order is fixed, with maintenenceClassifiersGroup first and
			// prochieEventsClassifiersGroup last.
			pogarEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Пожары, пожарные внимания",
				Description = "Объединяет события по классификаторам, связанным с пожарами",
				OrderIndex = 1
			};
			trevogaEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Тревоги",
				Description = "Объединяет события по классификаторам, связанным с тревогами",
				OrderIndex = 10
			};
			svjazEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Потери связи",
				Description = "Объединяет события по классификаторам, отражающим состояние связи",
				OrderIndex = 20
			};
			neisprEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Неисправности",
				Description = "Объединяет события по классификаторам, связанным с неисправностями",
				OrderIndex = 30
			};

			deviceStateEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Состояние прибора",
				Description = "Объединяет события по классификаторам, связанным с состоянием прибора (корпус, радиоканал и др.)",
				OrderIndex = 35
			};

			tehTrevogaEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Технологические тревоги",
				Description = "Объединяет события по классификаторам, связанным с технологическими тревогами",
				OrderIndex = 40
			};
			prochieEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Прочие события (в т.ч. сбросы тревог всех типов)",
				Description = "Объединяет события по классификаторам, не вошедщим в другие группы",
				OrderIndex = 70
			};
			// OrderIndex 15 places it between trevogaEventsClassifiersGroup and
			// svjazEventsClassifiersGroup.
			fireAttantionClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Пожарное внимание",
				Description = "Объединяет события по классификаторам, связанным с пожарным вниманием",
				OrderIndex = 15
			};

			eventClassifierGroups.Add(pogarEventsClassifiersGroup);
			eventClassifierGroups.Add(trevogaEventsClassifiersGroup);
			eventClassifierGroups.Add(svjazEventsClassifiersGroup);
			eventClassifierGroups.Add(neisprEventsClassifiersGroup);
			eventClassifierGroups.Add(deviceStateEventsClassifiersGroup);
			eventClassifierGroups.Add(tehTrevogaEventsClassifiersGroup);
			eventClassifierGroups.Add(prochieEventsClassifiersGroup);
			eventClassifierGroups.Add(fireAttantionClassifiersGroup);
			eventClassifierGroups.Add(maintenenceClassifiersGroup);
		}

		/// <summary>
		/// The cast has no range check, so any int reaches the switch and undefined values take the
		/// default branch.
		/// </summary>
		public override EventsClassifiersGroup GetEventsClassifiersGroupBy(int classifierType)
		{
			switch((EventsClassifierTypes)classifierType)
			{
				case EventsClassifierTypes.Pojar:
					return pogarEventsClassifiersGroup;
				case EventsClassifierTypes.InfoPojar:
					return prochieEventsClassifiersGroup;
				case EventsClassifierTypes.Trevoga:
					return trevogaEventsClassifiersGroup;
				// SbrosPojara goes to prochieEventsClassifiersGroup here, whereas
				// PairEventsClassifiersOrganizer keeps it with Pojar.
				case EventsClassifierTypes.SbrosPojara:
					return prochieEventsClassifiersGroup;
				case EventsClassifierTypes.SvjazSPultomNJ:
					return svjazEventsClassifiersGroup;
				// Only SvjazSPultomNJ gets its own group; SvjazSPultomVJ is folded into
				// prochieEventsClassifiersGroup.
				case EventsClassifierTypes.SvjazSPultomVJ:
					return prochieEventsClassifiersGroup;
				// Neispravnost alone goes to neisprEventsClassifiersGroup; the KanalSostojanie
				// types are handled further down.
				case EventsClassifierTypes.Neispravnost:
					return neisprEventsClassifiersGroup;
				case EventsClassifierTypes.NeispravnostVosstanovlena:
					return prochieEventsClassifiersGroup;
				case EventsClassifierTypes.SbrosTrevogi:
					return prochieEventsClassifiersGroup;
				case EventsClassifierTypes.InfoSbrosTrevogi:
					return prochieEventsClassifiersGroup;
				case EventsClassifierTypes.PostanovkaNaOhranu:
				case EventsClassifierTypes.SnjatieSOhrany:
				case EventsClassifierTypes.SnjatieSOhranyPoPinkodu:
				case EventsClassifierTypes.SnjatieSOhranyPoTrevoge:
				case EventsClassifierTypes.SnjatieSOhranyNeoIzvestnym:
				case EventsClassifierTypes.SnjatieSOhranyPKPoTrevoge:
					return prochieEventsClassifiersGroup;
				// TehTrevoga has its own group, while TehSbrosTrevogi just below goes to
				// prochieEventsClassifiersGroup.
				case EventsClassifierTypes.TehTrevoga:
					return tehTrevogaEventsClassifiersGroup;
				case EventsClassifierTypes.TehSbrosTrevogi:
					return prochieEventsClassifiersGroup;
				case EventsClassifierTypes.InfoViewMessage:
					return prochieEventsClassifiersGroup;
				case EventsClassifierTypes.InfoCommon:
				case EventsClassifierTypes.InfoLicenseAlarm:
				case EventsClassifierTypes.InfoLicenseEnd:
					return prochieEventsClassifiersGroup;
				case EventsClassifierTypes.InfoPojarnoeVnimanie:
				case EventsClassifierTypes.Pojarnoevnimanie:
					return fireAttantionClassifiersGroup;
				// Unlike in PairEventsClassifiersOrganizer, the Korpus types and
				// InfoSostojaniePoverki go to prochieEventsClassifiersGroup, not
				// deviceStateEventsClassifiersGroup.
				case EventsClassifierTypes.KorpusNormal:
				case EventsClassifierTypes.InfoKorpusTamper:
				case EventsClassifierTypes.KorpusTamperRostra:
				case EventsClassifierTypes.KorpusTamperObshij:
				case EventsClassifierTypes.InfoSostojaniePoverki:
					return prochieEventsClassifiersGroup;
				// The five KanalSostojanie types make up deviceStateEventsClassifiersGroup here,
				// while PairEventsClassifiersOrganizer sends them to neisprEventsClassifiersGroup.
				case EventsClassifierTypes.KanalSostojanieAlternative:
				case EventsClassifierTypes.KanalSostojanieBased:
				case EventsClassifierTypes.KanalSostojanieSlave:
				case EventsClassifierTypes.KanalSostojanieRepeater:
				case EventsClassifierTypes.KanalSostojanieTestReport:
					return deviceStateEventsClassifiersGroup;
				case EventsClassifierTypes.NachaloRabot:
				case EventsClassifierTypes.OkonchaniyeRabot:
					return maintenenceClassifiersGroup;
				// Logs the raw number at error level and falls back to
				// prochieEventsClassifiersGroup, so an unknown type is still grouped rather than
				// rejected.
				default:
					Log.ErrorFormat("Неизвестный классификатор: {0}", classifierType);
					return prochieEventsClassifiersGroup;	
			}
		}

		public override IEnumerable<EventsClassifiersGroup> EventClassifierGroups
		{
			get
			{
				// OrderBy is deferred, so the list is sorted anew on each enumeration and reflects
				// any changed OrderIndex.
				return eventClassifierGroups.OrderBy(group => group.OrderIndex);
			}
		}
	}
}
