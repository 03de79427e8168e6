/*
 * Reads the badge holders the ca4Knet query returns and maps each row of its table into a
 * BadgeHoldersIn model. The query runs inside Task.Run and is awaited, and a null or empty table
 * gives an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VelriRex.API;

using DorlaLia.Models;
using System.Data;
using VelriRex.Logging;
using VelriRex.KnownObjects.API;

namespace DorlaLia.Services
{
    public class BadgeHoldersInService 
    {
        private ca4Knet api;
        private static ILog Log = Logger.GetLogger("DorlaLia");

        public BadgeHoldersInService(ca4Knet ap)
        {
            api = ap;
        }

        public async Task<List<BadgeHoldersIn>> Get()
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("BadgeHoldersInService: Get()--> started..");
            }
               
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("BadgeHoldersInService: Get()--> api.InListAllQuery()");
            }
               

            // The query gets null as its only argument; the columns read below (AreaNo, Facility,
            // Badge, APBIn, TAIn, Name, PersonID and the rest) are taken as the table's shape.
            DataTable dt = await Task.Run(() => api.InlistAllQuery(null));
            List<BadgeHoldersIn> lst = new List<BadgeHoldersIn>();
            // A null or row-less table skips mapping entirely, so the method returns an empty
            // list, never null.
            if (dt != null && dt.Rows.Count > 0)
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("BadgeHoldersInService: Get()--> api.InListAllQuery()--> Count: " + dt.Rows.Count);
                }
                    
                // Rows[0].Table is the table that owns the first row, so this walks every row of
                // dt. Integer columns go through parseDBInt and text columns through ToString, so
                // a DBNull text value becomes an empty string.
                foreach (DataRow dr in dt.Rows[0].Table.Rows)
                {
                    int areaNo = Utility.Utility.parseDBInt(dr["AreaNo"]);
                    int facility = Utility.Utility.parseDBInt(dr["Facility"]);
                    int badge = Utility.Utility.parseDBInt(dr["Badge"]);
                    int APBIn = Utility.Utility.parseDBInt(dr["APBIn"]);
                    int TAIn = Utility.Utility.parseDBInt(dr["TAIn"]);
                    string name = dr["Name"].ToString();
                    string pId = dr["PersonID"].ToString();
                    string panelTime = dr["PanelTime"].ToString();
                    string time = dr["Time"].ToString();
                    string reader = dr["Reader"].ToString();
                    string APBArea = dr["APBArea"].ToString();

                    lst.Add(new BadgeHoldersIn() { APBArea = APBArea, APBIn = APBIn, AreaNo = areaNo, Badge = badge, Facility = facility, Time = time, PanelTime = panelTime, Id = pId, Name = name, Reader = reader, TAIn = TAIn });

                }
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("BadgeHoldersInService: Get()--> Count : " + lst.Count);
            }
                
            return lst;
        }
    }
}
