/*
 * Carries one badge record: facility and badge number, holder names, dates, access group and
 * category numbers as short arrays, partition ids as strings, and int-coded values such as
 * Enabled. The nullable dates and ints can be left unset.
 */
using System;

namespace VelriRex.KnownObjects.API
{
	[Serializable]
	public class BadgeInfo
	{
		public int Facility { get; set; }
		public long Badge { get; set; }

		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string MI { get; set; }

		public int Enabled { get; set; }

		public string VehicleMake { get; set; }

		public DateTime? ActvDate { get; set; }
		public DateTime? ExprDate { get; set; }

		public short[] AGNos { get; set; }

		public int Operation { get; set; }
		public Guid PersonId { get; set; }

		public int PIN { get; set; }

		public int Track { get; set; }
		public int Escort { get; set; }
		public int UseCount { get; set; }

		public int Embossed { get; set; }
		public string SSN { get; set; }
		public string DepartmentName { get; set; }
		public DateTime? DOB { get; set; }
		public int? InitLoad { get; set; }
		public int? Resident { get; set; }
		public string Location { get; set; }
		public string CompanyName { get; set; }
		public string License { get; set; }

		public short[] BCategories { get; set; }
		public string[] PartitionIds { get; set; }
	}

	/// <summary>
	/// Adds NewFacility and NewBadge beside the inherited Facility and Badge, so one object holds
	/// two facility/badge pairs.
	/// </summary>
	public class UpdateBadgeInfo : BadgeInfo
	{
		public int NewFacility { get; set; }
		public long NewBadge { get; set; }
	}
}
