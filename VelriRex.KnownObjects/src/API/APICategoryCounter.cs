using System;

namespace VelriRex.KnownObjects.API
{
	/// <summary>
	/// One category counter of a panel as CategoryCounterOperation writes it.
	/// </summary>
	[Serializable()]
	public class APICategoryCounter
	{
		public int CatNo { get; set; }
		public string Description { get; set; }
		public int LowWater { get; set; }
		public int HiWater { get; set; }
		public bool EventMsg { get; set; }
		public int Priority { get; set; }
		public bool RespReq { get; set; }
	}
}
