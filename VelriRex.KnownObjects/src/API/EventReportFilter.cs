/*
 * CompanyName starts as an empty string, not null; Badge is optional.
 */
using System;

namespace VelriRex.KnownObjects.API
{
	[Serializable()]
	[CLSCompliant(true)]
	public class EventReportFilter
	{
		public long? Badge { get; set; }
		public string CompanyName { get; set; } = "";
	}
}
