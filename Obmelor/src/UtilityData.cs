using System.Data;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Messaging;

/// <summary>Settings of the installation that the web pages read from the database.</summary>
public static class UtilityData
{
    /// <summary>True when a workstation runs the software elevator controller (SoftwareElevCtrl = 1).</summary>
    public static bool HasConfiguredSoftwareElevCtrl()
    {
        DataSet ds = ClientData.SqlQuery("SELECT COUNT(*) AS CNT FROM WorkStationSettings where SoftwareElevCtrl = 1");
        return MiscUtils.GotData(ds) && MiscUtils.CheckIntNull("CNT", ds.Tables[0].Rows[0]) > 0;
    }

    /// <summary>Tells the services that a privacy deletion has started (coded message 200001, "*"), as the workstation's personnel screen does.</summary>
    public static void NotifyPrivacyDeletion()
    {
        caCodedMessageData notice = new caCodedMessageData();
        notice.CodedMessageId = KnownConstants.CodedMessagePrivacyUpdate;
        notice.CodedMessageStr = "*";
        SubscriberObject subscriber = new SubscriberObject("CardAccessWeb_Personnel");
        subscriber.Active = true;
        subscriber.SendToServer(MessageIds.BroadcastAll, "", notice);
        subscriber.Active = false;
    }
}
