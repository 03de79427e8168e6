/*
 * Holds panel and category number arrays with a value and count condition to set.
 */
using System;

namespace VelriRex.KnownObjects.API
{
	[Serializable()]
	public class CategoryPresetControl
	{
		public int[] PanelNo { get; set; }
		public int[] CategoryNo { get; set; }

		public int SetToValue { get; set; }
		public int SetCatCountCondition { get; set; }
	}
}
