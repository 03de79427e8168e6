/*
 * Fetches recent alarm-response events for a badge, facility, panel and category through
 * ClientData.ShowEvents and appends the returned table to the caller's DataSet; Dispose has
 * nothing to release.
 */
using System;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.Mapping.Facade
{
    public class EventResponseFacade : IDisposable
    {

        public void GetRecentResponses(DataSet pData, int pCat, int pFacNo, Int64 pBadge, int pPnlNo, Guid operatorId)
        {
            string errString=null;
            DataTable dt =ClientData.ShowEvents(ShowEventType.Alarm_Responses,pBadge, pFacNo, pPnlNo, pCat, 0, 0, ref errString, operatorId);
            pData.Tables.Add(dt);
        }

        public void Dispose()
        {
            
        }
    }

}
