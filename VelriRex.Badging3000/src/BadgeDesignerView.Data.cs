using System;
using System.Data;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.Badging3000
{
    /// <summary>The designer's field list: the badging fields and the user fields that a text object can show.</summary>
    public partial class BadgeDesignerView
    {
        /// <summary>The field list from the server: each badging field, then each user field as [UserFieldDef.Name].</summary>
        private void SetupData()
        {
            checkFieldList = true;
            lstFeildList.Clear();
            comboBoxFieldList.ValueList.ValueListItems.Clear();
            DataSet fields = GetBadgingFieldList();
            if (MiscUtils.GotData(fields))
                foreach (DataRow row in fields.Tables[0].Rows) AddField(row["FieldName"].ToString());
            DataSet userFields = ClientData.GetResultSet("customfields");
            if (MiscUtils.GotData(userFields))
                foreach (DataRow row in userFields.Tables[0].Rows) AddField("[UserFieldDef." + row["UserFieldName"] + "]");
            checkFieldList = false;
        }

        private void AddField(string name)
        {
            if (lstFeildList.Contains(name)) return;
            lstFeildList.Add(name);
            comboBoxFieldList.ValueList.ValueListItems.Add(name);
        }

        /// <summary>
        /// A template's user field that this system doesn't define: a text field of that name (32 long, as the server
        /// makes them) in the first custom tab, and into the field list.
        /// </summary>
        private void CreateAutoUserField(string userField)
        {
            string error = null;
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("UserFieldTabId", DbType.Int32, 1);
            parameters.AddParam("UserFieldName", DbType.String, userField);
            parameters.AddParam("UserFieldType", DbType.Int32, 0);
            parameters.AddParam("UserFieldLength", DbType.Int32, 32);
            parameters.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
            parameters.AddParam("caObjectId", DbType.String, Guid.NewGuid().ToString());
            parameters.AddParam("LastOperator", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            parameters.AddParam("LastWorkStation", DbType.String, Constants.MachineName);
            ClientData.AddUserFieldDef(parameters, ref error);
            checkFieldList = true;
            AddField("[UserFieldDef." + userField + "]");
            checkFieldList = false;
        }
    }
}
