/*
 * Lists the lockdown areas the ca4Knet API reports as LockDown models, and applies one lockdown
 * status to every listed area. ActivateAll calls Get first, so the areas it changes are the ones
 * the query returns at that moment, and a null or empty area table leaves it with nothing to do.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VelriRex.API;
using DorlaLia.Models;
using DorlaLia.Utility;
using System.Data;
using VelriRex.Logging;
using VelriRex.KnownObjects.API;
using System;

namespace DorlaLia.Services
{
    public class LockDownService 
    {
        private ca4Knet api;
        private static ILog Log = Logger.GetLogger("DorlaLia");
       

        public LockDownService(ca4Knet ap)
        {
            api = ap;
        }

        public async Task<List<LockDown>> Get()
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("LockDownService: Get() started..");
            }
                
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("LockDownService: Get()--> api.GetLockdownAreas()---> started");
            }
               
            DataTable dt = await Task.Run(() => api.GetLockdownAreas());

           
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("LockDownService: Get()--> api.GetLockdownAreas()---> LockDownAreas: "+dt);
            }
               
            List<LockDown> lst = new List<LockDown>();
            if (dt != null && dt.Rows.Count > 0)
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("LockDownService: Get()--> api.GetLockdownAreas()---> LockDownAreas Count : " + dt.Rows.Count);
                }
                    
                // Rows[0].Table is dt itself, so this walks every area row.
                foreach (DataRow dr in dt.Rows[0].Table.Rows)
                {
                    // Active counts as true only when its text is exactly "True", which is what a
                    // boolean column's ToString gives; false, DBNull (empty text) or any other
                    // value gives false.
                    bool isActive = (dr["Active"].ToString() == "True") ? true : false;
                    int lockdownNo = Utility.Utility.parseDBInt(dr["Area No"]);
                    string lockdownName = dr["Area Name"].ToString();
                    lst.Add(new LockDown() { AreaNo = lockdownNo, AreaName = lockdownName, Activated = isActive });
                }
            }

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("LockDownService: Get() completed..");
            }
                
            return lst;
        }

        /// <summary>
        /// Sends lockOperation.Status to each area in turn. Whatever Status holds is applied,
        /// despite the method's name. The calls aren't wrapped in Task.Run, and an exception from
        /// one area stops the loop before the remaining areas.
        /// </summary>
        public async Task ActivateAll(LockDownOperation lockOperation)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.Debug("LockDownService: ActivateAll() ---> lockDownOperation: " + Utility.Utility.convertToJSONString(lockOperation));
            }

            List<LockDown> lst = await Get();
            foreach (var item in lst)
            {
                // AreaNo comes from the Area No column parsed in Get and is cast to ushort for
                // this call.
                api.LockdownArea((ushort)item.AreaNo, lockOperation.Status);
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.Debug("LockDownService: ActivateAll() ---> Total Lock Activated:  " + Utility.Utility.convertToJSONString(lst.Count));
            }
               
        }
    }
}
