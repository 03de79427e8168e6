using System;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace Obmelor.Web.Controllers
{
    /// <summary>
    /// What the TELRATIX relay and zone controllers share: a device is keyed by its alarm panel (PnlNo) and its
    /// number within it (ZENMEZONo holds it, as on the area controller) on the screen the controller names.
    /// </summary>
    public abstract class TELRATIXDeviceController : BaseController
    {
        private readonly string numberColumn;

        protected TELRATIXDeviceController(string screen, string numberColumn)
        {
            screenName = screen;
            this.numberColumn = numberColumn;
        }

        /// <summary>The alarm panel; -1 until a page sets it.</summary>
        public int PnlNo { get; set; } = -1;

        /// <summary>The device's number within the panel.</summary>
        public int ZENMEZONo { get; set; } = 1;

        /// <summary>The panel type's limits, which the browsers read from the panel definition before a delete.</summary>
        public int MaxUserNo { get; set; }
        public int MaxZone { get; set; }
        public int MaxRelay { get; set; }
        public int MaxArea { get; set; }

        /// <summary>The server's new record of this kind (ClientData.AddNewTelratix...).</summary>
        protected abstract BusinessLayerClass AddNew(ref string pErrString);

        /// <summary>Every device of this kind on every alarm panel, for the browser's grid.</summary>
        public DataSet GetGridData()
        {
            return ClientData.GetResultSet(GetDataItemName, new QueryParamList());
        }

        public override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList p = new QueryParamList();
            p.AddParam("AlarmPanelID", DbType.Int32, PnlNo);
            p.AddParam(numberColumn, DbType.Int32, ZENMEZONo);
            return p;
        }

        public bool SaveChanges(BusinessLayerDataClass writeData, ref string pErrString)
        {
            pErrString = ClientData.SetData(writeData);
            return string.IsNullOrEmpty(pErrString);
        }

        /// <summary>Deletes the device with the same keys as the panel and area controllers, then its partition rows.</summary>
        public override string DeleteItem(Guid pObjectId)
        {
            QueryParamList q = base.GetParameters(pObjectId);
            q.AddParam("AlarmPanelId", DbType.Int32, PnlNo);
            q.AddParam("ZoneNumber", DbType.Int32, MaxZone);
            q.AddParam("RelayNumber", DbType.Int32, MaxRelay);
            q.AddParam("AreaNumber", DbType.Int32, MaxArea);
            string err = ClientData.DeleteData(screenName, q);
            if (string.IsNullOrEmpty(err))
                err = ClientData.DeletePartition(q, false);
            return err;
        }

        public override bool LoadObjectFromId(Guid pObjectId)
        {
            return LoadScreenData(pObjectId);
        }

        /// <summary>A new device with the next free number on its panel.</summary>
        public override Guid CreateNewDevice()
        {
            string err = null;
            Guid guid = TakeNewRecord(AddNew(ref err), err);
            if (guid != Guid.Empty && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
            {
                DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
                PnlNo = Convert.ToInt32(row["AlarmPanelID"]);
                ZENMEZONo = Convert.ToInt32(row[numberColumn]);
            }
            return guid;
        }
    }
}
