using System;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace Obmelor.Web.Controllers
{
    /// <summary>
    /// Controller for the shunt group pages: a group (MShunt) is keyed by caObjectID and its ShuntID,
    /// and its inputs (Shunt) by the ShuntID; the "Shunt" screen loads, saves and deletes it.
    /// </summary>
    public class ShuntGroupsController : BaseController
    {
        public ShuntGroupsController()
        {
            screenName = "Shunt";
        }

        /// <summary>The group's number; the pages set it from the query string and from the loaded MShunt row.</summary>
        public int ShuntId { get; set; } = -1;

        public override string GetEditorCaption
        {
            get { return LanguageLoader.GetText("String_ShuntScreen"); }
        }

        public override string GetDataItemName
        {
            get { return "shuntgroupsgrid"; }
        }

        /// <summary>Every shunt group, for the browser's grid.</summary>
        public DataSet GetGridData()
        {
            return ClientData.GetResultSet(GetDataItemName, new QueryParamList());
        }

        public override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList p = base.GetParameters(pObjectId);
            p.AddParam("ShuntId", DbType.Int32, ShuntId);
            return p;
        }

        /// <summary>A new group with the next free ShuntID.</summary>
        public override Guid CreateNewDevice()
        {
            string err = null;
            Guid guid = TakeNewRecord(ClientData.AddNewShuntGroup(ref err, DelayedLookups), err);
            if (guid != Guid.Empty && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
                ShuntId = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ShuntID"]);
            return guid;
        }

        public override bool LoadObjectFromId(Guid pObjectId)
        {
            return LoadScreenData(pObjectId);
        }

        /// <summary>Saves the group and its inputs; the message of a refused save comes back in pErrString.</summary>
        public bool SaveChanges(BusinessLayerDataClass writeData, ref string pErrString)
        {
            pErrString = ClientData.SetData(writeData);
            return string.IsNullOrEmpty(pErrString);
        }
    }
}
