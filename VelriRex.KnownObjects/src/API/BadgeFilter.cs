/*
 * Search criteria for badges. Badge, Facility and the two dates are nullable and can be left null,
 * but AccessGroupNo and CompanyNo are plain ints that default to 0, and the bool flags default to
 * false.
 */
using System;

namespace VelriRex.KnownObjects.API
{
	[Serializable]
	public class BadgeFilter
	{
		public long? Badge { get; set; }
		public int? Facility { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string MiddleName { get; set; }
		public int AccessGroupNo { get; set; }
		public DateTime? ActvDate { get; set; }
		public DateTime? ExprDate { get; set; }
		public bool ExactDateOnlySearch { get; set; }
		public bool ExactDateTimeOnlySearch { get; set; }
		public string CompanyName { get; set; }
		public int CompanyNo { get; set; }

		public Guid PartitionId { get; set; }
		public string UserFieldName { get; set; }
		public string UserFieldValue { get; set; }

		public bool ShowPanelsNo { get; set; }
		public string[] PanelsNo { get; set; }
	}
}
