/*
 * Reads threat levels from the ca4Knet API and applies one activation status to all of them. Get
 * runs the blocking GetActiveThreatLevels call through Task.Run and maps each row to a
 * ThreatLevel. ActivateAll awaits Get first and then, for each level returned, calls
 * ThreatLevelActivate synchronously with the requested status.
 */
using VelriRex.API;
using VelriRex.Logging;
using DorlaLia.Models;
using DorlaLia.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Http;

namespace DorlaLia.Services
{
    public class ThreatLevelService
    {
        private static ILog Log = Logger.GetLogger("DorlaLia");

        private ca4Knet api;
        public ThreatLevelService(ca4Knet ap)
        {
            this.api = ap;
        }

        // to get the table of threat levels and their data
        public async Task<List<ThreatLevel>> Get()
        {
            // Returns an empty list, never null, when the API yields null or a table with no rows.
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("ThrealLevelService : Get()--> started");
            }

            DataTable dtThreatLevel = await Task.Run(() => this.api.GetActiveThreatLevels());

            // new table model to populate the valiues in the object and return it
            List<ThreatLevel> threatLevels = new List<ThreatLevel>();
            if (dtThreatLevel != null && dtThreatLevel.Rows.Count > 0)
            {
                // Rows[0].Table is this same table, so the loop covers all rows; the Count check
                // guards Rows[0].
                foreach (DataRow row in dtThreatLevel.Rows[0].Table.Rows)
                {
                    // Active is compared as text, so only a cell whose string is exactly "True"
                    // counts; DBNull, "False" or any other text gives false, and Activated is
                    // never null.
                    var boolActive = (row["Active"].ToString() == "True" ? true
                                  : false);
                    int levelAsInt = Utility.Utility.parseDBInt(row["Level"]);
                    string description = row["Description"].ToString();
                    int lockoutAreaAsInt = Utility.Utility.parseDBInt(row["LockoutArea"]);

                    threatLevels.Add(new ThreatLevel()
                    {
                        Level = levelAsInt,
                        Description = description,
                        Activated = boolActive,
                        LockoutArea = lockoutAreaAsInt
                    });
                }
            }

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("ThreatLevelService : Get()-->  Count: {0}", threatLevels.Count);
            }

            return threatLevels;
        }

        // for threat operation
        public async Task ActivateAll(ThreatOperation threatOperation)
        {
            // Logs the request, then changes levels one at a time; an exception from Get or from
            // any activation stops the remaining levels.
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.Debug("ThreatLevelService: ActivateAll()--->  requestModel: " + Utility.Utility.convertToJSONString(threatOperation));
            }

            // getting the threat levels and associating the same default operation for status of the threat lvels
            List<ThreatLevel> threatLevels = await Get();
            // Only the levels Get returns are changed, and an empty list makes this loop do
            // nothing.
            foreach( ThreatLevel level in threatLevels)
            {
                // The unchecked cast keeps the low 16 bits, so level 65537 would be sent as 1;
                // each call runs on the current thread, and no return value is examined.
                api.ThreatLevelActivate((ushort)level.Level, threatOperation.Status);
            }

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("ThreatLevelService: ActivateAll()---> Completed");
            }
        }
    }
}
