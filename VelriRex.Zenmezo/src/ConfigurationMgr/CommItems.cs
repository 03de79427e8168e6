/*
 * Holds one PanelBase reference behind a read-write property that stores any value, including
 * null, without checks.
 */
using VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol;

namespace VelriRex.Zenmezo.ConfigurationMgr
{
	public class CommItems
	{
		private PanelBase _pnl;
		public PanelBase Pnl
		{
			get { return _pnl; }
			set { _pnl = value; }
		}
	}
}
