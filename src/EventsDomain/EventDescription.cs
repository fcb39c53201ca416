using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	/// <summary>
	/// Описание события.
	/// </summary>
	[Serializable]
	public class EventDescription : Domains.CourierDomainObject
	{
		/// <summary>
		/// The four colours are stored as packed ARGB integers so NHibernate can map them as plain
		/// ints. The Color properties below convert on every get and set.
		/// </summary>
		[NHibernateMappedMember]
		private int backgroundColor;
		[NHibernateMappedMember]
		private int foregroundColor;
		[NHibernateMappedMember]
		private int defaultBackgroundColor;
		[NHibernateMappedMember]
		private int defaultForegroundColor;
		private Stream sound;
		private Stream icon;
		private string name;
		private string comment;

		private bool totalWeightComputed;
		private uint totalWeight;

		/// <summary>
		/// Возвращает или устанавливает наименование описания события.
		/// </summary>
		[NHibernateMappedMember]
		public virtual string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// Возвращает или устанавливает комментарий к событию.
		/// </summary>
		[NHibernateMappedMember]
		public virtual string Comment
		{
			get
			{
				return comment;
			}
			set
			{
				comment = value;
			}
		}

		/// <summary>
		/// Возвращает или устанавливает звуковую поддержку события.
		/// </summary>
		[NHibernateMappedMember]
		public virtual byte[] Sound
		{
			get
			{
				if (sound == null)
				{
					return null;
				}
				// The position is rewound before reading so that repeated gets, or a stream left
				// at its end by the setter's Write, still return the whole content.
				sound.Position = 0;

				byte[] buffer = new byte[sound.Length];

				// Разумеется будет все-равно считано sound.Length байт.
				sound.Read(buffer, 0, (int)sound.Length);
				return buffer;
			}
			set
			{
				if (value == null)
				{
					sound = null;
				}
				else
				{
					// The setter copies the bytes into a new stream. Changing the caller's array
					// afterwards does not change the stored sound.
					sound = new MemoryStream(value.Length);
					sound.Write(value, 0, value.Length);
				}
			}
		}

		/// <summary>
		/// Возвращает или устанавливает иконку события.
		/// </summary>
		[NHibernateMappedMember]
		public virtual byte[] Icon
		{
			get
			{
				if (icon == null)
				{
					return null;
				}
				// The same rewind as for Sound applies: the setter's Write leaves the position at
				// the end.
				icon.Position = 0;

				byte[] buffer = new byte[icon.Length];

				// Разумеется будет все-равно считано icon.Length байт.
				icon.Read(buffer, 0, (int)icon.Length);
				return buffer;
			}
			set
			{
				if (value == null)
				{
					icon = null;
				}
				else
				{
					icon = new MemoryStream(value.Length);
					icon.Write(value, 0, value.Length);
				}
			}
		}

		/// <summary>
		/// Возвращает набор классификаторов описания события.
		/// </summary>
		public virtual IEnumerable<EventsClassifier> Classifiers
		{
			get
			{
				// A new wrapper over the live set is built on every call. Adding classifiers must
				// still go through AddClassifier so that the cached weight is reset.
				return new CourierCommonData.Collections.DomainsCollection<EventsClassifier>(classifiersSet);
			}
		}

		/// <summary>
		/// Возвращает или устанавливает цвет фона элемента.
		/// </summary>
		public virtual Color BackgroundColor
		{
			get
			{
				return Color.FromArgb(backgroundColor);
			}
			set
			{
				backgroundColor = value.ToArgb();
			}
		}

		/// <summary>
		/// Возвращает или устанавливает цвет текста элемента.
		/// </summary>
		public virtual Color ForegroundColor
		{
			get
			{
				return Color.FromArgb(foregroundColor);
			}
			set
			{
				foregroundColor = value.ToArgb();
			}
		}


		/// <summary>
		/// Возвращает или устанавливает цвет фона элемента.
		/// </summary>
		public virtual Color DefaultBackgroundColor
		{
			get
			{
				return Color.FromArgb(defaultBackgroundColor);
			}
			set
			{
				defaultBackgroundColor = value.ToArgb();
			}
		}

		/// <summary>
		/// Возвращает или устанавливает цвет текста элемента.
		/// </summary>
		public virtual Color DefaultForegroundColor
		{
			get
			{
				return Color.FromArgb(defaultForegroundColor);
			}
			set
			{
				defaultForegroundColor = value.ToArgb();
			}
		}

		/// <summary>
		/// Возвращает суммарный вес события.
		/// </summary>
		public virtual uint TotalWeight
		{
			get
			{
				if (totalWeightComputed)
				{
					return totalWeight;
				}
				else
				{
					// The weight is a bitwise OR of the classifier weights, not a sum. With powers
					// of two, for example, weights 1, 4 and 4 give 5. The result is cached until
					// AddClassifier resets it.
					totalWeight = classifiersSet.Aggregate<EventsClassifier, uint>(0, (current, eventsClassifier) => current | eventsClassifier.Weight);
					totalWeightComputed = true;

					return totalWeight;
				}
			}
		}

		/// <summary>
		/// The set is exposed to NHibernate directly. If NHibernate refills it, totalWeightComputed
		/// is not reset, so a weight computed before the load can go stale.
		/// </summary>
		[NHibernateMappedMember]
		protected ISet<EventsClassifier> classifiersSet = new HashSet<EventsClassifier>();

		/// <summary>
		/// Добавить классификатор к описанию.
		/// </summary>
		public virtual void AddClassifier(EventsClassifier classifier)
		{
			// A null classifier is ignored silently. A duplicate is not added again by the set,
			// but the cache is still reset.
			if (classifier != null)
			{
				classifiersSet.Add(classifier);
				totalWeightComputed = false;
			}
		}

		#region Overrides

		/// <summary>
		/// Принимает объект-посетитель.
		/// </summary>
		/// <param name="visitor">Принимаемый посетитель.</param>
		/// <remarks>Этот интерфейс предназначен для упрощения сериализации.</remarks>
		public override void AcceptVisitor(IVisitor visitor)
		{
			if (visitor == null)
			{
				throw new ArgumentNullException("visitor");
			}

			visitor.Visit(this);
		}

		/// <summary>
		/// The hash depends only on Name. The StringBuilder turns a null Name into an empty string,
		/// so there is no exception here. Renaming an instance that is already in a hash set
		/// changes its bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return new StringBuilder(Name).ToString().GetHashCode();
		}

		#endregion
	}
}
