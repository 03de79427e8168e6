/*
 * Edits activity links for one panel reference and program number, going through the ClientData
 * layer with the inherited bc object as the working copy. Most queries are keyed on PnlRef and
 * ProgNo, so callers set both before fetching grid tables, the panel list, the undo count or load
 * parameters. CreateNewDevice or one of the load methods fills bc, and GetNextPrimary then writes
 * into it. SaveActivityLinkDetails merges edited panel, input, relay and reader grids into a table
 * of active links, removing links for deleted panels and adding, updating or deleting one link per
 * device row.
 */
using System;
using System.Data;
using System.Linq;
using VelriRex.BL.ClientDataHandler;
using VelriRex.InfoLogger;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Paging;
using CardAccess.Settings;
using System.Data.Common;
using Telratix.Common;

namespace Obmelor.Web.Controllers
{
	public class TimeZoneObject
	{
		public int pnlNo{get;set;}
		public int rdrNo {get;set;}
		public int timeZone {get;set;}
	}

	public class ActivityLinksController : BaseController
	{
		public ActivityLinksController()
		{
			screenName = "ActivityLinks";
            DelayedLookups = true;
		}
		public int ProgNo { get { return progNo; } set { progNo = value; } }
		public int PnlRef { get { return pnlRef; } set { pnlRef = value; } }
		/// <summary>
		/// Both keys start at -1, so any query run before they are set is passed -1 for PnlRef or
		/// ProgNo.
		/// </summary>
		private int progNo = -1;
		private int pnlRef = -1;

		public override string GetEditorCaption
		{
			get { return LanguageLoader.GetText("String_Activity_Links", "Activity Links"); }
		}

		public override string GetDataItemName
		{
			get { return "activitylinksgrid"; }
		}

		public DataTable GetRelayGridData
		{
			get
			{
				return GetTableByPK("aclinkrelaygrid", true);
			}
		}

		/// <summary>
		/// Runs the named query with the current PnlRef and ProgNo, adding the logged-on operator
		/// id only when pPartitioned is true, and returns the first table of the result; it returns
		/// null when the query gives no data set or no tables, so callers must handle null.
		/// </summary>
		private DataTable GetTableByPK(string pTableName, bool pPartitioned)
		{
			DataTable resultSet = null;
			QueryParamList parms = new QueryParamList();
			parms.AddParam("PnlRef", DbType.Int32, PnlRef);
			parms.AddParam("ProgNo", DbType.Int32, ProgNo);
			if (pPartitioned)
			{
				parms.AddParam("OperatorId", DbType.Guid, CurrentOperatorId);
			}
			DataSet ds = GetResultSet(pTableName, parms);
			if (ds != null && ds.Tables.Count > 0)
			{
				resultSet = ds.Tables[0];
			}
			return resultSet;
		}

		public DataTable GetReaderGridData
		{
			get
			{
				return GetTableByPK("aclinkReadergrid", true);
			}
		}

		public DataTable GetInputGridData
		{
			get
			{
				return GetTableByPK("aclinkInputgrid", true);
			}
		}

		/// <summary>
		/// Unlike the per-device grids, the main grid is filtered only by the logged-on operator,
		/// not by panel reference or program number.
		/// </summary>
		public DataSet GetGridResultSet()
		{
			VelriRex.KnownObjects.QueryParamList gridParameters = new VelriRex.KnownObjects.QueryParamList();
			gridParameters.AddParam("OperatorId", System.Data.DbType.Guid, CurrentOperatorId);
			return GetResultSet(GetDataItemName, gridParameters);
		}

		/// <summary>
		/// Both load methods use these three values to fetch a single link, so PnlRef and ProgNo
		/// must already match the link being loaded.
		/// </summary>
		public override QueryParamList GetParameters(Guid pObjectId)
		{
			QueryParamList objparms = new QueryParamList();
			objparms.AddParam("caObjectID", DbType.Guid, pObjectId);
			objparms.AddParam("PnlRef", DbType.Int32, PnlRef);
			objparms.AddParam("ProgNo", DbType.Int32, ProgNo);
			return objparms;
		}

		/// <summary>
		/// Fails if the base load fails or the business layer reports a problem; bindings are
		/// refreshed only when the main table has rows, yet an empty but valid load still returns
		/// true.
		/// </summary>
		public override bool LoadObjectFromId(Guid pObjectId)
		{
			bool loaded = false;
			if (base.LoadObjectFromId(pObjectId))
			{
				string Er = null;
				bc = VelriRex.BL.ClientDataHandler.ClientData.GetData(screenName, GetParameters(pObjectId), ref Er, DelayedLookups);
				loaded = bc != null && bc.BusinessLayerOk;
				if (loaded && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
				{
					setDataBindings();
				}
			}
			return loaded;
		}

		/// <summary>
		/// Returns bc whether or not the base load succeeded, so on failure the caller gets
		/// whatever bc already held; CurrentObjectId moves to pObjectId only when no error came
		/// back and the main table has rows.
		/// </summary>
		public VelriRex.KnownObjects.BusinessLayerClass LoadBusinessLayerClassObjectFromId(Guid pObjectId)
		{
			if (base.LoadObjectFromId(pObjectId))
			{
				string Er = null;
				bc = VelriRex.BL.ClientDataHandler.ClientData.GetData(screenName, GetParameters(pObjectId), ref Er, DelayedLookups);
				if (string.IsNullOrEmpty(Er) && bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
				{
					CurrentObjectId = pObjectId;
				}
			}
			return bc;
		}

		/// <summary>
		/// Setting AddingNew makes GetUndoCount query the undo count instead of reading preloaded
		/// static data; on an error the method returns Guid.Empty and leaves bc as the call
		/// returned it.
		/// </summary>
		public override Guid CreateNewDevice()
		{
			string Er = null;
			bc = VelriRex.BL.ClientDataHandler.ClientData.AddNewActivityLink(PnlRef, ref Er, DelayedLookups);
			Guid caObjectId;
			if (string.IsNullOrEmpty(Er))
			{
				AddingNew = true;
				caObjectId = Guid.NewGuid();
				// Expects the new business object to hold at least one row in its main table, and
				// stamps a fresh id on the first row.
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = caObjectId;
			}
			else
			{
				caObjectId = Guid.Empty;
			}
			return caObjectId;
		}

		/// <summary>
		/// Prefers the preloaded static table and queries by PnlRef and ProgNo only when that table
		/// is empty; if the query also yields nothing, the empty static table is returned.
		/// </summary>
		public DataTable GetPanelList()
		{
			DataTable dtPanelList = null;
			dtPanelList = GetStaticTable("aclinkpanelgrid1");
			if (dtPanelList.Rows.Count.Equals(0))
			{
				QueryParamList parms = new QueryParamList();
				parms.AddParam("PnlRef", DbType.Int32, PnlRef);
				parms.AddParam("ProgNo", DbType.Int32, ProgNo);
				DataSet ds = GetResultSet("aclinkpanelgrid", parms);
				if (ds != null && ds.Tables.Count > 0)
				{
					dtPanelList = ds.Tables[0];
				}
			}
			return dtPanelList;
		}

		/// <summary>
		/// Needs bc loaded first, because it writes the new program number and the given panel
		/// reference into row 0 of the main table; the ProgNo and PnlRef properties are not changed
		/// here.
		/// </summary>
		public int GetNextPrimary(int pPnlRef)
		{
			string pnlRefColName = "PnlRef";
			string pnlNoColName = "ProgNo";
			int nextNo = VelriRex.BL.ClientDataHandler.ClientData.GetNextPrimary(bc.WriteData.MainTable, pnlNoColName, pnlRefColName, pPnlRef);

			bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][pnlNoColName] = nextNo;
			bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][pnlRefColName] = pPnlRef;
			return nextNo;
		}

		/// <summary>
		/// Looks up the link's program number, deletes the item through the base class, then
		/// removes the event link for the controller's pnlRef and that program number; the first
		/// error stops the chain and is returned.
		/// </summary>
		public override string DeleteItem(Guid pObjectId)
		{
			int inpNo = 0;
			int prgNo = 0;
			int rdrNo = 0;
			string ErrString = null;
			ErrString = VelriRex.BL.ClientDataHandler.ClientData.GetALPDeleteValues(pObjectId, ref inpNo, ref prgNo, ref rdrNo);
			if (string.IsNullOrEmpty(ErrString))
			{
				ErrString = base.DeleteItem(pObjectId);
				if (string.IsNullOrEmpty(ErrString))
				{
					ErrString = VelriRex.BL.ClientDataHandler.ClientData.DeleteALPEventLink(this.pnlRef, prgNo);
				}
			}
			return ErrString;
		}

		/// <summary>
		/// Writes the given data rather than bc, and returns false with the error text in
		/// pErrString when SetData reports one.
		/// </summary>
		public bool SaveChanges(BusinessLayerDataClass writeData, ref string pErrString)
		{
			pErrString = VelriRex.BL.ClientDataHandler.ClientData.SetData(writeData);
			return (string.IsNullOrEmpty(pErrString));
		}

		/// <summary>
		/// Does nothing unless both the panel grid and the active links table are given; panel
		/// deletions are handled first, then the input, relay and reader grids in that order.
		/// </summary>
		public void SaveActivityLinkDetails(DataTable pPanelGridData, DataTable pRelayGridData, DataTable pReaderGridData, DataTable pInputGridData, DataTable dtActiveLinks)
		{
			if (pPanelGridData != null && dtActiveLinks != null)
			{
				foreach (DataRow dr in pPanelGridData.Rows)
				{
					EndEdit();
					if (dr.RowState == DataRowState.Deleted)
					{
						// A deleted row only exposes its original values, so reading the current
						// version here would throw.
						int pnlNo = Convert.ToInt32(dr["PnlNo", DataRowVersion.Original]);
						// For example, deleting the panel row with PnlNo 3 marks every active link
						// with PnlNo 3 as deleted.
						DataRow[] dtRowAL = dtActiveLinks.Select("PnlNo=" + pnlNo.ToString());
						if (dtRowAL.Length != 0)
						{
							for (int i = 0; i < dtRowAL.Length; i++)
							{
								dtRowAL[i].Delete();
							}
						}
					}
				}
				SetControlsForDevice(pInputGridData, dtActiveLinks, "InpNo");
				SetControlsForDevice(pRelayGridData, dtActiveLinks, "RelNo");
				SetControlsForDevice(pReaderGridData, dtActiveLinks, "RdrNo");
			}
		}

		/// <summary>
		/// For each device row, Control 0 removes the matching link, while a nonzero Control
		/// updates the match or adds a new link; only the first match is touched. Example: a reader
		/// row with PnlNo 2, RdrNo 5 and Control 1, with no match, adds a link with PnlNo 2, RelNo
		/// 0, InpNo 0, RdrNo 5 and Control 1 under the current pnlRef and progNo.
		/// </summary>
		private void SetControlsForDevice(DataTable pGridData, DataTable pDtActiveLinks, string pDevType)
		{
			foreach (DataRow dr in pGridData.Rows)
			{
				EndEdit();
				int pnlNo = MiscUtils.CheckIntNull("PnlNo", dr);
				int inpNo = MiscUtils.CheckIntNull(pDevType, dr);
				int control = MiscUtils.CheckIntNull("Control", dr);

				// The filter becomes text such as "PnlNo=2 and RdrNo=5", with pDevType supplying
				// the column name.
				DataRow[] dtRowAL = pDtActiveLinks.Select("PnlNo" + "=" + pnlNo.ToString() + " and " + pDevType + "=" + inpNo.ToString());
				if (control.Equals(0))
				{
					if (dtRowAL.Length != 0)
					{
						dtRowAL[0].Delete();
					}
				}
				else
				{
					if (dtRowAL.Length != 0)
					{
						dtRowAL[0]["Control"] = control;
					}
					else
					{
						DataRow newRow = pDtActiveLinks.NewRow();
						newRow["PnlRef"] = pnlRef;
						newRow["ProgNo"] = progNo;
						newRow["PnlNo"] = pnlNo;
						newRow["RelNo"] = 0;
						newRow["InpNo"] = 0;
						newRow["RdrNo"] = 0;
						newRow["caObjectId"] = Guid.NewGuid();
						newRow["Control"] = control;
						// Assigned after the zero defaults, so the column named by pDevType holds
						// the device number while the other two device columns stay 0.
						newRow[pDevType] = inpNo;
						pDtActiveLinks.Rows.Add(newRow);
					}
				}
			}
		}

		/// <summary>
		/// A new link queries the count by PnlRef and ProgNo, while an existing one reads the table
		/// preloaded in bc's static data; the result is 0 when either source has no table or no
		/// rows.
		/// </summary>
		public int GetUndoCount
		{
			get
			{
				int undocount = 0;
				DataTable undoTable = null;

				if (AddingNew)
				{
					QueryParamList parms = new QueryParamList();
					parms.AddParam("PnlRef", DbType.Int32, PnlRef);
					parms.AddParam("ProgNo", DbType.Int32, ProgNo);
					DataSet ds = GetResultSet("alpundocount", parms);
					if (ds != null && ds.Tables.Count > 0)
					{
						undoTable = ds.Tables[0];
					}
				}
				else
				{
					undoTable = bc.StaticData.Data.Tables["alpundocount1"];
				}
				if (undoTable != null && undoTable.Rows.Count > 0)
				{
					undocount = Convert.ToInt32(undoTable.Rows[0]["undocount"]);
				}
				return undocount;
			}
		}

		/// <summary>
		/// Unlike the grid tables, this lookup is not filtered by the logged-on operator.
		/// </summary>
		public DataTable GetUndoLookup
		{
			get
			{
				return GetTableByPK("alplookup", false);
			}
		}

		public static bool ALPExists(int pPnlNo, int pProgNo)
		{
			return VelriRex.BL.ClientDataHandler.ClientData.ALPExists(pPnlNo, pProgNo);
		}

		public bool CheckForDuplicateALP(int pPanel, int pEventName, int pDevice, int pCategory, int pProgNo)
		{
			return VelriRex.BL.ClientDataHandler.ClientData.CheckForDuplicateALP(pPanel, pEventName, pDevice, pCategory, pProgNo);
		}

		public DataSet DelayLookup_DataSet(string qS)
		{
			return VelriRex.BL.ClientDataHandler.ClientData.GetDelayedLookupResultSet(qS);
		}

		/// <summary>
		/// Passes "1=1" as the filter, so the count covers every row the named query returns for
		/// caObjID.
		/// </summary>
		public int GetTotalPagingRows(string caObjID, string pQueryname)
		{
			string query = "";
			return VelriRex.BL.ClientDataHandler.ClientData.GetPagingResultRowCount(ref query, "", "", "1=1", pQueryname, caObjID, false);
		}

		public DataSet GetPagingChunkSet(int nPageSize, int nCurrentPage, string pQueryName, string pWhere)
		{
			string query = "";
			return VelriRex.BL.ClientDataHandler.ClientData.GetPagedQueryResultSet(ref query, nPageSize, nCurrentPage, pQueryName, pWhere);
		}

		/// <summary>
		/// The panel number is sent under the parameter name PnlRef; the result is null when no
		/// query name is given or the query returns no data.
		/// </summary>
		public DataTable GetDeviceLookup(string pLookupQuery, int pPanelNo)
		{
			DataTable table = null;
			if (!string.IsNullOrEmpty(pLookupQuery))
			{
				QueryParamList parms = new QueryParamList();
				parms.AddParam("PnlRef", DbType.Int32, pPanelNo);
				DataSet ds = GetResultSet(pLookupQuery, parms);
				if (MiscUtils.GotData(ds))
				{
					table = ds.Tables[0];
				}
			}
			return table;

		}
	}
}
