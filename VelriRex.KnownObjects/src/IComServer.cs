namespace VelriRex.KnownObjects
{
    public interface IComServer
    {
        /// <summary>
        /// Sends a badge's new area to other controllers for the given facility; the result is
        /// returned as an untyped object.
        /// </summary>
        object ApbBroadcast(int pFacilityNumber, long pBadgeNumber, int pNewArea);

        object ZenmezoApbBroadcast(ApbBroadcast pApbBroadcast);

        /// <summary>
        /// Overload that also says whether the broadcast travels from wireless to the ZENMEZO side.
        /// </summary>
        object ZenmezoApbBroadcast(ApbBroadcast pApbBroadcast, bool isWirelessToZenmezo);

        object ZenmezoCallBack(int pCluster, string uncName, int pPnlNo, int pOperation, int pKey1, int pKey2, int pKey3,
            long pKey4, int pKey5, bool pIsDelete, bool pSendToAllPanels,
            CommunicationMetadata communicationMetadata);

        string HostUNCName();

        ClientAppType ClientType();
    }

}
