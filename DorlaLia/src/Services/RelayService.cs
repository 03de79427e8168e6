/*
 * Lists the enabled relays, each with whether it is activated, and sends single-relay commands
 * through the injected ca4Knet client. Get can first ask the panels for status. It then reads the
 * relay table and the relay-category device status table and joins them by panel and device
 * number. Operation wraps one relay number in an array for RelayOperation.
 */
using VelriRex.API;
using DorlaLia.Models;
using DorlaLia.Utility;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using VelriRex.Logging;

namespace DorlaLia.Services
{
    public class RelayService
    {
        #region Class level variables
        private ca4Knet api;
        /// <summary>
        /// Static and shared by all instances. Each log call checks for null and IsDebugEnabled
        /// first.
        /// </summary>
        private static ILog Log = Logger.GetLogger("DorlaLia");
        #endregion
        #region public methods
        public RelayService(ca4Knet ap)
        {
            this.api = ap;
        }

        public async Task<List<Relay>> Get(bool requestStatus = false)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("RelayService: Get() --> requestStatus: " + requestStatus.ToString());
            // The status request is awaited to completion before either table is read.
            if (requestStatus == true)
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.InfoFormat("RelayService: Get()--> api.GetPanelStatus()--> requestStatus: " + requestStatus.ToString());
                int ret = await Task.Run(() =>
                {
                    return api.RequestPanelStatus(false);
                });
            }

            DataTable dtRels = await Task.Run(() =>
            {
                return api.GetRelayList();
            });
            
            DataTable dtPanelStatus = await Task.Run(() =>
            {
                // Device status is requested only for the relay event category.
                return api.GetDeviceStatus((ushort)VelriRex.KnownObjects.EventCats.CatRel);
            });

            List<Relay> relayList = new List<Relay>(); 
            try
            {
                if (dtRels != null && dtRels.Rows.Count > 0)
                {
                    // Only rows whose Enabled and PanelEnabled both equal 1 are listed, so relays
                    // on a disabled panel are left out.
                    foreach (DataRow row in dtRels.Select("Enabled = 1 AND PanelEnabled = 1"))
                    {
                        int panelNo = Telratix.Common.MiscUtils.CheckIntNull("pnlref", row);
                        int relayNo = Telratix.Common.MiscUtils.CheckIntNull("ValueMember", row);
                        bool status = false;
                        if (dtPanelStatus != null && dtPanelStatus.Rows.Count > 0)
                        {
                            // For panel 2 and relay 5, the filter is "[PanelNo]=2 AND [Dev No]=5".
                            // A relay with no matching status row, or an empty status table, keeps
                            // Activated false.
                            DataRow activatedStatusRow = dtPanelStatus.Select("[PanelNo]=" + panelNo + " AND [Dev No]=" + relayNo).FirstOrDefault();
                            if (activatedStatusRow != null)
                            {
                                // RelayStatus turns the matched row's Description text into the
                                // activated flag.
                                status = Utility.Utility.RelayStatus(Telratix.Common.MiscUtils.CheckNull("Description", activatedStatusRow));
                            }
                        }
                        relayList.Add(new Relay
                        {
                            PanelNo = panelNo,
                            RelayNo = relayNo,
                            RelayName = Telratix.Common.MiscUtils.CheckNull("DisplayMember", row),
                            Activated = status
                        });
                    }
                }
            }
            catch (Exception e1)
            {
                throw e1;
            }
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("RelayService: Get()--> relayList: Count: " + relayList.Count);
            return relayList;
        }

        public async Task<int> Operation(ushort panelNo, ushort relayNo, ushort operation)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("RelayService: Operation()-->  relayNo: " + relayNo + ", panel No: " + panelNo + ", operation: " + operation);
            // RelayOperation takes an array of relays, so the single relay is wrapped in a
            // one-element array.
            var relays = new ushort[] { relayNo };
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("RelayService: Operation()--> completed ");
            var status = await Task.Run(() =>
             {
                 // The int status from RelayOperation is returned unchanged. The remaining
                 // arguments are the same constants on every call.
                 return api.RelayOperation(panelNo, operation, relays, 1, 5, false);
             });
            return status;
        }
        #endregion
    }
}
