/*
 * Holds display data for one group of event classifiers; OrderIndex decides its place when
 * organizers sort their groups.
 */
using System.Diagnostics;
using System.Drawing;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	[DebuggerDisplay("{Caption}")]
	public class EventsClassifiersGroup
	{
		public string Caption { get; set; }

		public string Description { get; set; }

		public int OrderIndex { get; set; }

		public Bitmap Icon { get; set; }
	}
}
