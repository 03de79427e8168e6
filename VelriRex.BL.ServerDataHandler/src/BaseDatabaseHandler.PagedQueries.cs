/*
 * Builds and runs paged personnel searches and their row counts against a company's live
 * configuration database. Each search builds two SQL fragments: a FROM clause of joins
 * (queryTable) and a WHERE condition (dialogCondition). Their inputs are the search type, an
 * optional PersonnelSearchObject returned through GetPValue, and an extra caller condition;
 * SetupQueryFields supplies each field's column and type, and WhereStrng writes each condition.
 * The fragments, plus select and order-by text from a named paged-query definition, go as string
 * parameters to the ca_sp_ChunkResultSet stored procedure, or to ca_sp_ChunkResultSetCount for a
 * total. SQL differences are chosen by testing whether the Database is an OracleDatabase, and the
 * PagedQuery overloads only fill defaults and forward.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using VelriRex.ArchiveDataAccess;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using CardAccess.Settings;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using VelriRex.Logging;
using VelriRex.InfoLogger;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// Handles Database with out session
    /// </summary>
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        /// <summary>
        /// Gets firstly personnel paged query as a string by search string,
        /// after search appropiate personnel informations and returns in a datatable.
        /// </summary>
        public DataSet SearchPersonnelListPaging(PersonnelSearchType pPersonnelSearchType, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pUserFieldId, int pPageSize, int pCurrentPage, string pWhere)
        {
            // Starts as an empty DataSet, so a missing query definition or an exception before the
            // stored-procedure call returns an empty set; callers should read pErrString to tell
            // failure from no rows.
            DataSet retValue = new DataSet();
            try
            {
                #region Var def -- SearchPersonnelListPaging()

                PersonnelSearchObject pso = null;
                // GetPValue fills pso through the ref and returns the value the rest of the method
                // searches for; every later use of pso checks it for null first.
                pValue = GetPValue(ref pso, pValue);

                // Here the database object only chooses between Oracle and non-Oracle SQL text;
                // GetPagingResultSet fetches the company database again for the actual call.
                Database db = GetLiveConfigDb(pCompanyNumber);

                // dbTyp, strFieldName and WhereStr are outputs of SetupQueryFields, reused for
                // every field, so each call overwrites the previous field's values.
                DbType dbTyp = DbType.String;
                string strFieldName = null;
                string WhereStr = null;
                
                // Collects the FROM part (tables and joins) sent as the Table parameter;
                // conditions go into dialogCondition instead.
                StringBuilder queryTable = new StringBuilder();
                #endregion

                
                //Gets personnel paged query as a string by search string,
                string pagedQueryName = "personnelsearch";
                
                // The named definition supplies the select and final select texts, both order-by
                // texts, the object id column and the partitioned flag, read through xmlRdr.
                PagedQueryObj pagedQueryObj = QueryStringProvider.GetPagedQueryDetails(pagedQueryName, xmlRdr);

                if (pagedQueryObj == null)
                {
                    // Without a definition there is nothing to select, so the method stops here
                    // with the empty DataSet and this message.
                    pErrString = "Error retrieving paged query information for " + pagedQueryName;
                    return retValue;
                }
                string queryString_Select = pagedQueryObj.Select;
                string queryString_FinalSelect = pagedQueryObj.FinalSelect;
                // The left join keeps persons that have no badge; every later join refers to the
                // aliases p and b defined here.
                queryTable.Append(" person p (NOLOCK) Left join badge b (NOLOCK) ON b.PersonId = p.PersonId ");
                if (db is OracleDatabase)
                {
                    // Oracle reads badgeaccess directly and keeps only rows whose pointaccess and
                    // AgSeq are 1, with NVL counting NULL as 0.
                    queryTable.Append(" left outer join badgeaccess a on b.badge = a.badge and b.facility = a.facility and NVL(a.pointaccess,0) = 1 and NVL(a.AgSeq,0)=1 ");
                }
                else
                {
                    // Other databases use the ca_vw_BadgeAccess view, matched on badge and
                    // facility.
                    queryTable.Append(" left outer join ca_vw_BadgeAccess cv (NOLOCK) on cv.Badge=b.Badge and cv.facility = b.facility ");
                    // For card or customer number searches, derived table T takes the earliest
                    // LastUpdated per person among badges matching the number; b is then joined
                    // only on that person and that LastUpdated, so a person's other badges drop
                    // out.
                    if (pPersonnelSearchType == PersonnelSearchType.CardNumber || pPersonnelSearchType == PersonnelSearchType.CustomerNumber)
                    {
                        queryTable.Append(" INNER JOIN( SELECT B.Personid, MIN(b.lastupdated) as lastupdated from Badge B (NOLOCK) left join Person P on P.PersonID = B.PersonID ");
                        queryTable.Append(" Left join BadgeAccess CV (NOLOCK) on cv.Badge = B.Badge and cv.Facility = B.Facility where ");

                        // Only WhereStr (the column expression) is used here; the value follows
                        // '=' as a bare ToString literal, so the subquery is valid SQL only when
                        // pValue prints as a number.
                        SetupQueryFields(pPersonnelSearchType, ref dbTyp, ref strFieldName, ref WhereStr);
                        queryTable.Append(WhereStr  + " = " + pValue.ToString());
                        queryTable.Append(" group by B.PersonID) as T on b.PersonID = T.PersonID and b.LastUpdated = T.lastupdated");
                    }
                }
                // A single user-field search filters through an inner join rather than the WHERE
                // text: a person stays only with a row for field pUserFieldId whose value contains
                // pValue anywhere, with single quotes in the value doubled.
                if (pPersonnelSearchType == PersonnelSearchType.UserFieldOnly)
                {
                    queryTable.Append(" inner join userfields u (NOLOCK) on u.personid = p.personid and u.badge = b.badge and u.facility = b.facility ");
                    queryTable.Append(" and u.userfieldid = " + pUserFieldId.ToString() + " and u.userfieldvalue like '%" + pValue.ToString().Replace("'", "''") + "%'");
                }
         
                string queryString_OrderBy = pagedQueryObj.Orderby;
                string queryString_FinalOrderBy = pagedQueryObj.FinalOrderby;
 

                // Holds the WHERE text without the WHERE keyword; the parts are joined with ' AND
                // '.
                StringBuilder dialogCondition = new StringBuilder();

                // Cleared so the column expression set for the card/customer join is not carried
                // into the condition steps below.
                WhereStr = null;
                // A multi-field search is type None with a non-empty ByMultiFiledsFilter on pso;
                // each entry adds its own condition or join, and a plain None search with no such
                // filter writes no condition.
                if (pPersonnelSearchType.Equals(PersonnelSearchType.None) && pso != null && pso.ByMultiFiledsFilter != null && pso.ByMultiFiledsFilter.Count > 0)
                {
                    foreach (KeyValuePair<PersonnelSearchType, object> item in pso.ByMultiFiledsFilter)
                    {
                        // A combined card-and-customer entry holds an object array: index 0 is the
                        // card number (converted to Int64) and index 1 the customer number
                        // (Int32), written as two equality conditions joined by AND.
                        if (item.Key == PersonnelSearchType.CustomerCardNumber)
                        {
                            object[] values = item.Value as object[];
                            // ' AND ' is written only when an earlier entry already added text, so
                            // the first condition has no leading AND.
                            if (dialogCondition.Length > 0)
                                dialogCondition.Append(" AND ");
                            SetupQueryFields(PersonnelSearchType.CardNumber, ref dbTyp, ref strFieldName, ref WhereStr);
                            WhereStrng(strFieldName, Convert.ToInt64(values[0]), dbTyp, WhereStr, dialogCondition);
                            dialogCondition.Append(" AND ");
                            SetupQueryFields(PersonnelSearchType.CustomerNumber, ref dbTyp, ref strFieldName, ref WhereStr);
                            WhereStrng(strFieldName, Convert.ToInt32(values[1]), dbTyp, WhereStr, dialogCondition);                            
                        }
                        else if (item.Key == PersonnelSearchType.UserFieldOnly)
                        {
                            // User-field entries map field id to text; each adds its own inner
                            // join with aliases u1, u2 and so on, so several user fields can be
                            // required at once without alias clashes.
                            Dictionary<int, string> dicFields = item.Value as Dictionary<int, string>;
                            int icnt = 1;
                            foreach (KeyValuePair<int, string> kpField in dicFields)
                            {
                                String userTableAlias = "u" + icnt;
                                queryTable.Append(" inner join userfields " + userTableAlias + " on " + userTableAlias + ".personid = p.personid and " + userTableAlias + ".badge = b.badge and " + userTableAlias + ".facility = b.facility ");
                                // Each joined field must contain its text anywhere in the value;
                                // single quotes are doubled, so ab'c is matched as '%ab''c%'.
                                queryTable.Append(" and " + userTableAlias + ".userfieldid = " + kpField.Key.ToString() + " and " + userTableAlias + ".userfieldvalue like '%" + kpField.Value.ToString().Replace("'", "''") + "%'");
                                icnt++;
                            }
                        }
                        else
                        {                            
                            if (dialogCondition.Length > 0)
                                dialogCondition.Append(" AND ");
                            // Any other entry writes one condition for its field: a prefix LIKE
                            // for the text types listed in IsNeededLikeSearch, equality otherwise.
                            SetupQueryFields(item.Key, ref dbTyp, ref strFieldName, ref WhereStr);
                            WhereStrng(strFieldName, item.Value, dbTyp, WhereStr, dialogCondition, IsNeededLikeSearch(item.Key));

                        }
                    }
                }
                else if (!pPersonnelSearchType.Equals(PersonnelSearchType.None) && !pPersonnelSearchType.Equals(PersonnelSearchType.UserFieldOnly))
                {
                    // Reached for every single-field type except None and UserFieldOnly, whose
                    // filtering is its join above. A combined card-and-customer search passes an
                    // object array of card number, then customer number.
                    if (pPersonnelSearchType == PersonnelSearchType.CustomerCardNumber)
                    {
                        object[] values = pValue as object[];
                        SetupQueryFields(PersonnelSearchType.CardNumber, ref dbTyp, ref strFieldName, ref WhereStr);
                        WhereStrng(strFieldName, Convert.ToInt64(values[0]), dbTyp, WhereStr, dialogCondition);
                        dialogCondition.Append(" AND ");
                        SetupQueryFields(PersonnelSearchType.CustomerNumber, ref dbTyp, ref strFieldName, ref WhereStr);
                        WhereStrng(strFieldName, Convert.ToInt32(values[1]), dbTyp, WhereStr, dialogCondition);
                    }
                    else if (pPersonnelSearchType == PersonnelSearchType.WhereString) // Where string
                    {
                        // A WhereString search treats pValue itself as the complete condition text
                        // and appends it unchanged.
                        dialogCondition.Append(pValue);
                    }
                    else
                    {
                        // Ordinary single-field search: one condition, prefix LIKE for text types
                        // and equality otherwise.
                        SetupQueryFields(pPersonnelSearchType, ref dbTyp, ref strFieldName, ref WhereStr);
                        WhereStrng(strFieldName, pValue, dbTyp, WhereStr, dialogCondition, IsNeededLikeSearch(pPersonnelSearchType));

                        if (pso != null)
                        {
                            // When pso asks for both a field filter and a partition filter, the
                            // partition condition is ANDed to the field condition, using the
                            // PartitionOnly column and pso.PartitionValue.
                            if (pso.ByFieldFilter && pso.ByPartitionFilter)
                            {
                                dialogCondition.Append(" AND ");
                                SetupQueryFields(PersonnelSearchType.PartitionOnly, ref dbTyp, ref strFieldName, ref WhereStr);
                                WhereStrng(strFieldName, pso.PartitionValue, dbTyp, WhereStr, dialogCondition, IsNeededLikeSearch(PersonnelSearchType.PartitionOnly));
                            }
                        }
                    }
                }

                // For a user-field search the partition condition is the first WHERE part: both
                // branches above skip UserFieldOnly and leave dialogCondition empty, so no AND
                // goes before it.
                if (pPersonnelSearchType == PersonnelSearchType.UserFieldOnly)
                {
                    if (pso != null)
                    {                        
                        if (pso.ByFieldFilter && pso.ByPartitionFilter)
                        {                            
                            SetupQueryFields(PersonnelSearchType.PartitionOnly, ref dbTyp, ref strFieldName, ref WhereStr);
                            WhereStrng(strFieldName, pso.PartitionValue, dbTyp, WhereStr, dialogCondition, IsNeededLikeSearch(PersonnelSearchType.PartitionOnly));                            
                        }
                    }
                }

                // The caller's extra condition comes last, with AND only when something precedes
                // it; condition A plus pWhere B gives 'A AND B', while an empty condition gives
                // just 'B'.
                if (!string.IsNullOrEmpty(pWhere))
                {
                    if (!string.IsNullOrEmpty(dialogCondition.ToString()))
                    {
                        dialogCondition.Append(" AND ");
                    }
                    dialogCondition.Append(pWhere);
                }

                // The partitioned flag comes from the definition but is turned off for a
                // PartitionOnly search, whose own condition is the partition filter.
                bool isPartitioned = pagedQueryObj.Partitioned;
                if(pPersonnelSearchType == PersonnelSearchType.PartitionOnly)
                {
                    isPartitioned = false;
                }                

                // Gets personnel as a paged.
                retValue = GetPagingResultSet(ref pErrString, pOperatorId, pCompanyNumber, pPageSize, pCurrentPage, queryString_OrderBy, queryString_FinalOrderBy,
                    queryString_Select, queryString_FinalSelect, dialogCondition.ToString(), queryTable.ToString(), pagedQueryObj.ObjectIdColumnName, isPartitioned);
            }
            catch(Exception exp)
            {
                // A failure is reported through pErrString and logged, and the method still
                // returns retValue as it stood.
                pErrString = GetFullErrorMessage(exp);
                if (Log != null)
                    Log.ErrorFormat("SearchPersonnelListPaging() Error: {0}", exp);
            }
            return retValue;
        }

        /// <summary>
        /// Appends one condition to where. When bitWise (the field name from SetupQueryFields) is
        /// empty, fieldStr is the column and pValue the value; otherwise bitWise is a complete
        /// boolean expression and pValue only decides whether it is negated. likeSearch switches
        /// the column case from equality to a prefix LIKE.
        /// </summary>
        private void WhereStrng(string bitWise, object pValue, DbType dbType, string fieldStr, StringBuilder where, bool likeSearch = false)
        {
            try
            {
                if (string.IsNullOrEmpty(bitWise))
                {
                    // pValue.ToString() throws on a null value, and the catch below decides
                    // whether that is passed on.
                    string val = pValue.ToString();
                    // Values may carry a range or subquery marker. '###BETWEEN 1 AND 5' is written
                    // as fieldStr followed by 'BETWEEN 1 AND 5'. '####IN' needs ' WHERE ' and
                    // loses its four hashes. A marker without its keyword falls through to the
                    // plain path. '####IN' starts with '###' but not '###BETWEEN', so the checks
                    // cannot mix.
                    if (val.StartsWith("###BETWEEN") && val.Contains(" AND "))
                    {
                        where.AppendFormat(" {0} {1} ", fieldStr, val.Replace("###", string.Empty));
                    }
                    else if (val.StartsWith("####IN") && val.Contains(" WHERE "))
                    {
                        where.AppendFormat(" {0} {1} ", fieldStr, val.Replace("####", string.Empty));
                    }
                    else
                    {
                        where.Append(fieldStr);
                        // Prefix match with quotes doubled: ab'c becomes fieldStr LIKE 'ab''c%',
                        // matching values that start with the text.
                        if (likeSearch)
                        {
                            where.AppendFormat(" LIKE '{0}%'", val.Replace("'", "''"));
                        }
                        else
                        {
                            // Equality path: PrePostFindData formats the literal by DbType, so a
                            // String ab gives fieldStr='ab' while an Int32 42 gives fieldStr=42.
                            val = PrePostFindData(dbType, val);
                            where.Append("=");
                            where.Append(val);
                        }
                    }
                }
                else
                {
                    string notLeft = null;
                    string notRight = null;
                    // Convert.ToBoolean chooses negation: false, and a null value, which converts
                    // to false, wrap it as ' not ( (expr) ) ', while true writes '(expr)' alone.
                    if (!Convert.ToBoolean(pValue))
                    {
                        notLeft = " not ( ";
                        notRight = " ) ";
                    }
                    where.Append(notLeft);
                    where.Append("(");
                    where.Append(bitWise);
                    where.Append(")");
                    where.Append(notRight);
                }
            }
            catch (Exception exp)
            {
                // Errors are logged before the rethrow, so the calling search's catch can also
                // report them through pErrString.
                if (Log != null)
                    Log.ErrorFormat("WhereStrng() Error: {0}", exp);
                // A search with no field and no value (None and null, as the personnel screen lists everyone) writes no condition.
                if (!string.IsNullOrEmpty(fieldStr) || !string.IsNullOrEmpty(bitWise))
                    throw;
            }
        }

        /// <summary>
        /// Dispatches a count: isPersonSearch counts over the person table alone, otherwise over
        /// the person-badge join used by the paged search; neither passes an extra caller
        /// condition.
        /// </summary>
        public int SearchPersonnelListPagingRowCount(PersonnelSearchType pPersonnelSearchType, int pUserFieldId, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber, bool isPersonSearch)
        {
            if (isPersonSearch)
            {
                return SearchPersonListPagingRowCount(pPersonnelSearchType, pUserFieldId, pValue, ref pErrString, pOperatorId, pCompanyNumber,null);
            }
            else
            {
                return SearchPersonnelListPagingRowCount(pPersonnelSearchType, pUserFieldId, pValue, ref pErrString, pOperatorId, pCompanyNumber,null);
            }
        }

         /// <summary>
         /// Counts persons from the person table alone, so no badge, user-field or multi-field
         /// joins are built; None and UserFieldOnly write no condition at all.
         /// </summary>
         public int SearchPersonListPagingRowCount(PersonnelSearchType pPersonnelSearchType, int pUserFieldId, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pWhere)
         {
             // -1 stands for failure, both from this method's catch and from a failed count call.
             int retValue = -1;
             try
             {
                 PersonnelSearchObject pso = null;
                 pValue = GetPValue(ref pso, pValue);

                 Database db = GetLiveConfigDb(pCompanyNumber);

                 DbType dbTyp = DbType.String;
                 string strFieldName = null;

                 StringBuilder queryTable = new StringBuilder();
                 // Only the person table, aliased p; no badge or access joins are added.
                 queryTable.Append(" person p (NOLOCK) ");

                 string orderByStr = "lastname,frstname";
                 string finalOrderByStr = "lastname,frstname";

                 StringBuilder dialogCondition = new StringBuilder();

                 if (!pPersonnelSearchType.Equals(PersonnelSearchType.None) && !pPersonnelSearchType.Equals(PersonnelSearchType.UserFieldOnly))
                 {
                     string WStr = null;
                     if (pPersonnelSearchType == PersonnelSearchType.CustomerCardNumber)
                     {
                         // Card number at index 0 (Int64) and customer number at index 1 (Int32),
                         // joined by AND.
                         object[] val = pValue as object[];
                         SetupQueryFields(PersonnelSearchType.CardNumber, ref dbTyp, ref strFieldName, ref WStr);
                         WhereStrng(strFieldName, Convert.ToInt64(val[0]), dbTyp, WStr, dialogCondition);
                         dialogCondition.Append(" AND ");
                         SetupQueryFields(PersonnelSearchType.CustomerNumber, ref dbTyp, ref strFieldName, ref WStr);
                         WhereStrng(strFieldName, Convert.ToInt32(val[1]), dbTyp, WStr, dialogCondition);
                     }
                     else
                     {
                         // WhereString has no branch of its own here, so it goes through
                         // SetupQueryFields like any other type.
                         SetupQueryFields(pPersonnelSearchType, ref dbTyp, ref strFieldName, ref WStr);
                         WhereStrng(strFieldName, pValue, dbTyp, WStr, dialogCondition, IsNeededLikeSearch(pPersonnelSearchType));

                         if (pso != null)
                         {
                             if (pso.ByFieldFilter && pso.ByPartitionFilter)
                             {
                                 dialogCondition.Append(" AND ");
                                 SetupQueryFields(PersonnelSearchType.PartitionOnly, ref dbTyp, ref strFieldName, ref WStr);
                                 WhereStrng(strFieldName, pso.PartitionValue, dbTyp, WStr, dialogCondition, IsNeededLikeSearch(PersonnelSearchType.PartitionOnly));
                             }
                         }
                     }
                 }

                 if (!string.IsNullOrEmpty(pWhere))
                 {
                     if (!string.IsNullOrEmpty(dialogCondition.ToString()))
                     {
                         dialogCondition.Append(" AND ");
                     }
                     dialogCondition.Append(pWhere);
                 }

                 // Oracle asks for an unpartitioned count and other databases a partitioned one;
                 // p.PersonId is passed as the object id column.
                 if (db is OracleDatabase)
                 {
                     retValue = GetPagingResultRowCount(ref pErrString, pOperatorId, pCompanyNumber, orderByStr, finalOrderByStr, dialogCondition.ToString(), queryTable.ToString(), "p.PersonId", false);
                 }
                 else
                 {
                     retValue = GetPagingResultRowCount(ref pErrString, pOperatorId, pCompanyNumber, orderByStr, finalOrderByStr, dialogCondition.ToString(), queryTable.ToString(), "p.PersonId", true);
                 }                 
             }
             catch (Exception exp)
             {
                 if (Log != null)
                     Log.ErrorFormat("SearchPersonListPagingRowCount() Error: {0}", exp);
             }

             return retValue;
         }         

         /// <summary>
         /// Chooses between prefix LIKE and exact equality for WhereStrng: the listed name, text,
         /// email and id types get LIKE 'value%', and every other type an exact comparison.
         /// </summary>
         private bool IsNeededLikeSearch(PersonnelSearchType pPersonnelSearchType)
         {
             bool retvalue = false;
             switch (pPersonnelSearchType)
             {
                 case PersonnelSearchType.ByEmail:
                 case PersonnelSearchType.BadgeFullTxt:                 
                 case PersonnelSearchType.ByFirstName:                 
                 case PersonnelSearchType.ByFullName:                 
                 case PersonnelSearchType.ByLastName:                
                 case PersonnelSearchType.ByMiddleName:
                 case PersonnelSearchType.ByNatOrSoc:                
                 case PersonnelSearchType.ByOrganization:                
                 case PersonnelSearchType.CompanyName:                                 
                 case PersonnelSearchType.PersonFullTxt:                     
                 case PersonnelSearchType.BadgeExternalID:
                 case PersonnelSearchType.ExternalId:                                 
                    retvalue = true;
                    break;
                default:
                    retvalue = false;
                     break;
            }                
            
            return retvalue;
         }

        /// <summary>
        /// Gets firstly personnel paged query as a string by search string, 
        /// after search appropiate personnel informations and returns in a datatable.
        /// </summary>
        public int SearchPersonnelListPagingRowCount(PersonnelSearchType pPersonnelSearchType, int pUserFieldId, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber,string pWhere)
        {
            // Builds the same FROM and WHERE parts as SearchPersonnelListPaging but asks for the
            // total instead of a page. It has no query definition and no earliest-badge join for
            // card or customer numbers, and -1 means failure.
            int retValue = -1;
            try
            {
                PersonnelSearchObject pso = null;
                pValue = GetPValue(ref pso, pValue);

                Database db = GetLiveConfigDb(pCompanyNumber);

                DbType dbTyp = DbType.String;
                string strFieldName = null;
                
                StringBuilder queryTable = new StringBuilder();
                // Persons without a badge are kept by the left join, as in the paged search.
                queryTable.Append(" person p (NOLOCK) Left join badge b (NOLOCK) ON b.PersonId = p.PersonId ");
                if (db is OracleDatabase)
                {
                    queryTable.Append(" left outer join badgeaccess a (NOLOCK) on b.badge = a.badge and b.facility = a.facility and NVL(a.pointaccess,0) = 1 and NVL(a.AgSeq,0)=1 ");
                }
                else
                {
                    queryTable.Append(" left outer join ca_vw_BadgeAccess cv (NOLOCK) on cv.Badge=b.Badge and cv.facility = b.facility ");
                }
                // Same single user-field join as the paged search: field pUserFieldId must contain
                // pValue, with quotes doubled.
                if (pPersonnelSearchType == PersonnelSearchType.UserFieldOnly)
                {
                    queryTable.Append(" inner join userfields u (NOLOCK) on u.personid = p.personid and u.badge = b.badge and u.facility = b.facility ");
                    queryTable.Append(" and u.userfieldid = " + pUserFieldId.ToString() + " and u.userfieldvalue like '%" + pValue.ToString().Replace("'", "''") + "%'");
                }


                string orderByStr = "lastname,frstname,b.facility,b.badge";
                string finalOrderByStr = "lastname,frstname,facility,badge";
                
                StringBuilder dialogCondition = new StringBuilder();

                string WhereStr = null;
                // Multi-field filter as in the paged search: the card-and-customer pair, numbered
                // user-field joins, and other fields, all joined by AND.
                if (pPersonnelSearchType.Equals(PersonnelSearchType.None) && pso != null && pso.ByMultiFiledsFilter != null && pso.ByMultiFiledsFilter.Count > 0)
                {
                    foreach (KeyValuePair<PersonnelSearchType, object> item in pso.ByMultiFiledsFilter)
                    {
                        if (item.Key == PersonnelSearchType.CustomerCardNumber)
                        {
                            object[] values = item.Value as object[];
                            if (dialogCondition.Length > 0)
                                dialogCondition.Append(" AND ");
                            SetupQueryFields(PersonnelSearchType.CardNumber, ref dbTyp, ref strFieldName, ref WhereStr);
                            WhereStrng(strFieldName, Convert.ToInt64(values[0]), dbTyp, WhereStr, dialogCondition);
                            dialogCondition.Append(" AND ");
                            SetupQueryFields(PersonnelSearchType.CustomerNumber, ref dbTyp, ref strFieldName, ref WhereStr);
                            WhereStrng(strFieldName, Convert.ToInt32(values[1]), dbTyp, WhereStr, dialogCondition);
                        }
                        else if (item.Key == PersonnelSearchType.UserFieldOnly)
                        {
                            Dictionary<int, string> dicFields = item.Value as Dictionary<int, string>;
                            int icnt = 1;
                            foreach (KeyValuePair<int, string> kpField in dicFields)
                            {
                                String userTableAlias = "u" + icnt;                                
                                // Each user field gets its own alias, u1, u2 and so on, so several
                                // joins can coexist.
                                queryTable.Append(" inner join userfields "+userTableAlias+" on "+userTableAlias+".personid = p.personid and "+userTableAlias+".badge = b.badge and "+userTableAlias+".facility = b.facility ");
                                queryTable.Append(" and "+userTableAlias+".userfieldid = " + kpField.Key.ToString() + " and "+userTableAlias+".userfieldvalue like '%" + kpField.Value.ToString().Replace("'", "''") + "%'");
                                icnt++;
                            }
                        }
                        else
                        {
                            if (dialogCondition.Length > 0)
                                dialogCondition.Append(" AND ");
                            SetupQueryFields(item.Key, ref dbTyp, ref strFieldName, ref WhereStr);
                            WhereStrng(strFieldName, item.Value, dbTyp, WhereStr, dialogCondition, IsNeededLikeSearch(item.Key));

                        }
                    }
                }
                else if (!pPersonnelSearchType.Equals(PersonnelSearchType.None) && !pPersonnelSearchType.Equals(PersonnelSearchType.UserFieldOnly))
                {
                    if (pPersonnelSearchType == PersonnelSearchType.CustomerCardNumber)
                    {
                        object[] val = pValue as object[];
                        SetupQueryFields(PersonnelSearchType.CardNumber, ref dbTyp, ref strFieldName, ref WhereStr);
                        WhereStrng(strFieldName, Convert.ToInt64(val[0]), dbTyp, WhereStr, dialogCondition);
                        dialogCondition.Append(" AND ");
                        SetupQueryFields(PersonnelSearchType.CustomerNumber, ref dbTyp, ref strFieldName, ref WhereStr);
                        WhereStrng(strFieldName, Convert.ToInt32(val[1]), dbTyp, WhereStr, dialogCondition);
                    }
                    else if (pPersonnelSearchType == PersonnelSearchType.WhereString) // Where string
                    {
                        // The value is the complete condition text, appended as is.
                        dialogCondition.Append(pValue);
                    }
                    else
                    {
                        SetupQueryFields(pPersonnelSearchType, ref dbTyp, ref strFieldName, ref WhereStr);
                        WhereStrng(strFieldName, pValue, dbTyp, WhereStr, dialogCondition, IsNeededLikeSearch(pPersonnelSearchType));

                        if (pso != null)
                        {
                            if (pso.ByFieldFilter && pso.ByPartitionFilter)
                            {
                                dialogCondition.Append(" AND ");
                                SetupQueryFields(PersonnelSearchType.PartitionOnly, ref dbTyp, ref strFieldName, ref WhereStr);
                                WhereStrng(strFieldName, pso.PartitionValue, dbTyp, WhereStr, dialogCondition, IsNeededLikeSearch(PersonnelSearchType.PartitionOnly));
                            }
                        }
                    }
                }

                // dialogCondition is still empty for a user-field search, so the partition
                // condition needs no leading AND.
                if (pPersonnelSearchType == PersonnelSearchType.UserFieldOnly)
                {
                    if (pso != null)
                    {
                        if (pso.ByFieldFilter && pso.ByPartitionFilter)
                        {
                            SetupQueryFields(PersonnelSearchType.PartitionOnly, ref dbTyp, ref strFieldName, ref WhereStr);
                            WhereStrng(strFieldName, pso.PartitionValue, dbTyp, WhereStr, dialogCondition, IsNeededLikeSearch(PersonnelSearchType.PartitionOnly));
                        }
                    }
                }

                // The caller condition comes last, with AND only after existing text.
                if (!string.IsNullOrEmpty(pWhere))
                {
                    if (!string.IsNullOrEmpty(dialogCondition.ToString()))
                    {
                        dialogCondition.Append(" AND ");
                    }
                    dialogCondition.Append(pWhere);
                }                

                // Partitioned is fixed to true here rather than read from a definition, and off
                // only for a PartitionOnly search.
                bool isPartitioned = true;

                if (pPersonnelSearchType == PersonnelSearchType.PartitionOnly)
                {
                    isPartitioned = false;
                }

                if (db is OracleDatabase)
                {
                    retValue = GetPagingResultRowCount(ref pErrString, pOperatorId, pCompanyNumber, orderByStr, finalOrderByStr, dialogCondition.ToString(), queryTable.ToString(), "p.PersonId", isPartitioned);
                }
                else
                {
                    retValue = GetPagingResultRowCount(ref pErrString, pOperatorId, pCompanyNumber, orderByStr, finalOrderByStr, dialogCondition.ToString(), queryTable.ToString(), "p.PersonId", isPartitioned);
                }                
            }
            catch (Exception exp)
            {
                if (Log != null)
                    Log.ErrorFormat("SearchPersonnelListPagingRowCount() Error: {0}", exp);
            }

            return retValue;

        }

        /// <summary>
        /// Pre and Post fix character for SQL queries db types
        /// </summary>
        private static string PrePostFindData(DbType dbType, string val)
        {
            // Guid values become '{value}'; DateTime and String values are quoted with inner
            // quotes doubled, so it's becomes 'it''s'; every other type, such as numbers, is
            // returned as given.
            switch (dbType)
            {
                case DbType.Guid:
                    val = "'{" + val + "}'";
                    break;
                case DbType.DateTime:
                case DbType.String:
                    val = "'" + val.Replace("'", "''") + "'";
                    break;
            }

            return val;
        }

        /// <summary>
        /// Gets personnel informations of personnels id datatable by value. If value null gets all personnels.
        /// </summary>
        public DataSet GetPagingResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pOrderByString, 
            string pFinalOrderByString, string pSelectQueryString, string pFinalSelectQueryString, 
            string pWhereQueryString, string pTableQueryString, string pObjectIdStr, bool pIsPartitioned)
        {
            // Stays null if building the parameters throws; it becomes an empty DataSet just
            // before the call, so a failing call returns that empty set.
            DataSet retValue = null;
            try
            {
                // Pages start at 1: 0 means the first page, and any other value, negatives
                // included, passes through unchanged.
                if (pCurrentPage.Equals(0))
                {
                    pCurrentPage = 1;
                }

                // Every fragment, including the WHERE and FROM text, goes to the procedure as a
                // string parameter; ConfigDb names the live configuration database from settings.
                QueryParamList paramList = new QueryParamList();

                paramList.AddParam("OperatorId", DbType.Guid, pOperatorId);
                paramList.AddParam("PageSize", DbType.Int32, pPageSize);
                paramList.AddParam("CurrentPage", DbType.Int32, pCurrentPage);
                paramList.AddParam("OrderBy", DbType.String, pOrderByString);
                paramList.AddParam("FinalOrderBy", DbType.String, pFinalOrderByString);
                paramList.AddParam("Select", DbType.String, pSelectQueryString);
                paramList.AddParam("FinalSelect", DbType.String, pFinalSelectQueryString);
                paramList.AddParam("Where", DbType.String, pWhereQueryString);
                paramList.AddParam("Table", DbType.String, pTableQueryString);
                paramList.AddParam("ObjectID", DbType.String, pObjectIdStr);
                paramList.AddParam("Partitioned", DbType.Boolean, pIsPartitioned);
                paramList.AddParam("ConfigDb", DbType.String, settings.LiveConfigurationDatabase);
                retValue = new DataSet();

                // Formats the call with all its argument values for the info log; skipped when
                // info logging is off.
                if (Log != null && Log.IsInfoEnabled)
                {
                    string args = ParseQueryParamList(paramList, 1);
                    Log.Info(Environment.NewLine + "ca_sp_ChunkResultSet " + args);
                }

                // The procedure runs on the company's live configuration database.
                retValue = GetSPResultSetEx("ca_sp_ChunkResultSet", paramList,GetLiveConfigDb(pCompanyNumber));
                
            }
            catch (Exception exp)
            {
                // Reports the full error message, while the count method reports only exp.Message.
                pErrString = GetFullErrorMessage(exp);
                if (Log != null)
                    Log.ErrorFormat("GetPagingResultSet() Error: {0}", exp);
            }
            return retValue;
        }

        /// <summary>
        /// Gets personnel informations of personnels id datatable by value. If value null gets all personnels.
        /// </summary>
        public int GetPagingResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber,string pOrderByString,
            string pFinalOrderByString,
                string pWhereQueryString, string pTableQueryString, string pObjectIdStr, bool pIsPartitioned)
        {
            try
            {
                // Takes the same Where, Table, ObjectID, Partitioned and ConfigDb inputs as the
                // paged call, with no page size or select texts.
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("Where", DbType.String, pWhereQueryString);
                paramList.AddParam("Table", DbType.String, pTableQueryString);
                paramList.AddParam("ObjectID", DbType.String, pObjectIdStr);
                paramList.AddParam("OperatorId", DbType.Guid, pOperatorId);
                paramList.AddParam("Partitioned", DbType.Boolean, pIsPartitioned);
                // TotalCount is an output parameter that starts at -1.
                paramList.AddParam("TotalCount", DbType.Int32, -1, ParameterDirection.Output);
                paramList.AddParam("ConfigDb", DbType.String, settings.LiveConfigurationDatabase);

                if (Log != null && Log.IsInfoEnabled)
                {
                    string args = ParseQueryParamList(paramList, 1);
                    Log.Info(Environment.NewLine + "ca_sp_ChunkResultSetCount " + args);
                }

                object retValue;

                // The scalar result is the count. Null gives -1; otherwise the cast unboxes, so
                // only a boxed int succeeds, and any other numeric type throws and ends in the
                // catch with -1.
                retValue = GetSPScalarResult("ca_sp_ChunkResultSetCount", paramList,GetLiveConfigDb(pCompanyNumber));
                if (retValue == null) return -1;
                
                return (int)retValue;
            }
            catch (Exception exp)
            {
                // Only the top-level message is reported, and -1 tells callers such as the search
                // counts that counting failed.
                pErrString = exp.Message;
                if (Log != null)
                    Log.ErrorFormat("GetPagingResultRowCount() Error: {0}", exp);
                
                return -1;
            }

        }

        #region PagedQuery
        /// <summary>
        /// Live-event shortcut: sets the live-event flag, with no alternate database and empty
        /// server and database names.
        /// </summary>
        public DataSet GetLiveEventPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage,
            string pPagedQueryName, string pWhere)
        {
            return GetPagedQueryResultSet(ref pErrString, pOperatorId, pCompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, pWhere, true, false, string.Empty, string.Empty);
        }

        /// <summary>
        /// Gets personnel paged query as a string by string pagedQueryName,
        /// after checks operator rights in query and search appropiate informations with only where clause.
        /// </summary>
        /// <param name="pOperatorId">Operator id which client has logged in.</param>
        /// <param name="pPagedQueryName">Name of the query in queries.xml</param>
        /// <param name="pWhere">where clause is added to query.</param>
        public DataSet GetPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage,
            string pPagedQueryName, string pWhere)
        {
            // Plain shortcut: the live-event flag and the alternate database are both off, and
            // server and database are empty.
            return GetPagedQueryResultSet(ref pErrString, pOperatorId, pCompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, pWhere, false, false, string.Empty, string.Empty);
        }


        /// <summary>
        /// Gets personnel paged query as a string by string pagedQueryName,
        /// after checks operator rights in query and search appropiate informations with only where clause.
        /// </summary>
        /// <param name="pOperatorId">Operator id which client has logged in.</param>
        /// <param name="pPagedQueryName">Name of the query in queries.xml</param>
        /// <param name="pWhere">where clause is added to query.</param>
        public DataSet GetLiveEventPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage,
            string pPagedQueryName, string pWhere, bool altDB, string server, string database, BadgeFilterClass filter, string arcServer, string arcDatabase, string customOrderBy = "",
            string customFinalOrderBy = "")
        {
            // Forwards every argument to the full overload with the live-event flag set; filter,
            // archive server and database, and the custom order-bys pass through.
            return GetPagedQueryResultSet(ref pErrString, pOperatorId, pCompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, pWhere, true, altDB, server, database, filter, arcServer, arcDatabase, customOrderBy, customFinalOrderBy);
        }

        /// <summary>
        /// Gets personnel paged query as a string by string pagedQueryName,
        /// after checks operator rights in query and search appropiate informations with only where clause.
        /// </summary>
        /// <param name="pOperatorId">Operator id which client has logged in.</param>
        /// <param name="pPagedQueryName">Name of the query in queries.xml</param>
        /// <param name="pWhere">where clause is added to query.</param>
        public DataSet GetPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage,
            string pPagedQueryName, string pWhere, bool altDB, string server, string database)
        {
            // Alternate-database variant with the live-event flag off.
            return GetPagedQueryResultSet(ref pErrString, pOperatorId, pCompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, pWhere, false, altDB, server, database);
        }

        public DataSet GetPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage,
            string pPagedQueryName, string pWhere, bool altDB, string server, string database, string customOrderBy, string customFinalOrderBy)
        {
            // Passes custom order-by texts, with a null filter and empty archive server and
            // database.
            return GetPagedQueryResultSet(ref pErrString, pOperatorId, pCompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, pWhere, false, altDB, server, database, null, string.Empty, string.Empty, customOrderBy, customFinalOrderBy);
        }

        /// <summary>
        /// Fills in a null filter and empty strings for the archive names and custom order-bys,
        /// then calls the full overload.
        /// </summary>
        public DataSet GetPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, 
            string pPagedQueryName, string pWhere, bool pIsLiveEvent, bool altDB, string server, string database)
        {
            return GetPagedQueryResultSet(ref pErrString, pOperatorId, pCompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, pWhere, pIsLiveEvent, altDB, server, database, null, string.Empty, string.Empty,"","");
        }
        #endregion
    }
}
