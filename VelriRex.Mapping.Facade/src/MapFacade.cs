using System;
using System.Data;
using System.Text;

using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;

namespace VelriRex.Mapping.Facade
{
    public class MapFacade : IDisposable
    {
        private static DataSet mapList;

        /// <summary>
        /// Gets a dataSet with a list of all maps in Map
        /// </summary>
        public static DataSet MapList
        {
            get
            {
                if (mapList == null)
                {
                    MapFacade mapFacade = new MapFacade();
                    mapList = mapFacade.GetMapList();
                }

                return mapList;
            }
            set
            {
                mapList = value;
            }
        }

        /// <summary>
        /// Retrieves the latest map list from the database.
        /// </summary>
        public static void updateMapList()
        {
            MapFacade mapFacade = new MapFacade();
            mapList = mapFacade.GetMapList();
        }

        /// <summary>
        /// gets dataset of specified map number
        /// </summary>
        /// <param name="mapUId">Map Unique ID</param>
        /// <returns>data set with specified map</returns>
        public static DataSet getMap(Guid mapUId)
        {
            DataView dv = new DataView(MapList.Tables[0], "MapUId = '" + mapUId + "'", null, DataViewRowState.CurrentRows);

            DataSet retVal = new DataSet();
            retVal.Tables.Add(dv.ToTable("Map"));

            return retVal;

        }

        /// <summary>
        /// return the map list
        /// 
        /// </summary>
        /// <returns>dataset conatining map structure with reference name as maplist. </returns>
        public DataSet GetMapList()
        {
            DataSet ds = VelriRex.BL.ClientDataHandler.ClientData.GetMapList();
            //If we don't set this primary key, we will occasionally end-up duplicating rows.
            // Not sure why this primary key is get unset, But adding it back on every request is
            // safer then relying on it being there.
            ds.Tables["MapList"].PrimaryKey = new DataColumn[] { ds.Tables["MapList"].Columns["MapUID"] };

            return ds;
        }

        /// <summary>
        /// Gets an empty dataset source for a new map
        /// It's the callers responsibility to add that pData is a single map
        /// </summary>
        /// <param name="dataset">Empty map dataset</param>
        public void GetSchema(ref DataSet dataset)
        {
            BusinessLayerClass wsf = ClientData.AddNewMap();
            wsf.WriteData.Data.Tables.Add(wsf.StaticData.Data.Tables[0].Copy());
            DataTable dt = wsf.StaticData.Data.Tables[1].Copy();
            dt.TableName = "DeviceInfo";
            wsf.WriteData.Data.Tables.Add(dt);
            wsf.WriteData.Data.Tables["MapAPBArea"].Columns.Add("APBAreaName", typeof(string));
            dataset = wsf.WriteData.Data;
            DataSet d3 = new DataSet();
            new SystemFacade().GetCameraInfo(d3);
            if (MiscUtils.GotData(d3))
            {
                dataset.Tables.Add(d3.Tables[0].Copy());
            }
        }

        /// <summary>
        /// Checks to see if a map name is being used by other map besides the calling map.
        /// </summary>
        /// <param name="mapName">Map name</param>
        /// <param name="mapID">Map id</param>
        /// <returns>true if map name is used by another map</returns>
        public bool CheckMapByName(string mapName, int mapID)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.CheckMapByName(mapName, mapID);
        }

        /// <summary>
        /// Gets a dataset filled with data from an existing map.
        /// It's the callers responsibility to add that pData is a single map
        /// </summary>
        /// <param name="pMapUID">Existing Map's Unique ID</param>
        public DataSet GetMap(Guid pMapUID)
        {
            DataSet ds = VelriRex.BL.ClientDataHandler.ClientData.GetMap(pMapUID);
            ds.Tables["MapAPBArea"].Columns.Add("APBAreaName", typeof(string));
              return ds;
        }

        /// <summary>
        /// Update the map database table after a check if the name is unique
        /// </summary>
        /// <param name="pDataSet">Data for update</param>
        /// <param name="pAPBList">APB structure of the readers within pDataSet (if any)</param>
        /// <returns>Success(true)/Failure(false)</returns>
        public bool UpdateMap(ref DataSet pDataSet, APBCollection pAPBList)
        {
            if (pDataSet.Tables.Contains("Reader"))
                pDataSet.Tables.Remove("Reader");

            DataSet apb = GetReaderAPBData(pAPBList);
            foreach (APBItem i in pAPBList)
            {
                DataRow[] rows = apb.Tables["Reader"].Select(string.Format("PnlRef = {0} and RdrNo = {1}", i.PanelNo, i.ReaderNo));
                if (rows.Length > 0)
                {
                    rows[0]["APBEntry"] = i.ApbEntry;
                    rows[0]["APBExit"] = i.ApbExit;
                }
            }

            pDataSet.Tables.Add(apb.Tables["Reader"].Copy());

            bool updateStatus = VelriRex.BL.ClientDataHandler.ClientData.UpdateMap(ref pDataSet);
            if(updateStatus && pDataSet.Tables["Map"] != null)
            {
                DataRow mapRow = pDataSet.Tables["Map"].Rows[0];
                if (mapRow != null)
                {
                    string mapId = mapRow["caObjectID"].ToString();
                    Guid objId = new Guid(mapId);
                    updateStatus = string.IsNullOrEmpty(this.AddToPartitionNoId(objId));
                }
            }
            pDataSet.Tables.Remove("Reader");
            return updateStatus;
        }
        private string AddToPartitionNoId(Guid g)
        {
            Guid parId = Guid.Empty;
            QueryParamList parameter = new QueryParamList();
            parameter.AddParam("id", DbType.Guid, g);
            return ClientData.AddToPartition(parId, parameter, ClientData.CurrentOperator.OperatorId);
        }

        /// <summary>
        /// Marks a map as inactive
        /// </summary>
        /// <param name="mapUid">Map's unique ID</param>
        /// <param name="mapId">Map ID</param>
        /// <returns>Error string if any</returns>
        public string DeleteMap(Guid mapUid, int mapId)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.DeleteMap(mapUid, mapId);
        }

        public string RenameMap(string mapName, Guid mapUId)
        {
            string updateError = null;
            VelriRex.BL.ClientDataHandler.ClientData.RenameMap(mapName, mapUId, ref updateError);
            return updateError;

        }

        /// <summary>
        /// logs the pText description to audit
        /// </summary>
        /// <param name="description">Audit description</param>
        public static void LogAudit(String description)
        {
            VelriRex.BL.ClientDataHandler.ClientData.LogAudit("Dynamic Mapping", description);
        }

        public readonly int cFreeAccessLo = 239;

        public bool AddAPBArea(String ApbName, DataTable m_ApbAreas, ref int AreaNo, ref String errString)
        {
            errString = "";
            BusinessLayerClass WorkData = ClientData.AddNewAPBArea(ref errString, false, 1);
            Guid newID = new Guid();

            if (string.IsNullOrEmpty(errString))
            {
                newID = Guid.NewGuid();
                WorkData.WriteData.Data.Tables[WorkData.WriteData.MainTable].Rows[0]["caObjectID"] = newID;

                WorkData.WriteData.Data.Tables[WorkData.WriteData.MainTable].Rows[0]["Description"] = ApbName;
                AreaNo = System.Convert.ToInt32(WorkData.WriteData.Data.Tables[WorkData.WriteData.MainTable].Rows[0]["AreaNo"]);
                if (AreaNo >= cFreeAccessLo)
                {
                    errString = VelriRex.Languages.LanguageLoader.GetText("APBAreaView_AllAPBAreasAllocated");
                    return false;
                }

                bool Bool = string.IsNullOrEmpty(errString = VelriRex.BL.ClientDataHandler.ClientData.SetData(WorkData.WriteData));
                if (!Bool)
                    return false;

                DataRow dr = m_ApbAreas.NewRow();
                dr["ValueMember"] = AreaNo;
                dr["DisplayMember"] = ApbName;
                m_ApbAreas.Rows.Add(dr);
                return Bool;
            }
            else
            {
                return false;
            }
        }

        public DataSet GetAPBData(int pPnlRef, int pRdrNo)
        {
            QueryParamList parmList = new QueryParamList();
            
            parmList.AddParam("PnlRef", DbType.Int32, pPnlRef);
            parmList.AddParam("RdrNo", DbType.Int32, pRdrNo);

            DataSet ds = ClientData.GetResultSet("APBAreaSelect", parmList);
            ds.Tables[0].TableName = "Reader";
            ds.Tables.Add(getAllAPBArea());
            ds.Tables[1].TableName = "MapAPBArea";

            return ds;
        }

        private DataTable getAllAPBArea()
        {
            DataSet apbAreasDS = ClientData.GetResultSet("allapblookup");
            apbAreasDS.Tables[0].TableName = "APBAreas";
            apbAreasDS.Tables["APBAreas"].Columns["ValueMember"].ColumnName = "AreaNo";
            apbAreasDS.Tables["APBAreas"].Columns["DisplayMember"].ColumnName = "Description";
            DataTable apbAreas = apbAreasDS.Tables["APBAreas"].Copy();
            apbAreas.DefaultView.Sort = "Description";

            return apbAreas;
        }

        /// <summary>
        /// Retrieves Reader info and Apb areas associated with multiple readers
        /// </summary>
        /// <param name="pAPBList">List of panel number & reader number combos</param>
        /// <returns>Dataset containing all reader info and Apb areas</returns>
        public DataSet GetAPBData(APBCollection pAPBList)
        {
            DataSet ds = GetReaderAPBData(pAPBList);
            ds.Tables.Add(getAllAPBArea());
            return ds;
        }

        /// <summary>
        /// Retrieves readers that are specified in the Apb colleciton.
        /// </summary>
        /// <param name="pAPBList">List of panel number & reader number combos</param>
        /// <returns>Dataset containing reader datat</returns>
        public DataSet GetReaderAPBData(APBCollection pAPBList)
        {
            String sqlString = "select APBEntry ,APBExit, RdrNo, PnlRef, ReaderName Description " +
                " from reader where ";

            StringBuilder whereClause = new StringBuilder();
            foreach (APBItem i in pAPBList)
            {
                if (whereClause.Length > 0)
                    whereClause.Append(" OR ");
                whereClause.Append(String.Format("(PnlRef={0} and RdrNo = {1})", i.PanelNo, i.ReaderNo));
            }

            if (whereClause.Length == 0)
                whereClause.Append(" RdrNo = -1 ");

            DataSet apb = ClientData.SqlQuery(sqlString + whereClause, null);
            apb.Tables[0].TableName = "Reader";
            return apb;
        }

        public void Dispose()
        {
        }

    }
}
