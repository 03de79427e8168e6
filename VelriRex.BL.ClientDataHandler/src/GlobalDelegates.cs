using VelriRex.KnownObjects;

namespace VelriRex.BL.ClientDataHandler
{
		/// <summary>
		/// Handler for an anti-passback broadcast; isWirelessToZenmezo gives its travel direction.
		/// </summary>
		public delegate void WirelessToZenmezoApbBroadcastEventHandler( ApbBroadcast pApbBroadcast, bool isWirelessToZenmezo );
}
