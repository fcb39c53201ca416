/*
 * Groups event classifiers into twelve category groups for display. The constructor builds each
 * group once, fixing its caption, description and OrderIndex, and adds all of them to
 * eventClassifierGroups. GetEventsClassifiersGroupBy hands back these same instances, which lets
 * the base Group method collect the classifiers of one category under one key. Types with no case
 * are logged as errors and land in prochieEventsClassifiersGroup. EventClassifierGroups sorts the
 * list by OrderIndex each time it is read.
 */
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommon.Events;
using Castle.Core;
using System.ComponentModel;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	[Description("По категориям")]
	public class PairEventsClassifiersOrganizer : EventsClassifiersOrganizerBase
	{
		#region Логгер

		/// <summary>
		/// One logger is shared by all instances. It is named after the declaring type of the
		/// running static initializer, which is this class.
		/// </summary>
		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#endregion Логгер

		/// <summary>
		/// Each group field is returned by reference from GetEventsClassifiersGroupBy, so the base
		/// Group keys on these exact objects.
		/// </summary>
		private readonly EventsClassifiersGroup trevogaEventsClassifiersGroup;
		private readonly EventsClassifiersGroup pogarEventsClassifiersGroup;
		private readonly EventsClassifiersGroup svjazEventsClassifiersGroup;
		private readonly EventsClassifiersGroup neisprEventsClassifiersGroup;
		private readonly EventsClassifiersGroup deviceStateEventsClassifiersGroup;
		private readonly EventsClassifiersGroup tehTrevogaEventsClassifiersGroup;
		private readonly EventsClassifiersGroup ohranaEventsClassifiersGroup;
		private readonly EventsClassifiersGroup prochieEventsClassifiersGroup;
		private readonly EventsClassifiersGroup licenzijaEventsClassifiersGroup;
		private readonly EventsClassifiersGroup fireAttantionClassifiersGroup;
		private readonly EventsClassifiersGroup auditEventsClassifiersGroup;
		private readonly EventsClassifiersGroup maintenenceClassifiersGroup;

		/// <summary>
		/// Holds all twelve groups in insertion order; that order does not matter because
		/// EventClassifierGroups sorts by OrderIndex.
		/// </summary>
		private readonly IList<EventsClassifiersGroup> eventClassifierGroups = new List<EventsClassifiersGroup>();
		public PairEventsClassifiersOrganizer()
		{
			// The OrderIndex values 0, 1, 10, 15, 20, 30, 35, 40, 50, 60, 65 and 70 are all
			// distinct, so sorting always gives one fixed order, whatever the construction order.
			maintenenceClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Регламентные работы",
				Description = "Объединяет события по классификаторам, связанным с началом и окончанием регламентных работ",
				OrderIndex = 0
			};
			pogarEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Пожары и сбросы",
				Description = "Объединяет события по классификаторам, связанным с пожарами",
				OrderIndex = 1
			};
			trevogaEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Тревоги и сбросы",
				Description = "Объединяет события по классификаторам, связанным с тревогами",
				OrderIndex = 10
			};
			svjazEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Потери/восстановления связи",
				Description = "Объединяет события по классификаторам, отражающим состояние связи",
				OrderIndex = 20
			};
			neisprEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Неисправности и сбросы",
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
				Caption = "Технологические тревоги и сбросы",
				Description = "Объединяет события по классификаторам, связанным с технологическими тревогами",
				OrderIndex = 40
			};
			ohranaEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Взятия/снятия",
				Description = "Объединяет события по классификаторам, связанным с охраной",
				OrderIndex = 50
			};
			licenzijaEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Лицензирование",
				Description = "Объединяет события по классификаторам, связанным с лицензированием",
				OrderIndex = 60
			};
			auditEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Действия операторов",
				Description = "Объединяет события по классификаторам, связанным с аудитом действий операторов",
				OrderIndex = 65
			};
			prochieEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Прочие",
				Description = "Объединяет события по классификаторам, не вошедщим в другие группы",
				OrderIndex = 70
			};
			// Built last but given OrderIndex 15, so it sorts between
			// trevogaEventsClassifiersGroup at 10 and svjazEventsClassifiersGroup at 20.
			fireAttantionClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Пожарное внимание",
				Description = "Объединяет события по классификаторам, связанным с пожарным вниманием",
				OrderIndex = 15
			};

			// The add order differs from the display order: maintenenceClassifiersGroup is added
			// last yet sorts first with OrderIndex 0. A group left out of this list would still be
			// returned by the mapping but would never be listed.
			eventClassifierGroups.Add(pogarEventsClassifiersGroup);
			eventClassifierGroups.Add(trevogaEventsClassifiersGroup);
			eventClassifierGroups.Add(svjazEventsClassifiersGroup);
			eventClassifierGroups.Add(neisprEventsClassifiersGroup);
			eventClassifierGroups.Add(deviceStateEventsClassifiersGroup);
			eventClassifierGroups.Add(tehTrevogaEventsClassifiersGroup);
			eventClassifierGroups.Add(ohranaEventsClassifiersGroup);
			eventClassifierGroups.Add(licenzijaEventsClassifiersGroup);
			eventClassifierGroups.Add(prochieEventsClassifiersGroup);
			eventClassifierGroups.Add(fireAttantionClassifiersGroup);
			eventClassifierGroups.Add(auditEventsClassifiersGroup);
			eventClassifierGroups.Add(maintenenceClassifiersGroup);
		}

		/// <summary>
		/// Casts the number to EventsClassifierTypes without a range check, so any int reaches the
		/// switch and undefined values take the default branch. Several types share one group; for
		/// example, Pojar and SbrosPojara both return pogarEventsClassifiersGroup.
		/// </summary>
		public override EventsClassifiersGroup GetEventsClassifiersGroupBy(int classifierType)
		{
			switch((EventsClassifierTypes)classifierType)
			{
				case EventsClassifierTypes.Pojar:
					return pogarEventsClassifiersGroup;
				// InfoPojar is kept out of pogarEventsClassifiersGroup and sent to
				// prochieEventsClassifiersGroup.
				case EventsClassifierTypes.InfoPojar:
					return prochieEventsClassifiersGroup;
				case EventsClassifierTypes.Trevoga:
					return trevogaEventsClassifiersGroup;
				case EventsClassifierTypes.SbrosPojara:
					return pogarEventsClassifiersGroup;
				case EventsClassifierTypes.SvjazSPultomNJ:
					return svjazEventsClassifiersGroup;
				case EventsClassifierTypes.SvjazSPultomVJ:
					return svjazEventsClassifiersGroup;
				// Neispravnost and these three KanalSostojanie types go to
				// neisprEventsClassifiersGroup, as do the three types in the next block, so all
				// five KanalSostojanie types end up there.
				case EventsClassifierTypes.Neispravnost:
				case EventsClassifierTypes.KanalSostojanieAlternative:
				case EventsClassifierTypes.KanalSostojanieBased:
				case EventsClassifierTypes.KanalSostojanieRepeater:
					return neisprEventsClassifiersGroup;
				case EventsClassifierTypes.NeispravnostVosstanovlena:
				case EventsClassifierTypes.KanalSostojanieSlave:
				case EventsClassifierTypes.KanalSostojanieTestReport:
					return neisprEventsClassifiersGroup;
				// InfoSbrosTrevogi goes to auditEventsClassifiersGroup, while SbrosTrevogi below
				// joins Trevoga in trevogaEventsClassifiersGroup.
				case EventsClassifierTypes.InfoSbrosTrevogi:
					return auditEventsClassifiersGroup;
				case EventsClassifierTypes.SbrosTrevogi:
					return trevogaEventsClassifiersGroup;
				// All six PostanovkaNaOhranu and SnjatieSOhrany types share
				// ohranaEventsClassifiersGroup.
				case EventsClassifierTypes.PostanovkaNaOhranu:
				case EventsClassifierTypes.SnjatieSOhrany:
				case EventsClassifierTypes.SnjatieSOhranyPoPinkodu:
				case EventsClassifierTypes.SnjatieSOhranyPoTrevoge:
				case EventsClassifierTypes.SnjatieSOhranyNeoIzvestnym:
				case EventsClassifierTypes.SnjatieSOhranyPKPoTrevoge:
					return ohranaEventsClassifiersGroup;
				case EventsClassifierTypes.TehTrevoga:
					return tehTrevogaEventsClassifiersGroup;
				case EventsClassifierTypes.TehSbrosTrevogi:
					return tehTrevogaEventsClassifiersGroup;
				case EventsClassifierTypes.InfoViewMessage:
					return prochieEventsClassifiersGroup;
				case EventsClassifierTypes.InfoLicenseAlarm:
				case EventsClassifierTypes.InfoLicenseEnd:
					return licenzijaEventsClassifiersGroup;
				case EventsClassifierTypes.InfoCommon:
					return prochieEventsClassifiersGroup;
				case EventsClassifierTypes.InfoPojarnoeVnimanie:
				case EventsClassifierTypes.Pojarnoevnimanie:
					return fireAttantionClassifiersGroup;
				// KorpusNormal, the three tamper types and InfoSostojaniePoverki map to
				// deviceStateEventsClassifiersGroup.
				case EventsClassifierTypes.KorpusNormal:
				case EventsClassifierTypes.InfoKorpusTamper:
				case EventsClassifierTypes.KorpusTamperRostra:
				case EventsClassifierTypes.KorpusTamperObshij:
				case EventsClassifierTypes.InfoSostojaniePoverki:
					return deviceStateEventsClassifiersGroup;
				case EventsClassifierTypes.NachaloRabot:
				case EventsClassifierTypes.OkonchaniyeRabot:
					return maintenenceClassifiersGroup;
				// Logs the raw number at error level and falls back to
				// prochieEventsClassifiersGroup instead of throwing, so Group still buckets an
				// unknown type. Each such classifier is logged again on every enumeration of the
				// grouping.
				default:
					Log.ErrorFormat("Неизвестный классификатор: {0}", classifierType);
					return prochieEventsClassifiersGroup;
			}
		}

		public override IEnumerable<EventsClassifiersGroup> EventClassifierGroups
		{
			get
			{
				// OrderBy is deferred and re-sorts on each enumeration, so a later change to a
				// group's OrderIndex changes the order that later readers see.
				return eventClassifierGroups.OrderBy(group => group.OrderIndex);
			}
		}
	}
}
