/*
 * Groups a panel, reader, area and partition with a list of BadgeObj entries used as a filter.
 */
using System;
using System.Collections.Generic;

namespace VelriRex.KnownObjects.API
{
	[Serializable()]
	public class InListFilterParam
	{
		public int PanelNo { get; set; }
		public int ReaderNo { get; set; }

		public List<BadgeObj> BadgeList { get; set; }

		public int AreaNo { get; set; }
		public Guid PartitionId { get; set; }
	}
}
