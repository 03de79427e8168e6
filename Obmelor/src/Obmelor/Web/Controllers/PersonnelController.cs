/*
 * Loads, creates, edits and saves one person together with the badge now selected for them, which
 * is identified by the Badge and Facility fields alongside CurrentObjectId. Load and create calls
 * replace businessLayerClass. The methods for access groups, custom fields and badge numbers then
 * edit its WriteData tables (Badge, BadgeAccess, UserFields and AccGrp) in memory, and SaveChanges
 * writes them back. Lookups come either from the StaticData tables loaded with the object or, when
 * DelayedLookups is set, from fresh queries keyed by Badge, Facility and the current operator.
 * Several results are cached lazily in fields and set back to null to force a reload, so Badge and
 * Facility must be set before those caches are first read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Telratix.Common;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Logging;
using VelriRex.Languages;
using System.Security.Principal;

using System.Web;
using System.Linq;
using Newtonsoft.Json;

namespace Obmelor.Web.Controllers
{
    /// <summary>
    /// State is kept per instance. Badge and Facility choose the badge that parameter lists,
    /// lookups and new child rows use, so they are rewritten whenever a badge is created, deleted
    /// or renumbered.
    /// </summary>
    public class PersonnelController : BaseController
    {
      
      
      /// <summary>
      /// Object id passed to the data layer by the parameterless DeleteBadge; in this class it is
      /// set only through its property.
      /// </summary>
      private Guid badgeObjectId;
      /// <summary>
      /// Both APB flags are read only by SaveChanges, which makes the extra ApbAreaChanged call
      /// when either one is true.
      /// </summary>
      private bool aPBChanged = false;
      private bool aPBAreaChanged = false;
      /// <summary>
      /// Facility and badge number of the badge being edited. They are refreshed from the Badge row
      /// by CreateNewDevice and AddNewBadge and set to zero by a successful DeleteBadge.
      /// </summary>
      private int facility;
      private long badge;
      /// <summary>
      /// When nonzero, GetParameters looks up this group's object id and passes it as caObjectID;
      /// zero sends an empty Guid instead.
      /// </summary>
      private int accessGroupNo;
      private int dedicatedAccessGroupNo;
      /// <summary>
      /// Lazily filled cache behind AccessGroupDataSet; null means the next read queries again.
      /// </summary>
      private DataSet accessGroupDataSet;
      

      /// <summary>
      /// Cache of the custom field definitions behind BadgeCustomData. It is loaded once, and its
      /// value column is refilled on each read.
      /// </summary>
      private DataTable badgeCustomData;
      /// <summary>
      /// Cache behind CheckDedicatedAG, filled on first read using the Badge value current at that
      /// moment.
      /// </summary>
      private DataSet checkDedicatedAG;
      public override string GetEditorCaption
        {
          get
          {
            return "Personnel";
          }
        }

      public override string GetDataItemName
      {
        get
        {
          return "personnelgrid";
        }
      }

      /// <summary>
      /// The key column name matches the personID entry that SetFieldMappings maps to the paged
      /// object id.
      /// </summary>
      protected override string GetGridKeyFieldName
      {
        get
        {
          return "personID";
        }
      }

    public Guid BadgeObjectId
    {
      get { return badgeObjectId; }
      set { badgeObjectId = value; }
    }

    public bool APBChanged
    {
      get { return aPBChanged; }
      set { aPBChanged = value; }
    }

    public bool APBAreaChanged
    {
      get { return aPBAreaChanged; }
      set { aPBAreaChanged = value; }
    }

    /// <summary>
    /// Starts at -1 until a caller sets it, and is passed unchanged to ApbAreaChanged during a
    /// save.
    /// </summary>
    private int aPBArea = -1;
    public int APBArea
    {
      get { return aPBArea; }
      set { aPBArea = value; }
   }

    public int Facility
    {
      get { return facility; }
      set { facility = value; }
    }

    public long Badge
    {
      get { return badge; }
      set { badge = value; }
     }

    public int AccessGroupNo
    {
      get { return accessGroupNo; }
      set { accessGroupNo = value; }
      
    }

    public int DedicatedAccessGroupNo
    {
      get { return dedicatedAccessGroupNo; }
      set { dedicatedAccessGroupNo = value; }
    }

    /// <summary>
    /// Names used to reach the access group and custom field tables inside WriteData; both
    /// BadgeAccessTable and CustomTable index by them.
    /// </summary>
    public string BadgeAccessTableName
    {
         get { return "BadgeAccess"; }
    }

    public string CustomTableName
    {
      get { return "UserFields";}
    }
    /// <summary>
    /// DelayedLookups is switched on here. As a result GetStaticTable, AccessGroupLookupName and
    /// ShuntActive take their query-per-call path unless a caller changes it.
    /// </summary>
    public PersonnelController()
        {
            screenName = "Personnel";
            DelayedLookups = true; 
        }

    /// <summary>
    /// Search type values of 65 or above go to the custom search with 65 subtracted, so a type
    /// value of 67 becomes custom index 2; lower values go to the standard search with the enum
    /// itself.
    /// </summary>
    public DataSet SearchPersonnel(ref string pErrString, PersonnelSearchType pPersonnelSearchType, object pValue)
    {
        DataSet rDataSet = null;
      int cust = 65;
      int type = (int)pPersonnelSearchType;
      if (type >= cust)
      {
        rDataSet = ClientData.SearchPersonnelCustom(type-cust, pValue, ref pErrString);
      }
      else
      {
        rDataSet = ClientData.SearchPersonnel(pPersonnelSearchType, pValue, ref pErrString);
      }

      // Only a card number search that returns at least one row moves CurrentObjectId, and it
      // moves to the person in the first row.
      if(pPersonnelSearchType == PersonnelSearchType.CardNumber && rDataSet !=null && rDataSet.Tables.Count > 0 && rDataSet.Tables[0].Rows.Count >0)
      {
        // The personid value is parsed from its string form, so a value that is not a Guid makes
        // the constructor throw.
        CurrentObjectId = new Guid(rDataSet.Tables[0].Rows[0]["personid"].ToString());
      }

        return rDataSet;
    }

      /// <summary>
      /// Runs only when the base load succeeds. GetParameters supplies the person, badge, facility
      /// and access group keys, and the data bindings callback, when set, runs after
      /// businessLayerClass has been replaced.
      /// </summary>
      public override bool LoadObjectFromId(Guid pObjectId)
      {
          if (base.LoadObjectFromId(pObjectId))
          {
            string errString = null;
            // Clearing the cache makes the next dedicated access query use the Badge and Facility
            // of the object now being loaded.
            AccessGroupDataSet = null;
            businessLayerClass = ClientData.GetData(screenName, GetParameters(pObjectId), ref errString,DelayedLookups);

            if (setDataBindings != null)
            {
                setDataBindings();
            }

          }
      
          return businessLayerClass != null;
      }

    /// <summary>
    /// Builds the load key from the person id and the current Badge and Facility, plus the access
    /// group's object id and number.
    /// </summary>
    public override QueryParamList GetParameters(Guid pObjectId)
    {
      var rParams = new QueryParamList();
      rParams.AddParam("PersonID", DbType.Guid, pObjectId);
      rParams.AddParam("badge", DbType.Int64, Badge);
      rParams.AddParam("facility", DbType.Int32, Facility);
      Guid roguid;
      Guid rvGroup = Guid.Empty;
      roguid = new Guid(rvGroup.ToString());
      // The group lookup runs only for a nonzero AccessGroupNo, and its error string is discarded,
      // so a failed lookup sends whatever Guid it returned.
      if(!accessGroupNo.Equals(0))
      {
        string pErrorString = null;
        roguid = ClientData.GetAccessGroupGuid(AccessGroupNo, ref pErrorString);
      }
      rParams.AddParam("caObjectID", DbType.Guid, roguid);
      rParams.AddParam("AgNo", DbType.Int32, AccessGroupNo);
      return rParams;
    }


    /// <summary>
    /// Saves in a fixed order and stops at the first step that returns a non-empty error string.
    /// The dedicated access group row goes first, then the business layer write data, then the APB
    /// update, which runs only when an APB flag is set. pErrString ends up holding the result of
    /// the last step that ran.
    /// </summary>
    public override bool SaveChanges(ref string pErrString)
    {
      bool rvRet = true;
      pErrString = SaveDedicatedAccessGroupName();
      rvRet = string.IsNullOrEmpty(pErrString);
      if(rvRet)
      {
        pErrString = ClientData.SetData(businessLayerClass.WriteData);
        rvRet = string.IsNullOrEmpty(pErrString);
        if(rvRet)
        {
          if(APBChanged || APBAreaChanged)
          {
            pErrString = ClientData.ApbAreaChanged(Badge, Facility, CurrentObjectId, APBAreaChanged, APBChanged, APBArea,"");
            rvRet = string.IsNullOrEmpty(pErrString);
          }
        }
      }
      return rvRet;
    }

    /// <summary>
    /// Starts a new person record and returns its id, or Guid.Empty with the error copied to
    /// ErrorMessage when the data layer reports one.
    /// </summary>
    public override Guid CreateNewDevice()
    {
        string errorString = null;
        AccessGroupDataSet = null;
      businessLayerClass = ClientData.AddNewPerson(ref errorString,DelayedLookups);
      Guid rvGuid;
      rvGuid = new Guid();
      if(string.IsNullOrEmpty(errorString))
      {
        AddingNew = true;
        rvGuid = Guid.NewGuid();
        // One new Guid serves as the caObjectID and PersonID of the main row and the PersonID of
        // the Badge row, which ties the new badge to the new person before anything is saved.
        businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["caObjectID"] = rvGuid;
        businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["PersonID"] = rvGuid;
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = 0;
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["PersonID"] = rvGuid;
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"] = 0;
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["Series"] = 0;
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"] = 0;
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"] = 0;
        // Chained assignment: the shunt and all three organisation columns receive 0.
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["ShuntId"] = businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["OrgAssoc"] = businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["OrgId"] = businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["OrgCategory"] = 0;
        CurrentObjectId = rvGuid;
        // The Badge row gets its own object id, separate from the person id set above.
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["caObjectID"] = Guid.NewGuid();
        // Badge and Facility are read back from the new Badge row; Convert throws if either column
        // is still DBNull here.
        badge = Convert.ToInt64(businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["badge"]);
        facility = Convert.ToInt32(businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["facility"]);
      }
      else
      {
        rvGuid = Guid.Empty;
        ErrorMessage = errorString;
      }
      return rvGuid;
      
    }

    /// <summary>
    /// Check to see if the Badge and Facility combo is legacy.
    /// </summary>
    /// <returns>True if badge and facility combo exist in badgeformat or badgeformat2.</returns>
    public bool LegacyCheck()
    {
      // Each row of the checkforlegacy result is tested on its fifth column by position. The first
      // value above 2 ends the scan with true, and a null result, no table or no rows give false.
      bool rgd = false;
      QueryParamList parameters = new QueryParamList();
      parameters.AddParam("facility", DbType.Int32, Facility);
      parameters.AddParam("badge", DbType.Int64, Badge);
      DataSet rst = GetResultSet("checkforlegacy", parameters);
      if (rst != null)
      {
        if (rst.Tables.Count > 0)
        {
          if (rst.Tables[0].Rows.Count > 0)
          {
            foreach (object i in rst.Tables[0].Rows)
            {
              if (System.Convert.ToInt32(((DataRow)i)[4]) > 2)
              {
                rgd = true;
                break;
              }
            }
          }
        }
      }
      return rgd;
    }

    /// <summary>
    /// Replaces businessLayerClass with a new badge object for CurrentObjectId using the
    /// controller's DelayedLookups setting, then copies the generated badge and facility numbers
    /// into Badge and Facility. On an error string nothing further is done and no message is
    /// stored.
    /// </summary>
    public void AddNewBadge()
    {
      string errorString = null;
      businessLayerClass = ClientData.AddNewBadge(ref errorString, CurrentObjectId,DelayedLookups);
      if(string.IsNullOrEmpty(errorString))
      {
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["caObjectID"] = Guid.NewGuid();
        // The lower-case table name still finds the Badge table, because DataTableCollection falls
        // back to a case-insensitive match when only one table fits.
        Badge = Convert.ToInt64(businessLayerClass.WriteData.Data.Tables["badge"].Rows[0]["badge"]);
        Facility = Convert.ToInt32(businessLayerClass.WriteData.Data.Tables["badge"].Rows[0]["facility"]);
      }
    }

    /// <summary>
    /// Works like AddNewBadge() but for an explicit person id, always asks for delayed lookups, and
    /// also zeroes the permission, agency, series, site, PIV, shunt and organisation columns as
    /// CreateNewDevice does.
    /// </summary>
    public void AddNewBadge(Guid CurrentPersonId)
    {
      string errorString = null;
      businessLayerClass = ClientData.AddNewBadge(ref errorString, CurrentPersonId, true);
      if (string.IsNullOrEmpty(errorString))
      {
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["caObjectID"] = Guid.NewGuid();
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = 0;
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"] = 0;
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["Series"] = 0;
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"] = 0;
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"] = 0;
        businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["ShuntId"] = businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["OrgAssoc"] = businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["OrgId"] = businessLayerClass.WriteData.Data.Tables["Badge"].Rows[0]["OrgCategory"] = 0;
        Badge = Convert.ToInt64(businessLayerClass.WriteData.Data.Tables["badge"].Rows[0]["badge"]);
        Facility = Convert.ToInt32(businessLayerClass.WriteData.Data.Tables["badge"].Rows[0]["facility"]);
      }
    }

    /// <summary>
    /// Appends a BadgeAccess row for the current Badge and Facility at sequence pSeqNo with
    /// PointAccess off, leaving AGroupNo to the caller. A loaded or new object is required. The
    /// badge values are copied into the row now and changed later only by UpdateBadgeFields and
    /// UpdateFacilityFields.
    /// </summary>
    public void AddNewAccessGroup(int pSeqNo)
    {
        DataTable table = businessLayerClass.WriteData.Data.Tables[BadgeAccessTableName];
        DataRow row = table.NewRow();
        row["LastUpdated"] = DateTime.Now;
        row["caObjectID"] = Guid.NewGuid();
        row["Badge"] = Badge;
        row["facility"] = Facility;
        row["PointAccess"] = false;
        row["AGSeq"] = pSeqNo;
        table.Rows.Add(row);
    }

    /// <summary>
    /// Adds an access group to the list the editor offers. The list is the agbybadgefacility1 table
    /// when pNeedsPaging is set, otherwise the table named by AccessGroupLookupName. Nothing
    /// happens when neither table exists.
    /// </summary>
    public void AddNewAccessGroupToLookup(int pAccessGroupNo, string pDescription, bool pNeedsPaging)
    {
      DataTable rel = null;

        if (pNeedsPaging)
        {
            rel = GetAGByBadgeFacility;
        }
        else
        {
            string lookupName = AccessGroupLookupName();
            if (!string.IsNullOrEmpty(lookupName))
            {
                rel = GetStaticTable(lookupName);
               
            }
        }

      if (rel != null)
      {
         // Single quotes are doubled for DataTable filter syntax, so a description such as O'Neil
         // becomes O''Neil inside the quoted literal.
         string escapedDescription = pDescription == null ? null : pDescription.Replace("'", "''");
         // A row is added only when no row has the same DisplayMember, so a duplicate description
         // is skipped even when its group number differs.
         if(rel.Select("DisplayMember='" + escapedDescription + "'").Length == 0)
         {
          DataRow row = rel.NewRow();
          row["ValueMember"]= pAccessGroupNo;
          row["DisplayMember"] = pDescription;
          rel.Rows.Add(row);
         }
      }
    }

    /// <summary>
    /// Marks the first live BadgeAccess row whose AGroupNo equals pKey as deleted; rows already
    /// deleted are skipped, because reading their current values throws. AGSeq of the remaining
    /// rows is left unchanged, unlike in the string overload.
    /// </summary>
    public void DeleteAG(int pKey)
    {
      foreach (DataRow row in businessLayerClass.WriteData.Data.Tables[BadgeAccessTableName].Rows)
      {
        if (row.RowState != DataRowState.Deleted)
        { 
          if(MiscUtils.CheckIntNull("AGroupNo", row).Equals(pKey))
          {
            row.Delete();
            // Leaving at once also keeps the loop valid, because Delete on a row added since the
            // last accept removes it from the collection.
            break;
          }
        }
      }

    }

    /// <summary>
    /// Deletes the live BadgeAccess row whose caObjectID text equals pKey, then renumbers the live
    /// rows' AGSeq from 1 upward.
    /// </summary>
    public void DeleteAG(string pKey)
    {
        DataTable dt = businessLayerClass.WriteData.Data.Tables[BadgeAccessTableName];
        int counter;

        foreach (DataRow row in dt.Rows)
        {
            if (row.RowState != DataRowState.Deleted)
            {
                if (MiscUtils.CheckNull("caObjectID", row).Equals(pKey))
                {
                    row.Delete();
                    break;
                }
            }
        }
        // Renumbering keeps the sequence without gaps: removing the second of three groups leaves
        // the others at 1 and 2. GetAccessReaders depends on this when it looks up slots 1 to 16.
        counter = 1;
        foreach (DataRow row in dt.Rows)
        {
            if (row.RowState != DataRowState.Deleted)
            {
                row["AGSeq"] = counter++;
            }
        }
    }

    /// <summary>
    /// Deletes the current badge using CurrentObjectId, Badge, Facility and BadgeObjectId. On a
    /// null or empty result, Badge and Facility are zeroed so that later parameter lists no longer
    /// name it.
    /// </summary>
    public string DeleteBadge()
    {
      QueryParamList parameters = new QueryParamList();
      parameters.AddParam("PersonID", DbType.Guid, CurrentObjectId);
      parameters.AddParam("Badge", DbType.Int64, Badge);
      parameters.AddParam("Facility", DbType.Int32, Facility);
      var rString = ClientData.DeleteBadge(parameters, BadgeObjectId);
      if(string.IsNullOrEmpty(rString))
      {
        Badge = 0;
        Facility = 0;
      }
      return rString;
    }

    /// <summary>
    /// Same delete for an explicitly given badge. On success it still zeroes the controller's own
    /// Badge and Facility, even when they held a different badge.
    /// </summary>
    public string DeleteBadge(Guid PersonnelId, Guid caObjectId, long bageNo, int facility)
    {
        QueryParamList parameters = new QueryParamList();
        parameters.AddParam("PersonID", DbType.Guid, PersonnelId);
        parameters.AddParam("Badge", DbType.Int64, bageNo);
        parameters.AddParam("Facility", DbType.Int32, facility);
        var rString = ClientData.DeleteBadge(parameters, caObjectId);
        if (string.IsNullOrEmpty(rString))
        {
            Badge = 0;
            Facility = 0;
        }
        return rString;
    }

    /// <summary>
    /// Deletes a badge, or the whole person when it is their only one. With more than one badge,
    /// the four-argument overload removes just this badge. Otherwise the Personnel delete runs with
    /// the person, object, badge, facility and access group keys.
    /// </summary>
    public string DeleteBadge(Guid PersonnelId, Guid caObjectId, long bageNo, int facility,int agNo)
    {
        // When present, the LanguageId cookie sets the data layer language first; its value must
        // be an integer or Convert throws.
        if(HttpContext.Current.Request.Cookies["LanguageId"] != null)
        {       
            VelriRex.BL.ClientDataHandler.ClientData.SetLanguageId(Convert.ToInt32(HttpContext.Current.Request.Cookies["LanguageId"].Value));
        }
        QueryParamObj obj1 = new QueryParamObj("PersonID", DbType.Guid, PersonnelId, ParameterDirection.Input);
        QueryParamObj obj2 = new QueryParamObj("caObjectID", DbType.Guid, caObjectId, ParameterDirection.Input);
        QueryParamObj obj3 = new QueryParamObj("badge", DbType.Int64, bageNo, ParameterDirection.Input);
        QueryParamObj obj4 = new QueryParamObj("facility", DbType.Int32, facility, ParameterDirection.Input);
        QueryParamObj obj5 = new QueryParamObj("AgNo", DbType.Int32, agNo, ParameterDirection.Input);
        QueryParamList parameters = new QueryParamList();
        parameters.Add(obj1);
        parameters.Add(obj2);
        parameters.Add(obj3);
        parameters.Add(obj4);
        parameters.Add(obj5);
        QueryParamObj objOperator = new QueryParamObj("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId, ParameterDirection.Input);
        parameters.Add(objOperator);
        var rs = GetResultSet("badgegrid", parameters);
        
        // GetBadgeCount runs the badge grid query again, and a count of 0 or 1 takes the
        // delete-person branch.
        if(GetBadgeCount(PersonnelId) > 1)
        {
            return DeleteBadge(PersonnelId, caObjectId, bageNo, facility);
        }
        else
        {
            // Taking OperatorId out leaves only the five key parameters for DeleteData.
            objOperator = parameters.Where(w => w.ParamName == "OperatorId").FirstOrDefault();
            if (objOperator != null)
                parameters.Remove(objOperator);
            return ClientData.DeleteData("Personnel",parameters);
        }            
    }


    /// <summary>
    /// Counts the rows of the badgegrid table for the person as seen by the current operator; when
    /// GotData reports no data, the count stays 0.
    /// </summary>
    public int GetBadgeCount(Guid PersonnelId)
    {
        int returnCount = 0;
        QueryParamList parameters = new QueryParamList();
        parameters.AddParam("personid", DbType.Guid, PersonnelId);
        parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
        DataSet rs = GetResultSet("badgegrid", parameters);
        
        if (MiscUtils.GotData(rs))
        {
            returnCount = rs.Tables["badgegrid"].Rows.Count;
        }
        return returnCount;
    }


    /// <summary>
    /// Null when WriteData has no BadgeAccess table, because the DataTableCollection indexer
    /// returns null for an unknown name; UpdateBadgeTables checks for that.
    /// </summary>
    public DataTable BadgeAccessTable()
    {
      return businessLayerClass.WriteData.Data.Tables[BadgeAccessTableName];
    }

    /// <summary>
    /// Queries dedicatedaccess for the current Badge and Facility on first read and keeps the
    /// result until the property is set to null. LoadObjectFromId, CreateNewDevice,
    /// SetDedicatedAccessGroupName and a successful dedicated save do that. Each query writes its
    /// error string to ErrorMessage, replacing any earlier message.
    /// </summary>
    public DataSet AccessGroupDataSet
    {
      get 
        { 

            if(accessGroupDataSet == null)
            {
                QueryParamList parameters = new QueryParamList();
                parameters.AddParam("badge", DbType.Int64, Badge);
                parameters.AddParam("facility", DbType.Int32, Facility);
                string pErrorString = string.Empty;
                accessGroupDataSet = ClientData.GetResultSet("dedicatedaccess", parameters, ref pErrorString);
                ErrorMessage = pErrorString;
            }
            return accessGroupDataSet;
            
        }
      set { accessGroupDataSet = value; }
    }



    /// <summary>
    /// Returns null until an object with at least one static table is loaded. With DelayedLookups
    /// the name is run as a query for the current Badge, Facility and operator, and the first table
    /// is returned. Otherwise the preloaded StaticData table of that name is returned, which is
    /// null for an unknown name.
    /// </summary>
    public override DataTable GetStaticTable(string pTableName)
    {
        DataTable rvDataTable = null;
        if (businessLayerClass != null && businessLayerClass.StaticData.Data.Tables.Count > 0)
        {
            if (DelayedLookups)
            {
                var parameters = new QueryParamList();
                parameters.AddParam("Badge", DbType.Int64, Badge);
                parameters.AddParam("Facility", DbType.Int32, Facility);
                parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                DataSet rs = ClientData.GetResultSet(pTableName, parameters);

                if (MiscUtils.GotData(rs))
                {


                    rvDataTable = rs.Tables[0];

                }
            }

            else
            {
                rvDataTable = businessLayerClass.StaticData.Data.Tables[pTableName];
            }
        }

        return rvDataTable;
    }

    public DataTable CustomTable()
    {
        return businessLayerClass.WriteData.Data.Tables[CustomTableName];
    }
    /// <summary>
    /// Calls GetNextPrimary for MAccGrp and AgrpNo on every read; the value is not cached.
    /// </summary>
    public int GetNextAccessGroupNo
    {
        get
        {
            return ClientData.GetNextPrimary("MAccGrp", "AgrpNo");
        }
    }

    /// <summary>
    /// Removes an access group from the same lookup table that AddNewAccessGroupToLookup adds to,
    /// matching on ValueMember instead of the description. A group number of zero or less, an empty
    /// table or a missing table does nothing, and only the first match is removed.
    /// </summary>
    public void DeleteAccessGroupLookup(int pAccessGroupNo, bool pNeedsPaging)
    {
      DataTable rel = null ;

      if (pNeedsPaging)
      {
          rel = GetAGByBadgeFacility;
      }
      else
      {
          string lookupName = AccessGroupLookupName();
          if (!string.IsNullOrEmpty(lookupName))
          {
              rel = GetStaticTable(lookupName);
          }
      }

      if (rel!=null)
      {
        if (rel.Rows.Count > 0)
        {
          if (pAccessGroupNo > 0)
          {
            foreach (DataRow row in rel.Rows)
            {
              if (row.RowState != DataRowState.Deleted)
              {
                // A DBNull ValueMember makes Convert.ToInt32 throw.
                if (Convert.ToInt32(row["ValueMember"]).Equals(pAccessGroupNo))
                {
                  row.Delete();
                  row.EndEdit();
                  break;
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Finds the GUI field definition for AGroupNo in BadgeAccess. It returns the query name when
    /// DelayedLookups is set and the static lookup name otherwise, which is how GetStaticTable
    /// reads the name. Null when no definition exists.
    /// </summary>
    public string AccessGroupLookupName()
    {
      string rval = null;
      GuiFieldObj lu = null;
      lu = businessLayerClass.StaticData.GuiFieldList.Item("AGroupNo", BadgeAccessTableName);
      if(lu !=null)
      {
          if (DelayedLookups)
              rval = lu.LookUpQuery;
          else
              rval = lu.LookUp;
      }

      return rval;
    }

    /// <summary>
    /// Description of the first dedicated access row, or an empty string when there is none;
    /// reading it may run the AccessGroupDataSet query.
    /// </summary>
    public string GetDedicatedAccessGroupName
    {
      get
      {
        string rrr = string.Empty;
        DataSet ds = AccessGroupDataSet;
        if (MiscUtils.GotData(ds))
        {
          DataTable tbl = ds.Tables[0];
          if(tbl!=null)
          {
            if (tbl.Rows.Count > 0)
            {
              rrr = tbl.Rows[0]["Description"].ToString();
            }
          }
        }
        return rrr;
      }
    }

    /// <summary>
    /// Forces a fresh dedicatedaccess query, then adds one row with the given number and name and
    /// PointAccess on, but only when that result has a table with no rows. An existing row is left
    /// as it is. The return value is always null, and SaveDedicatedAccessGroupName later writes the
    /// row.
    /// </summary>
    public string SetDedicatedAccessGroupName(string pGroupName, int pGroupNo)
    {
      AccessGroupDataSet = null;
      DataSet ds = AccessGroupDataSet;
        if (MiscUtils.GotTable(ds))
        {
            DataTable tbl = ds.Tables[0];
            if (tbl != null)
            {
                if (tbl.Rows.Count.Equals(0))
                {
                    DataRow row = tbl.NewRow();
                    row["caObjectId"] = Guid.NewGuid();
                    row["PointAccess"] = true;
                    tbl.Rows.Add(row);
                    // The row is added before the number, time and description are set, so these
                    // writes go through Rows[0], which is this row because the table was empty.
                    tbl.Rows[0]["aGrpNo"] = pGroupNo;
                    tbl.Rows[0]["LastUpdated"] = DateTime.UtcNow;
                    tbl.Rows[0]["Description"] = pGroupName;
                }
            }
        }
      
      return null;
    }

    /// <summary>
    /// Writes the first dedicated access row through the data layer and tells it from the Added
    /// state whether the row is new. With no data it returns an empty string, which SaveChanges
    /// treats as success. On success the cache is dropped so the next read reloads.
    /// </summary>
    public string SaveDedicatedAccessGroupName()
    {
      string rVal = string.Empty;
      // Reading AccessGroupDataSet here runs the query if the cache is empty, so even a save with
      // nothing pending may query.
      if(MiscUtils.GotData(AccessGroupDataSet))
      {
        DataTable tbl = AccessGroupDataSet.Tables[0];
        if (tbl != null)
        {
          if (tbl.Rows.Count > 0)
          {
            // EndEdit commits any pending edit first, so the state and values passed on are
            // current.
            tbl.Rows[0].EndEdit();
            rVal = ClientData.SetDedicatedAccessGroupName(tbl.Rows[0].RowState == DataRowState.Added, MiscUtils.CheckNull("Description", tbl.Rows[0]), MiscUtils.CheckIntNull("aGrpNo", tbl.Rows[0]));
            if(string.IsNullOrEmpty(rVal))
            {
              AccessGroupDataSet = null;
            }
          }
        }
      }
      return rVal;
    }
    /// <summary>
    /// Runs dedicatedaccessgrid for the current operator on every read and returns its first table,
    /// or null when there is no result or no table.
    /// </summary>
    public DataTable GetDedicatedAccessDataSet
    {
      get
      {
        DataTable rvTable = null;
        string pDataItem = "dedicatedaccessgrid";
        var parameters = new QueryParamList();
        parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
        DataSet rvDataSet = GetResultSet(pDataItem, parameters);
        if (rvDataSet != null)
        {
            if (rvDataSet.Tables.Count > 0)
            {
                rvTable = rvDataSet.Tables[0];
               
            } //end if GetResultSet.Tables.Count > 0
        }//end if GetResultSet != null
        return rvTable;
      }
    }

    /// <summary>
    /// Runs accessgroupquery for one group number and returns its first table, or null.
    /// </summary>
    public DataTable GetAccessGroupData(int pAccessGroupNo)
    {
      DataTable dataFound = null;
      var parameters = new QueryParamList();
      parameters.AddParam("AgNo", DbType.Int32, pAccessGroupNo);
      DataSet rvDataSet = GetResultSet("accessgroupquery", parameters);
      if (rvDataSet != null)
      {
        if (rvDataSet.Tables.Count > 0)
        {
          dataFound = rvDataSet.Tables[0];
        } //end if GetResultSet.Tables.Count > 0
      }//end if GetResultSet != null
      return dataFound;

    }

    /// <summary>
    /// The AccGrp write table; CheckScheduleExists finds its rows by PnlRef.
    /// </summary>
    public DataTable GetAccessGroupDetail
    {
      get
      {
        return businessLayerClass.WriteData.Data.Tables["AccGrp"];
      }
    }

    /// <summary>
    /// With a loaded object it passes the query name or the lookup name, depending on
    /// DelayedLookups, to match how GetStaticTable reads names. With no object it falls back to the
    /// cached result set for the query name.
    /// </summary>
    public DataTable GetLookupDataSet(string pQueryName, string pLookupName)
    {
      DataTable rel = null;
      if (businessLayerClass != null)
      {
        string queryName = DelayedLookups ? pQueryName : pLookupName;
        rel = GetStaticTable(queryName);
      }
      else
        rel = GetCachedResultSet(pQueryName);

      return rel;
    }

    /// <summary>
    /// When the badge number changes, it stores the new number and rewrites the Badge column of
    /// every live BadgeAccess and UserFields row, so the child rows follow the badge. Passing the
    /// current number does nothing.
    /// </summary>
    public void UpdateBadgeFields(long pBadge)
    {
      if (!Badge.Equals(pBadge))
      {
          Badge = pBadge;
          UpdateBadgeTables(pBadge, "Badge", BadgeAccessTable());
          UpdateBadgeTables(pBadge, "Badge", CustomTable());
      }
    }

    /// <summary>
    /// Same as UpdateBadgeFields, applied to the Facility column.
    /// </summary>
    public void UpdateFacilityFields(int pFacility)
    {
      if (!Facility.Equals(pFacility))
      {
        Facility = pFacility;
        UpdateBadgeTables(pFacility, "Facility", BadgeAccessTable());
        UpdateBadgeTables(pFacility, "Facility", CustomTable());
      }
    }

    /// <summary>
    /// Writes pValue into pColName of each row not marked deleted; a null or empty table is
    /// skipped.
    /// </summary>
    private void UpdateBadgeTables(object pValue, string pColName, DataTable dt)
    {
      if (dt != null)
      {
        if (dt.Rows.Count > 0)
        {
          foreach (DataRow row in dt.Rows)
          {
            if (row.RowState != DataRowState.Deleted)
              row[pColName] = pValue;
            EndEdit();
          }
        }
      }
    }

    /// <summary>
    /// Reads through BadgeCustomData, so it loads and repopulates the definitions, and it throws
    /// when no definition table could be loaded.
    /// </summary>
    public int GetCustomFieldCount
    {
        get { return BadgeCustomData.Rows.Count; }
    }

    /// <summary>
    /// The userfielddef definitions load once, but their UserFieldValue column is refilled from the
    /// current UserFields rows on every read, so the values follow whichever person or badge is
    /// loaded.
    /// </summary>
    public DataTable BadgeCustomData
    {
       get 
      {
        if (badgeCustomData == null)
        {
            badgeCustomData = GetCachedResultSet("userfielddef");
        }

          if (badgeCustomData != null)
            {
                PopulateCustomFieldsDataSet();
            }
        return badgeCustomData;
       }

       set 
      { 
        badgeCustomData = value;
      }
    }

    /// <summary>
    /// Copies into each definition row the value of the first UserFields row with the same
    /// userFieldID, or sets it to null when there is none. Definition rows without an id are
    /// skipped, and nothing happens until both tables exist.
    /// </summary>
    public void PopulateCustomFieldsDataSet()
    {
      DataTable fieldsTable = CustomTable();
      if (fieldsTable != null && badgeCustomData != null)
      {
        foreach (DataRow row in badgeCustomData.Rows)
        {
            if (!row["userFieldID"].Equals(DBNull.Value))
            {
                int fID = Convert.ToInt32(row["userFieldID"]);
                // The id is converted to int before it goes into the filter, so the expression is
                // a plain numeric comparison.
                DataRow[] userDefinedFieldsRows = fieldsTable.Select("userFieldID=" + fID.ToString());
                if (userDefinedFieldsRows.Length > 0)
                {
                    DataRow newRow = userDefinedFieldsRows[0];
                    row["UserFieldValue"] = newRow["UserFieldValue"].ToString();                    
                }
                else
                {
                    row["UserFieldValue"] = null;
                }            
            }
        }
      }

    }

    /// <summary>
    /// Merges edited values from pDataTable, one row per field definition, into UserFields. When no
    /// stored row exists and a value is given, a new row is created. Afterwards every UserFields
    /// row is given the current Facility.
    /// </summary>
    public void UpdateCustomFieldsDataSet(DataTable pDataTable)
    {
      DataTable table = CustomTable();
      if (table != null && pDataTable != null)
      {
       foreach(DataRow row in pDataTable.Rows)
       {
        if (!row["userFieldID"].Equals(DBNull.Value))
         {
          int fID = Convert.ToInt32(row["userFieldID"]);
          DataRow[] userDefinedFieldsRows = table.Select("userFieldID=" + fID.ToString());
          if (userDefinedFieldsRows.Length > 0)
          {
            DataRow newRow = userDefinedFieldsRows[0];
              // A null incoming value deletes the stored row. A value is rewritten only when it
              // differs, letter case included.
              if (row["UserFieldValue"].Equals(DBNull.Value))
              {
                  newRow.Delete();
              }
              else
              {
                  int compare = string.Compare(newRow["UserFieldValue"].ToString(), row["UserFieldValue"].ToString(), false);
                  if (!compare.Equals(0))
                  {
                      newRow["UserFieldValue"] = row["UserFieldValue"].ToString();
                  }
              }
            }
          else
          {
              if (!row["UserFieldValue"].Equals(DBNull.Value))
              {
                  // New rows take Badge, Facility and CurrentObjectId from the controller, so
                  // those must already refer to the badge being edited.
                  DataRow newRow = table.NewRow();
                  newRow["LastUpdated"] = DateTime.UtcNow;
                  newRow["caObjectID"] = Guid.NewGuid();
                  newRow["Badge"] = Badge;
                  newRow["facility"] = Facility;
                  newRow["PersonId"] = CurrentObjectId;
                  newRow["UserFieldValue"] = row["UserFieldValue"].ToString();
                  newRow["UserFieldID"] = Convert.ToInt32(row["UserFieldId"]);
                  table.Rows.Add(newRow);
              }
          }          
        
        }
       }
        foreach (DataRow uRow in businessLayerClass.WriteData.Data.Tables[CustomTableName].Rows)
        {
            uRow["Facility"] = Facility;
            uRow.EndEdit();
        }
      }
    }

    /// <summary>
    /// Reads through GetStaticTable, so with DelayedLookups mshuntlookup1 is run as a query for the
    /// current badge; otherwise it comes from the preloaded tables.
    /// </summary>
    public DataTable GetShuntLookupDataSet
    {
      get
      {
        string queryName = "mshuntlookup1";
        DataTable rel = null;
        if (businessLayerClass != null)
        {
          rel = GetStaticTable(queryName);
        }
        return rel;
      }
    }

    /// <summary>
    /// Reports whether shunt pShunt is active; a missing row or a DBNull Active gives false. With
    /// DelayedLookups it queries mshuntbyid and leaves pShuntGroup unchanged. Otherwise it scans
    /// the shunt lookup for the matching ValueMember and also returns that row's DisplayMember in
    /// pShuntGroup.
    /// </summary>
    public bool ShuntActive(int pShunt,ref string pShuntGroup)
    {
      bool active = false;

      if (DelayedLookups)
      {
          QueryParamList parameters = new QueryParamList();
          parameters.AddParam("ShuntId", DbType.Int32, pShunt);
          DataSet data = GetResultSet("mshuntbyid", parameters);
          if (data != null)
          {
              if (data.Tables.Count > 0)
              {
                  if (data.Tables[0].Rows.Count > 0 && data.Tables[0].Rows[0]["Active"] != DBNull.Value)
                  {
                      active = System.Convert.ToBoolean(data.Tables[0].Rows[0]["Active"]);
                  }
              }
          }
      }
      else
      {
          foreach (DataRow row in GetShuntLookupDataSet.Rows)
          {
              if (System.Convert.ToInt32(row["ValueMember"]).Equals(pShunt))
              {
                  if (row["Active"] != DBNull.Value)
                  {
                      active = System.Convert.ToBoolean(row["Active"]);
                  }
                  pShuntGroup = row["DisplayMember"].ToString();
                  break;
              }
          }
      }
     
      return active;
    }

    public bool BadgeExists(long pBadge, int pFacility, string pPiviBadge)
    {
        return ClientData.BadgeExists(pBadge, pFacility, pPiviBadge);
    }

    /// <summary>
    /// These join properties read a named StaticData table directly, without the DelayedLookups
    /// query path, and return null before load or when the table is absent.
    /// </summary>
    public DataTable GetBadgeJoins
    {
        get
        {
            DataTable rel = null;
            if (businessLayerClass != null && businessLayerClass.StaticData.Data.Tables.Count > 0)
            {
                rel = businessLayerClass.StaticData.Data.Tables["badgelookupjoin1"];
            }
            return rel;
        }
    }

    public DataTable GetPersonJoins
    {
        get
        {
            DataTable rel = null;
            if (businessLayerClass != null && businessLayerClass.StaticData.Data.Tables.Count > 0)
            {
                rel = businessLayerClass.StaticData.Data.Tables["personlookupjoin1"];
            }
            return rel;
        }
    }

    /// <summary>
    /// This is the table that both access group lookup methods use when paging is requested.
    /// </summary>
    public DataTable GetAGByBadgeFacility
    {
        get
        {
            DataTable rel = null;
            if (businessLayerClass != null && businessLayerClass.StaticData.Data.Tables.Count > 0)
            {
                rel = businessLayerClass.StaticData.Data.Tables["agbybadgefacility1"];
            }
            return rel;
        }
    }

    /// <summary>
    /// Both badging queries return fixed values whatever the controller's state.
    /// </summary>
    public bool IsBadgingEnabled()
    {
        return false;
    }
    public int GetBadgingType()
    {
        return 0;
    }

    /// <summary>
    /// Maps the grid columns to the generic paged result fields. personID maps to the object id,
    /// Facility and Badge to the two key values, and the name, date and enabled columns to item
    /// fields.
    /// </summary>
    private void SetFieldMappings()
    {
      FieldMappings.Add("personID", PagedItemResultField.caObjectId);
      FieldMappings.Add("ItemName", PagedItemResultField.ItemName);
      FieldMappings.Add("Facility", PagedItemResultField.KeyValue1);
      FieldMappings.Add("Badge", PagedItemResultField.KeyValue2);
      FieldMappings.Add("LastUpdated", PagedItemResultField.LastModified);
      
      FieldMappings.Add("LastName", PagedItemResultField.ItemField2);
      FieldMappings.Add("FrstName", PagedItemResultField.ItemField3);
      FieldMappings.Add("ActvDate", PagedItemResultField.ItemField5);
      FieldMappings.Add("ExprDate", PagedItemResultField.ItemField6);
      FieldMappings.Add("EnabledText", PagedItemResultField.IsEnabled);
    
    }

    private Dictionary<string, PagedItemResultField> resultFieldMappings = new Dictionary<string, PagedItemResultField>();

    public Dictionary<string, PagedItemResultField> ResultFieldMappings
    {
      get { return resultFieldMappings; }
      set { resultFieldMappings = value; }
    }

    /// <summary>
    /// Fills the searchable Facility, Badge and name fields. Calling it twice on the same
    /// dictionary throws, because Dictionary.Add rejects duplicate keys.
    /// </summary>
    private void SetResultFieldMappings()
    {
      ResultFieldMappings.Add("Facility", PagedItemResultField.KeyValue1);
      ResultFieldMappings.Add("Badge", PagedItemResultField.KeyValue2);
      ResultFieldMappings.Add("LastName", PagedItemResultField.ItemField2);
      ResultFieldMappings.Add("FrstName", PagedItemResultField.ItemField3);
    }
    /// <summary>
    /// Grid columns in display order 0 to 7 with localised captions. Enabled is shown through its
    /// EnabledText column, and personID takes order -1 with no caption.
    /// </summary>
    public override ColumnCollection PagedColumnsArray()
    {
        ColumnCollection columnArray = new ColumnCollection();
        
        columnArray.AddColumn("person", "LastName", "LastName", 0, LanguageLoader.GetText("String_Last_Name"));
        columnArray.AddColumn("person", "FrstName", "FrstName", 1, LanguageLoader.GetText("String_First_Name"));
        columnArray.AddColumn("badge", "Facility", "Facility", 2, LanguageLoader.GetText("String_Facility"));
        columnArray.AddColumn("badge", "Badge", "Badge", 3, LanguageLoader.GetText("String_BadgeNo"));        
        columnArray.AddColumn("badge", "Enabled", "EnabledText", 4, LanguageLoader.GetText("String_Enabled"));
        columnArray.AddColumn("badge", "ActvDate", "ActvDate", 5, LanguageLoader.GetText("PersonnelView_ActivationDate"));
        columnArray.AddColumn("badge", "ExprDate", "ExprDate", 6, LanguageLoader.GetText("String_ExpirationDate"));
        columnArray.AddColumn("badge", "LastUpdated", "LastUpdated", 7, LanguageLoader.GetText("String_Last_Edit"));
        columnArray.AddColumn("person", "personID", "personID", -1, null);
        return columnArray;
    }
    /// <summary>
    /// This function sets the fields that should get searched
    /// </summary>
    public ColumnCollection PagedResultColumnsArray()
    {
      // Search columns use table-prefixed field names (p. and b.) but keep the grid names
      // LastName, FrstName, Facility and Badge, which match the keys in ResultFieldMappings.
      ColumnCollection columnArray = new ColumnCollection();
      columnArray.AddColumn("person", "p.LastName", "LastName", 0, LanguageLoader.GetText("String_Last_Name"));
      columnArray.AddColumn("person", "p.FrstName", "FrstName", 1, LanguageLoader.GetText("String_First_Name"));
      columnArray.AddColumn("badge", "b.Facility", "Facility", 2, LanguageLoader.GetText("String_Facility"));
      columnArray.AddColumn("badge", "b.Badge", "Badge", 3, LanguageLoader.GetText("String_BadgeNo"));
      return columnArray;

    }
    
    public bool IsBCValid(BusinessLayerClass businessLayerClass)
    {
      return false;
    }

    /// <summary>
    /// Null before any object is loaded; otherwise the BadgeCategories write table, which is itself
    /// null when absent.
    /// </summary>
    public DataTable BadgeCategories
    {
      get
      {
         
        if (businessLayerClass != null)
        {
          return businessLayerClass.WriteData.Data.Tables["BadgeCategories"];
        }
        else
          return null;
      }
    }


    /// <summary>
    /// Queries checkDedicatedAG on first read only, with the text "Badge " followed by the number,
    /// so badge 1234 is looked up as "Badge 1234". Unlike AccessGroupDataSet, nothing in this class
    /// clears it when Badge changes; assigning null forces a new query.
    /// </summary>
    public DataSet CheckDedicatedAG
    {
      get
      {
        if (checkDedicatedAG == null)
        {
          QueryParamList parameters = new QueryParamList();
          parameters.AddParam("description", DbType.String, "Badge " + Badge);
          string pErrorString = string.Empty;
          checkDedicatedAG = ClientData.GetResultSet("checkDedicatedAG", parameters, ref pErrorString);
        }
        return checkDedicatedAG;
      }
      set
      {
        checkDedicatedAG = value;
      }
    }

    /// <summary>
    /// gets the supervisor's lookup
    /// </summary>
    /// <returns>returns supervisor's guid and name</returns>
    public DataTable GetSupervisorLookup()
    {
      // Filters by CurrentOperatorId and returns the first table, or null when there is no data.
      DataTable rvTable = null;
      var parameters = new QueryParamList();
      parameters.AddParam("OperatorId", DbType.Guid, CurrentOperatorId);
      var rvSet = ClientData.GetResultSet("supervisorlookup", parameters);
      if (MiscUtils.GotData(rvSet))
      {
        rvTable = rvSet.Tables[0];
      }
      return rvTable;
    }

    /// <summary>
    /// Looks up the given badge and facility, not the controller's own, and returns true only when
    /// the first row's BadgeType is 3; no data gives false.
    /// </summary>
    public bool CheckBadgeType(long badge, int facility)
    {
        var parameters = new QueryParamList();
        parameters.AddParam("Badge", DbType.Int64, badge);
        parameters.AddParam("Facility", DbType.Int32, facility);
        DataSet ds = ClientData.GetResultSet("getbadgeinfobybadge", parameters);
        bool carBadge = false;
        if(MiscUtils.GotData(ds))
        {
            carBadge = ((MiscUtils.CheckIntNull("BadgeType", ds.Tables[0].Rows[0]) == 3));
        }
        return carBadge;
    }

	/// <summary>
	/// True when any configured badge format has FmtLength 64, a FmtCLen of 0 or 64, and a FmtCOff
	/// of 0. A format with length 64, CLen 0 and offset 0 passes, and the same format with offset 8
	/// does not. The scan stops at the first match.
	/// </summary>
	public bool CheckConfiguredBadgeFormat64Len()
	{
		DataSet badgeFormatsAvailable = ClientData.GetBadgeFormats();
		bool is64LengthBadgeFormatConfigured = false;
        if (MiscUtils.GotData(badgeFormatsAvailable))
        {
            foreach (DataRow row in badgeFormatsAvailable.Tables[0].Rows)
            {
                int fmtLength = MiscUtils.CheckIntNull("FmtLength", row);
                int fmtCLength = MiscUtils.CheckIntNull("FmtCLen", row);
                int fmtCOffset = MiscUtils.CheckIntNull("FmtCOff", row);
                if (fmtLength == 64)
                {
                    if (fmtCLength == 0 || fmtCLength == 64)
                    {
                        if (fmtCOffset == 0)
                        {
                            is64LengthBadgeFormatConfigured = true;
                            break;
                        }
                    }
                }
            }
        }
		return is64LengthBadgeFormatConfigured;
	}

    /// <summary>
    /// Collects the readers that the badge's access groups reach. It looks up AGSeq slots 1 to 16
    /// in BadgeAccess, queries GetAccessReaders for each group number above zero, and merges the
    /// rows into one table sorted by ReaderName. Any exception is caught and the table built so far
    /// is returned.
    /// </summary>
    public DataTable GetAccessReaders()
    {
        DataTable dtAccessReaders = new DataTable();
        try
        {
            if (businessLayerClass != null)
            {
                if (businessLayerClass.BusinessLayerOk)
                {
                    for (int rCount = 1; rCount <= 16; rCount++)
                    {
                        int agNumber = 0;
                        // One row is taken per sequence slot; a slot with no row, or with a group
                        // number that converts to 0 or less, is skipped.
                        DataRow agRow = businessLayerClass.WriteData.Data.Tables["BadgeAccess"].Select("AGSeq=" + rCount).FirstOrDefault();
                        if (agRow != null)
                        {
                            agNumber = MiscUtils.NullableIntToInt(agRow["AGroupNo"]);
                        }
                        if (agNumber > 0)
                        {
                            QueryParamList parameters = new QueryParamList();

                            parameters.AddParam("AccessGroupID", DbType.Int16, agNumber);
                            parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                            DataSet ds = ClientData.GetResultSet("GetAccessReaders", parameters);
                            if (MiscUtils.GotData(ds))
                            {
                                // The first result with data supplies the column layout through
                                // Clone; while no row has been added, a later result's layout
                                // replaces it.
                                if (dtAccessReaders.Rows.Count == 0)
                                    dtAccessReaders = ds.Tables[0].Clone();

                                foreach (DataRow readerRow in ds.Tables[0].Rows)
                                {
                                    int blueToothLockType = 0;

                                    // TryParse leaves 0 when LockType is empty or not a number.
                                    Int32.TryParse(readerRow["LockType"].ToString(), out blueToothLockType);
                                    // Locks for which LockTypeFinder returns true are kept under
                                    // their own LockId. Any other reader needs a trimmed
                                    // BluetoothMac of at least 8 characters, which is copied into
                                    // LockId, so the same LockId filter catches duplicates of both
                                    // kinds.
                                    if (VelriRex.WirelessLocks.Core.LockTypeFinder.IsArchitekLock(blueToothLockType))
                                    {
                                        if (dtAccessReaders.Select("LockId='" + readerRow["LockId"].ToString() + "'").Length == 0)
                                        {
                                            dtAccessReaders.Rows.Add(readerRow.ItemArray);
                                        }
                                    }
                                    else
                                    {
                                        string macid = readerRow["BluetoothMac"].ToString().Trim();
                                        if (macid.Length >= 8 && dtAccessReaders.Select("LockId='" + macid + "'").Length == 0)
                                        {
                                            readerRow["LockId"] = macid;
                                            dtAccessReaders.Rows.Add(readerRow.ItemArray);
                                        }
                                    }

                                }

                            }
                        }
                    }
                    if (dtAccessReaders != null && dtAccessReaders.Rows.Count > 0)
                    {
                        // Sorting through DefaultView and ToTable produces a new table in
                        // ReaderName order.
                        DataView dvAccReaders = dtAccessReaders.DefaultView;
                        dvAccReaders.Sort = "ReaderName ASC";
                        dtAccessReaders = dvAccReaders.ToTable();
                    }
                }
            }
        }
        catch
        {
        }
        return dtAccessReaders;
     
    }

    /// <summary>
    /// Runs badgecustom for the current person, Badge, Facility and operator and returns the whole
    /// result set.
    /// </summary>
    public DataSet GetBadgeCustom()
    {
        var parameters = new QueryParamList();
        parameters.AddParam("personid", DbType.Guid, CurrentObjectId);
        parameters.AddParam("badge", DbType.Int64, Badge);
        parameters.AddParam("facility", DbType.Int16, Facility);
        parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
        return ClientData.GetResultSet("badgecustom", parameters);
    }

    /// <summary>
    /// Fetches the ElevetorDoorType static list and translates its DisplayMember text in place; an
    /// empty or missing list gives null, not an empty table.
    /// </summary>
    public DataTable SetElevetorDoorType()
    {
        DataTable dtStaticList = null;

        DataTable dtList = ClientData.GetStaticListResultSet("ElevetorDoorType");

        if (dtList != null && dtList.Rows.Count > 0)
        {
            LanguageLoader.TranslateTable(dtList, "List", "DisplayMember");

            dtStaticList = dtList;
        }

        return dtStaticList;
    }
    /// <summary>
    /// Returns the time schedules of the access group row whose value differs from the original one.
    /// </summary>
    private DataTable GetModifiedTz(DataRow drAccGrp)
    {
        // Builds one candidate row for each schedule column Tz1 to Tz16 and keeps it only where
        // the original and current values differ, with DBNull read as 0. A row in the Added state
        // has no original version, so its original is taken as 0. Tz3 changed from 5 to 7 gives a
        // row holding 5 and 7, and a new row with Tz1 set to 4 gives 0 and 4. Any exception ends
        // the loop and returns the rows gathered so far.
        DataTable tbl = new DataTable();
        try
        {
            tbl.Columns.Add(new DataColumn("PnlRef", typeof(int)));
            tbl.Columns.Add(new DataColumn("OriSchedule", typeof(int)));
            tbl.Columns.Add(new DataColumn("ModiSchedule", typeof(int)));

            DataRow dr = null;
            for (int tzpt = 1; tzpt <= 16; tzpt++)
            {
                dr = tbl.NewRow();
                dr["PnlRef"] = MiscUtils.CheckIntNull("PnlRef", drAccGrp);
                dr["OriSchedule"] = 0;
                dr["ModiSchedule"] = 0;

                if (drAccGrp.RowState != DataRowState.Added && drAccGrp["Tz" + tzpt.ToString(), DataRowVersion.Original] != DBNull.Value)
                    dr["OriSchedule"] = Convert.ToInt32(drAccGrp["Tz" + tzpt.ToString(), DataRowVersion.Original]);

                if (drAccGrp["Tz" + tzpt.ToString(), DataRowVersion.Current] != DBNull.Value)
                    dr["ModiSchedule"] = Convert.ToInt32(drAccGrp["Tz" + tzpt.ToString(), DataRowVersion.Current]);
                   
                if(MiscUtils.CheckIntNull("OriSchedule",dr) != MiscUtils.CheckIntNull("ModiSchedule",dr))
                tbl.Rows.Add(dr);
            }
        }
        catch(Exception)
        {
        }
        return tbl;
    }

    /// <summary>
    /// For each changed panel, it applies this person's schedule changes from the panel's first
    /// AccGrp row to the panel's assigned schedule counts. The original schedule loses one
    /// assignment and its row is removed at zero; the new schedule gains one, or a row with count 1
    /// is added. The result is true once any panel ends with more than 254 distinct schedules, and
    /// exceptions reach the caller unchanged.
    /// </summary>
    public bool CheckScheduleExists(List<int> modifiedPnls)
    {
        bool blnCheckSchExists = false;
        try
        {
            foreach (int PnlRef in modifiedPnls)
            {
                QueryParamList parameters = new QueryParamList();
                parameters.AddParam("pPanelNo", DbType.Int32, PnlRef);
                DataSet ds = ClientData.GetResultSet("GetAssignedSchedules", parameters);

                if (MiscUtils.GotData(ds))
                {
                    DataRow[] drAccGrps = businessLayerClass.WriteData.Data.Tables["AccGrp"].Select("PnlRef=" + PnlRef);

                    if (drAccGrps != null && drAccGrps.Length > 0)
                    {
                        DataTable dtModifiedTz = GetModifiedTz(drAccGrps[0]);

                        if (dtModifiedTz != null && dtModifiedTz.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtModifiedTz.Rows)
                            {
                                //Decrement the counter for orignal Time Zone
                                DataRow[] drFound = ds.Tables[0].Select("Schedule=" + MiscUtils.CheckNull("OriSchedule", dr));

                                if (drFound != null && drFound.Length > 0)
                                {
                                    if (MiscUtils.CheckIntNull("CntSchAssigned", drFound[0]) > 0)
                                        drFound[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", drFound[0]) - 1;
                                    // If schedule 5 had count 1 and the row moves from 5 to 7,
                                    // where 7 is not yet present, the row for 5 goes and a row for
                                    // 7 is added, so the schedule total stays the same.
                                    if (MiscUtils.CheckIntNull("CntSchAssigned", drFound[0]) == 0)
                                        ds.Tables[0].Rows.Remove(drFound[0]);
                                }
                                //Increment the counter for modified Time Zone
                                drFound = ds.Tables[0].Select("Schedule=" + MiscUtils.CheckNull("ModiSchedule", dr));

                                if (drFound != null && drFound.Length > 0)
                                    drFound[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", drFound[0]) + 1;
                                else
                                {
                                    DataRow drNew = ds.Tables[0].NewRow();
                                    drNew["PnlRef"] = PnlRef;
                                    drNew["Schedule"] = MiscUtils.CheckNull("ModiSchedule", dr);
                                    drNew["CntSchAssigned"] = 1;
                                    ds.Tables[0].Rows.Add(drNew);
                                }
                            }
                            //Check Whether the count exceeds MAX allowed (trueaccess) schedules=254
                            if (ds.Tables[0].Rows.Count > 254)
                                blnCheckSchExists = true;
                        }
                    }

                }
     
            }
        }
        catch (Exception)
        {
            throw;
        }

        return blnCheckSchExists;
    }
    /// <summary>
    /// Extract modified panels for a user.
    /// </summary>
    public List<int> GetModifiedPanels(DataTable dtAccGrp)
    {
        // Gathers the PnlRef values of modified and added AccGrp rows, then removes any panel that
        // also appears on an unchanged row, so a panel counts only when none of its rows is
        // unchanged. Modified panels 1 and 2 with an unchanged row on panel 2 give just 1. With no
        // unchanged rows, the gathered list is returned as it is.
        List<int> modPanels = new List<int>();
        List<int> finalPanels = new List<int>();
        try
        {
            #region get all panels delta
            if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Modified) != null)
            {
                // Union removes duplicates, so each panel number appears only once. Field<int>
                // throws on a null PnlRef, and the catch below then passes the exception on to the
                // caller.
                modPanels = modPanels.Union(dtAccGrp.GetChanges(DataRowState.Modified).AsEnumerable().Select(s => s.Field<int>("PnlRef"))).ToList();
            }
            if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Added) != null)
            {
                modPanels = modPanels.Union(dtAccGrp.GetChanges(DataRowState.Added).AsEnumerable().Select(s => s.Field<int>("PnlRef"))).ToList();
            }
            if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Unchanged) != null)
            {
                finalPanels = modPanels.Except(dtAccGrp.GetChanges(DataRowState.Unchanged).AsEnumerable().Select(s => s.Field<int>("PnlRef"))).ToList();
            }
            else finalPanels = modPanels;
            #endregion
        }
        catch (Exception)
        {
            throw;
        }
        return finalPanels;
    }
  }

}
