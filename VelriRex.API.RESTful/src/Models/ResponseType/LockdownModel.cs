/*
 * Defines three lockdown shapes with fixed get-only values: an area, an APB area and a reader's
 * lockdown status. LockdownStatus repeats LockdownArea's number 1 and name "LockdownArea1" and
 * adds reader values.
 */
using System.Web;

namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class LockdownArea
    {
        public LockdownArea()
        {
            Area_No = 1;
            Area_Name = "LockdownArea1";
            Active = true;
            Last_Edit = "2022-01-24T14:44:15.967";
        }
        public int Area_No { get; }
        public string Area_Name { get; }
        public bool Active { get; }
        public string Last_Edit { get; }
    }

    /// <summary>
    /// Uses AreaNo and Description where LockdownArea uses Area_No and Area_Name, so code that
    /// reads members by name must handle each spelling.
    /// </summary>
    public class LockdownAPBArea
    {
        public LockdownAPBArea()
        {
            AreaNo = 2;
            Description = "APBArea1";
            Active = false;
            Last_Edit = "2022-01-28T10:03:58.09";
        }
        public int AreaNo { get; }
        public string Description { get; }
        public bool Active { get; }
        public string Last_Edit { get; }
    }

    public class LockdownStatus
    {
        public LockdownStatus()
        {
            PnlRef = 1;
            RdrNo = 1;
            // Areano, in this casing, holds 1, the same number as LockdownArea.Area_No, and
            // AreaName repeats its name.
            Areano = 1;
            AreaName = "LockdownArea1";
            Active = true;
            ReaderName = "Reader1";
        }
        public int PnlRef { get; }
        public int RdrNo { get; }
        public int Areano { get; }
        public string AreaName { get; }
        public bool Active { get; }
        public string ReaderName { get; }
    }
}
