using System;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.BL.ClientDataHandler
{
    /// <summary>
    /// Renders BL methods to the UL
    /// To allow for further development, all new methods are sent through here
    /// </summary>
    public partial class ClientData
    {
        #region ScheduleReader
        /// <summary>
        /// Return Alp delete value(s)
        /// </summary>
        /// <param name="pObjectId"></param>
        /// <param name="pEventNo"></param>
        /// <param name="pDevNo"></param>
        /// <param name="pCategory"></param>
        /// <returns></returns>
        public static string GetALPDeleteValues(Guid pObjectId, ref int pEventNo, ref int pDevNo, ref int pCategory)
        {
            string result = null;
            // The pattern used throughout this class: the connection is checked before the call
            // and an MBLConnectionException is thrown if it cannot be set up. Any exception from
            // the remote call is caught, and bConnectionSetup is set to false so the next
            // EnsureConnectionSetup sets the connection up again.
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // The three ref values are filled by the server. If the call throws, they keep the
                // caller's values and the method returns null.
                result = _mbl.GetALPDeleteValues(pObjectId, ref pEventNo, ref pDevNo, ref  pCategory, CompanyNumber);
            }
            catch (Exception)
            {
                // The exception is swallowed, so callers see only the null result and cannot tell
                // a server error from an empty answer.
                bConnectionSetup = false;
            }
            return result;
        }
        /// <summary>
        /// Gets used schedules for time zone form
        /// </summary>
        /// <param name="pTimeZone"></param>
        /// <param name="pHeaders"></param>
        /// <returns></returns>
        public static System.Data.DataTable ScheduleUsages(int pTimeZone, bool pHeaders)
        {
            DataTable dtResults = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // The current operator is dereferenced inside the try. A null operator therefore
                // surfaces as a null result with the connection flag reset, not as an exception to
                // the caller.
                dtResults = _mbl.ScheduleUsages(pTimeZone, pHeaders, CompanyNumber, ClientData.currentOperator.OperatorId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return dtResults;
        }
        #endregion

        #region AccessListReader
        /// <summary>
        /// Return data for access list screen
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <param name="pRdrNo"></param>
        /// <param name="pErrString"></param>
        /// <returns></returns>
        public static System.Data.DataTable ShowAccessListData(int pPnlNo, int pRdrNo, ref string pErrString)
        {
            DataTable result = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // The operator comes from the current session. The overload below takes it from
                // the caller instead.
                result = _mbl.ShowAccessListData(pPnlNo, pRdrNo, CompanyNumber, ref pErrString, ClientData.currentOperator.OperatorId);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                // The exception message replaces any text the server already put in pErrString.
                pErrString = exp.Message;
            }
            return result;
        }

        /// <summary>
        /// Return data for access list screen provided current operator
        /// </summary>
        /// <param name="pOperatorId"></param>
        /// <param name="pPnlNo"></param>
        /// <param name="pRdrNo"></param>
        /// <param name="pErrString"></param>
        /// <returns></returns>
        public static System.Data.DataTable ShowAccessListData(Guid pOperatorId, int pPnlNo, int pRdrNo, ref string pErrString)
        {
            DataTable result = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // pOperatorId is used in place of the current session's operator, so callers can
                // query on behalf of another operator.
                result = _mbl.ShowAccessListData(pPnlNo, pRdrNo, CompanyNumber, ref pErrString, pOperatorId);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }
            return result;
        }
        #endregion

        #region TimeSchedule
        /// <summary>
        /// Show data for time zone Z00-Z30
        /// </summary>
        /// <param name="pTimeZone"></param>
        /// <param name="pTimeZoneDescription"></param>
        /// <returns></returns>
        public static System.Data.DataTable TimeScheduleData(int pTimeZone, ref string pTimeZoneDescription)
        {
            DataTable dtResults = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                // pTimeZoneDescription is filled by the server. On failure it keeps the caller's
                // value and null is returned.
                dtResults = _mbl.TimeScheduleData(pTimeZone, CompanyNumber, ClientData.currentOperator.OperatorId, ref pTimeZoneDescription);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return dtResults;
        }
        #endregion


        #region Events Display
        /// <summary>
        /// gets the  events to be displayed
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable ShowEvents(VelriRex.KnownObjects.ShowEventType pShowEventType,
            long pBadge,
            int pFacility,
            int pPnlNo,
            int pDeviceNo,
            int pTimeFormat,
            int pRdSearch,
            ref string pErrString, Guid operatorId)
        {
            DataTable dtResult = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // CompanyNumber is inserted between pTimeFormat and pRdSearch in the server call,
                // so the argument order differs from this method's own parameters.
                dtResult = _mbl.ShowEvents(pShowEventType, pBadge, pFacility, pPnlNo, pDeviceNo, pTimeFormat, CompanyNumber, pRdSearch,ref pErrString, operatorId);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }

            return dtResult;
        }

        /// <summary>
        /// gets the  events to be displayed
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable ShowEvents(VelriRex.KnownObjects.ShowEventType pShowEventType,
            long pBadge,
            int pFacility,
            int pPnlNo,
            int pDeviceNo,
            int pTimeFormat,
            int pRdSearch,
            ref string pErrString, 
            bool isShowUsage, Guid operatorId)
        {
            DataTable dtResult = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // Same ordering as the other overload, with isShowUsage passed just before the
                // operator id.
                dtResult = _mbl.ShowEvents(pShowEventType, pBadge, pFacility, pPnlNo, pDeviceNo, pTimeFormat, CompanyNumber, pRdSearch, ref pErrString, isShowUsage, operatorId);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }

            return dtResult;
        }

         
        #endregion

        #region Queries
        /// <summary>
        /// Updates or Inserst Query data into database
        /// </summary>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public static string InsertEventResponse(VelriRex.KnownObjects.QueryParamList paramlist)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                // The server's string result is returned unchanged. On failure the exception
                // message is returned instead, so both kinds of error arrive as plain strings.
                return _mbl.InsertEventResponse(paramlist, companyNumber);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                return exp.Message;
            }
        }
        #endregion

        #region inlist

        /// <summary>
        /// Call MBL's RemoveBadgeFromInlist method
        /// </summary>
        /// <param name="pBadge"></param>
        /// <param name="pFacility"></param>
        /// <param name="pAreaNo"></param>
        /// <returns></returns>
        public static string RemoveBadgeFromInlist(Int64 pBadge, Int32 pFacility,Int32 pAreaNo)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                // A missing current operator is sent as Guid.Empty, so this call never
                // dereferences a null operator. The machine's UNC name goes with the request.
                return _mbl.RemoveBadgeFromInlist(pBadge, pFacility, companyNumber
                    , ClientData.CurrentOperator == null ? Guid.Empty : ClientData.CurrentOperator.OperatorId
                    , ClientData.Settings.LocalMachineUNCName,pAreaNo);

            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                return exp.Message;
            }
        }
        /// <summary>
        /// calls the database procedure pUpdateInlist
        /// </summary>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public static string UpdateInlist(VelriRex.KnownObjects.QueryParamList paramlist)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                // An exception's message is returned in place of the server result, the same as
                // InsertEventResponse.
                return _mbl.UpdateInlist(paramlist, companyNumber);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                return exp.Message;
            }

        }
        #endregion

        #region AlertQueue
        /// <summary>
        /// Call MBL's MoveAlertToEvents method
        /// </summary>
        /// <param name="pOperatorId"></param>
        /// <param name="paramlist"></param>
        /// <param name="pSendBroadcast"></param>
        /// <returns></returns>
        public static string MoveAlertToEvents(Guid pOperatorId, QueryParamList paramlist, ref bool pSendBroadcast)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // pSendBroadcast is set by the server to say whether a broadcast should follow. On
                // failure it keeps the caller's value.
                return _mbl.MoveAlertToEvents(paramlist, companyNumber, pOperatorId, ref pSendBroadcast);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                return exp.Message;
            }
        }

        /// <summary>
        /// Call MBL's MoveAlertToEvents method
        /// </summary>
        /// <param name="paramlist"></param>
        /// <param name="pSendBroadcast"></param>
        /// <returns></returns>
        public static string MoveAlertToEvents( QueryParamList paramlist, ref bool pSendBroadcast)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // The current session's operator is used. If it is null, the resulting exception
                // comes back as the message string.
                return _mbl.MoveAlertToEvents(paramlist, companyNumber, 
                    ClientData.currentOperator.OperatorId, ref pSendBroadcast);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                return exp.Message;
            }
        }

         /// <summary>
        /// Call MBL's MoveAllAlertToEvents method
        /// </summary>
        /// <returns></returns>
        public static string MoveAllAlertToEvents(int pArch, String response = null, bool isMaxHit = false, int count = 0)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                // The optional arguments default to no response text, isMaxHit false and a count
                // of 0 and are passed through unchanged.
                return _mbl.MoveAllAlertToEvents(pArch, response, isMaxHit, count, companyNumber, ClientData.currentOperator.OperatorId);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                return exp.Message;
            }
        }

        public static string LiveEventDBName()
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
          
           // There is no try here: a remote failure propagates to the caller and bConnectionSetup
           // stays true.
           return _mbl.LiveEventDBName();     
        }
        #endregion

        #region Manual Event Annunciation
        public static string AddNewEvent(ref QueryParamList paramlist)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            // There is no try here, so exceptions reach the caller. paramlist is passed by ref and
            // may be replaced by the server's copy.
            return _mbl.AddNewEvent(ref paramlist, CompanyNumber);
        }
        #endregion

        #region Broadcast Alert
        public static string CheckForAlert(string seqNo, ref int result)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            // There is no try here. result is written by the server through ref.
            return _mbl.CheckForAlert(seqNo, ref result,CompanyNumber);
        }
        #endregion

        #region Badging
        /// <summary>
        /// Get image of a single person
        /// </summary>
        /// <param name="pPersonID">PersonId</param>
        /// <returns>DataSet</returns>
        /// 
        public static DataSet GetPhoto(Guid pPersonID)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet dtData = null;
            try
            {
                // On any failure null is returned and the connection flag is reset.
                dtData = _mbl.GetPhoto(pPersonID, companyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return dtData;
        }

        /// <summary>
        /// Get image of a single person
        /// </summary>
        /// <param name="pBadge">Badge</param>
        /// <param name="pFacility">Facility</param>
        /// <returns>DataSet</returns>
        public static DataSet GetPhoto(Int64 pBadge, Int32 pFacility)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet dtData = null;
            try
            {
                // This overload looks up the photo by badge and facility instead of person id and
                // returns null on failure.
                dtData = _mbl.GetPhoto(pBadge, pFacility, companyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return dtData;
        }

        /// <summary>
        /// Get all photos
        /// </summary>
        /// 
        /// <returns>DataSet</returns>
        public static DataSet GetPhotos()
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet dtData = null;
            try
            {
                // On any failure null is returned and the connection flag is reset.
                dtData = _mbl.GetPhotos(companyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return dtData;
        }

        /// <summary>
        /// Gets all people with photos since the last update
        /// </summary>
        /// <param name="pLastUpdated">Last Updated</param>
        /// <returns>DataSet</returns>
        public static DataSet GetAllBadgesWithPhoto(DateTime pLastUpdated,Guid pPartitionID)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet dtData = null;
            try
            {
                // pLastUpdated and pPartitionID are forwarded after companyNumber, which is the
                // server's argument order.
                dtData = _mbl.GetAllBadgesWithPhoto(companyNumber, pLastUpdated,pPartitionID);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return dtData;
        }

        /// <summary>
        /// Update a person's photo
        /// </summary>
        /// <param name="pData">Data</param>
        /// <returns>String.Empty string on success, else Error Message</returns>
        public static string UpdatePhoto(DataSet pData)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            string result = null;

            // If we don't have a badge photo, check to see if we're deleting one... and if so, do nothing.  Otherwise, stamp it with the current operator
            try
            {
                // Select() returns a snapshot array of rows, so rows can be deleted inside this
                // loop; enumerating Tables[0].Rows directly while calling Delete would throw. The
                // table must carry BadgeImage, PersonID, ImageTypeID and LastOperator columns; a
                // missing column throws, is caught below, resets the connection flag and makes the
                // method return the exception message.
                foreach (DataRow dr in pData.Tables[0].Select())
                {
                    // A DBNull image means the row asks for its photo to be removed. An Added row
                    // was never stored, so it is only dropped. Any other row first has its stored
                    // photo cleared on the server, then is dropped.
                    if (Convert.IsDBNull(dr["BadgeImage"]))
                    {
                        // if row is not Added and its image is empty, try to clear its image from database!
                        if (!(dr.RowState == DataRowState.Added))
                        {
                            // remove the image from the database!
                            ClearPhoto((Guid)dr["PersonID"], Convert.ToInt32(dr["ImageTypeID"]));
                        }
                        // The row is marked Deleted here. The AcceptChanges call below removes it
                        // from the table, so UpdatePhoto never receives rows without an image. The
                        // caller's DataSet is changed in place, so the caller's rows are removed
                        // as well.
                        dr.Delete();
                    }
                    else
                        dr["LastOperator"] = (object)currentOperator.OperatorId;
                }

                // save any row modifications
                pData.AcceptChanges();

                // Every remaining row is Unchanged after AcceptChanges, so the server cannot tell
                // new rows from edited rows by RowState. Each remaining row carries the current
                // operator's id in LastOperator. If ClearPhoto failed for one row, its null result
                // is ignored and this call still runs.
                result = _mbl.UpdatePhoto(pData, companyNumber);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                result = exp.Message;
            }

            return result;
        }

        /// <summary>
        /// Clears a persons photo
        /// </summary>
        /// 
        /// <returns>String.Empty on success, else error message</returns>
        public static string ClearPhoto(Guid pPersonID,Int32 pImageTypeID)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            string result = null;
            try
            {
                // null is returned on failure. UpdatePhoto ignores this result when it calls this
                // method per row.
                result = _mbl.DeletePhoto(pPersonID, pImageTypeID, companyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return result;
        }

        /// <summary>
        /// Get Badge Templates
        /// </summary>
        /// 
        /// <returns>DataSet</returns>
        public static DataSet GetBadgeTemplates()
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet dsData = null;
            try
            {
                // CurrentOperator is dereferenced inside the try, so a null operator yields a null
                // DataSet.
                dsData = _mbl.GetBadgeTemplates(CurrentOperator.OperatorId, companyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return dsData;
        }
        public static DataSet GetBadgeTemplate(String pFormatID)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet dsData = null;
            try
            {
                // On failure null is returned and the connection flag is reset.
                dsData = _mbl.GetBadgeTemplate(pFormatID, companyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return dsData;
        }

        /// <summary>
        /// Checks if the Badging format name already exists
        /// </summary>
        /// <param name="pFormat_Name"></param>
        /// <param name="pErrString"></param>
        /// <returns></returns>
        public static bool GetBadgeTemplateName(String pFormat_Name, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            bool retValue = false;
            try
            {
                // false is returned on failure, which is the same value as a name that does not
                // exist. The catch puts the failure text in pErrString.
                retValue = _mbl.GetBadgeTemplateName(pFormat_Name, companyNumber, ref pErrString);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Get Badge data for personel that are not visitors
        /// </summary>
        /// <param name="pPersonID"></param>
        /// <param name="pBadgeID"></param>
        /// <param name="pFacility"></param>
        /// <returns></returns>
        public static DataSet GetEpiBadgeData(Guid pPersonID, Int64 pBadgeID, Int32 pFacility)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet dtData = null;
            try
            {
                // On failure null is returned and the connection flag is reset.
                dtData = _mbl.GetEpiBadgeData(pPersonID, pBadgeID, pFacility, companyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return dtData;
        }

        /// <summary>
        /// Get Badging field list
        /// </summary>
        /// 
        /// <returns>DataSet</returns>
        public static DataSet GetBadgingFieldList()
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet dtData = null;
            try
            {
                dtData = _mbl.GetBadgingFieldList(companyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return dtData;
        }

        /// <summary>
        /// Get Badging Image Type
        /// </summary>
        /// 
        /// <returns>DataSet</returns>
        public static DataSet GetEpiImageType()
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet dtData = null;
            try
            {
                dtData = _mbl.GetEpiImageType(companyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return dtData;
        }

        /// <summary>
        /// Save Epi Badge Template
        /// </summary>
        /// <param name="dsBadgeTemplate"></param>
        /// <returns></returns>
        public static string UpdateEpiBadgeTemplate(DataSet dsBadgeTemplate)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            String sRetvalue = null;
            try
            {
                // The current operator is sent with the template. The exception text is returned on failure.
                sRetvalue = _mbl.UpdateEpiBadgeTemplate(dsBadgeTemplate, currentOperator.OperatorId, companyNumber);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                sRetvalue = ex.Message;
            }

            return sRetvalue;
        }

        /// <summary>
        /// Delete Epi Badge Template
        /// </summary>
        /// 
        /// <returns></returns>
        public static string DeleteEpiBadgeFormat(String pFormatID)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            String sRetvalue = null;
            try
            {
                // The exception text is returned on failure.
                sRetvalue = _mbl.DeleteEpiBadgeFormat(pFormatID, companyNumber);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                sRetvalue = ex.Message;
            }

            return sRetvalue;
        }

        public static DataSet GetEpiBadgeImageData(Guid pPersonID, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet dsBadgeTemplate = null;
            try
            {
                // Unlike most DataSet getters here, the failure text is handed back through
                // pErrString as well as a null result.
                dsBadgeTemplate = _mbl.GetEpiBadgeImageData(pPersonID, companyNumber);
            }
            catch (Exception exp) {
                pErrString = exp.Message;
                bConnectionSetup = false;
                return null;
            }

            return dsBadgeTemplate;
        }

        public static DataSet GetBadgeFormatLookup()
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet dsBadgeTemplate = null;
            try
            {
                // null is returned on failure and the connection flag is reset.
                dsBadgeTemplate = _mbl.GetBadgeFormatLookup(currentOperator.OperatorId, companyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                dsBadgeTemplate = null;
            }

            return dsBadgeTemplate;
        }
        public static void UpdateBadgeFormatID(Guid pPersonID, Int64 pBadge, Int32 pFacility, string pFormatID)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                // Failures reset the connection flag and are passed on to the caller, so the
                // caller can tell whether the format id was stored.
                _mbl.UpdateBadgeFormatID( pPersonID,  pBadge,  pFacility,  pFormatID, companyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                throw;
            }
        }

        /// <summary>
        /// Get Default image Type for Individual person or Visitors.at main screen
        /// </summary>
       /// <param name="pPersonID"></param>
        ///<param name="pBadge"></param>
        ///<param name="pFacility"></param>
        /// <returns></returns>
        public static string GetEpiBadgeFormat(Guid pPersonID, Int64 pBadge, Int32 pFacility)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            string sRetvalue;
            try
            {
                // String.Empty, not null, is returned on failure, so callers can use the result
                // without a null check.
                sRetvalue = _mbl.GetEpiBadgeFormat(pPersonID, pBadge, pFacility, companyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                sRetvalue = string.Empty;
            }

            return sRetvalue;
        }
        #endregion

        #region TELRATIX


        /// <summary>
        /// Get Total person at Inlist.It will be initiated from Inlist screens
        /// </summary>
        /// <params name=pErrString> (output parameter) return error if any</params>
        /// <returns>ret count</returns>
        public static int GetInListCount(ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            // int.MinValue marks failure so callers can tell it apart from a genuine count of
            // zero. On failure pErrString holds the exception message.
            int ret = int.MinValue;
            try
            {
                ret = _mbl.GetInListCount(ref pErrString, CompanyNumber);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }
            return ret;
        }

        /// <summary>
        /// Enable the badge 
        /// </summary>
        /// <props name="facilitycode"></props>
        /// <props name="badgenumber"></props>
        /// <props name="pErrString"> (output parameter) return error if any</props>
        /// <returns>true</returns>
       
        public static bool EnableBadge(int facilityCode, long badgeNumber, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool ret = false;
            try
            {
                ret = _mbl.EnableBadge(facilityCode, badgeNumber, ref pErrString, CompanyNumber,Settings.LocalMachineUNCName);
                // The audit entry is written only when the server filled pErrString. It is logged
                // with Guid.Empty as operator and this machine's UNC name. If LogAudit throws, the
                // catch overwrites pErrString with that exception's message while ret keeps the
                // value from EnableBadge.
                if (!string.IsNullOrEmpty(pErrString)) {
                    _mbl.LogAudit("Badge", LanguageLoader.GetText("String_EnableBadge"), CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                }
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }
            return ret;
        }

        /// <summary>
        /// Disable the badge 
        /// </summary>
        /// <props name="facilitycode"></props>
        /// <props name="badgenumber"></props>
        /// <props name="pErrString"> (output parameter) return error if any</props>
        /// <returns>true</returns>
        public static bool DisableBadge(int facilityCode, long badgeNumber, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool ret = false;
            try
            {
                ret = _mbl.DisableBadge(facilityCode, badgeNumber, ref pErrString, CompanyNumber,Settings.LocalMachineUNCName);
                // Same rule as EnableBadge: the audit entry is written only when pErrString is
                // non-empty, under Guid.Empty and this machine's UNC name.
                if (!string.IsNullOrEmpty(pErrString)) {
                    _mbl.LogAudit("Badge", LanguageLoader.GetText("String_DisableBadge"), CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                }
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }
            return ret;
        }

        /// <summary>
        /// Track the badge
        /// </summary>
        /// <props name="facilitycode"></props>
        /// <props name="badgenumber"></props>
        /// <props name="pErrString"> (output parameter) return error if any</props>
        /// <returns>true</returns>
        public static bool TrackBadge(int facilityCode, long badgeNumber, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool ret = false;
            try
            {
                ret = _mbl.TrackBadge(facilityCode, badgeNumber, ref pErrString, CompanyNumber, Guid.Empty,Settings.LocalMachineUNCName);
                // Same rule as EnableBadge. The server call itself is also passed Guid.Empty
                // rather than the current operator.
                if (!string.IsNullOrEmpty(pErrString)) {
                    _mbl.LogAudit("Badge", LanguageLoader.GetText("String_TrackBadge"), CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                }
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }

            return ret;
        }

        /// <summary>
        /// UnTrack the badge
        /// </summary>
        /// <props name="facilitycode"></props>
        /// <props name="badgenumber"></props>
        /// <props name="pErrString"> (output parameter) return error if any</props>
        /// <returns>true</returns>
        public static bool UntrackBadge(int facilityCode, long badgeNumber, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool ret = false;
            try
            {
                ret = _mbl.UntrackBadge(facilityCode, badgeNumber, ref pErrString, CompanyNumber, Guid.Empty,Settings.LocalMachineUNCName);
                // Same rule as TrackBadge: Guid.Empty is passed as operator, and the audit entry
                // is written only when pErrString is non-empty.
                if (!string.IsNullOrEmpty(pErrString)) {
                    _mbl.LogAudit("Badge", LanguageLoader.GetText("String_UntrackBadge"), CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                }
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }

            return ret;
        }

        /// <summary>
        /// Set the badge APB Disable
        /// </summary>
        /// <props name="facilitycode"></props>
        /// <props name="badgenumber"></props>
        /// <props name="pAPBSetting"> APB setting</props>
        /// <props name="pErrString"> (output parameter) return error if any</props>
        /// <returns>true</returns>
        public static bool SetBadgeAPB(int facilityCode, long badgeNumber,
            int pAPBSetting, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
           
            bool ret = false;
            try
            {
                ret = _mbl.SetBadgeAPB(facilityCode, badgeNumber,pAPBSetting, ref pErrString, CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                // pAPBSetting is passed through unchanged. The audit entry follows the same
                // non-empty pErrString rule as the other badge commands.
                if (!string.IsNullOrEmpty(pErrString)) {
                    _mbl.LogAudit("Badge", LanguageLoader.GetText("String_SetBadgeAPB"), CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                }
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }

            return ret;
        }

        public static int GetCounterValue(string counterName, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            // int.MinValue marks failure, the same as GetInListCount, so a stored counter of zero
            // is not mistaken for an error.
            int ret = int.MinValue;
            try
            {
                ret = _mbl.GetCounterValue(counterName, ref pErrString, CompanyNumber);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }
            return ret;
        }

        public static bool SetCounterValue(string CounterName, int CounterVal, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool ret = false;
            try
            {
                ret = _mbl.SetCounterValue(CounterName, CounterVal, ref pErrString, CompanyNumber);
            }
            catch (Exception exp)
            {
                // The connection flag is reset on failure, so the next call sets the connection up
                // again. pErrString and the false result report the error.
                bConnectionSetup = false;
                pErrString = exp.Message;
            }
            return ret;
        }

        public static bool ClearCounterValue(string counterName, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool ret = false;
            try
            {
                ret = _mbl.ClearCounterValue(counterName, ref pErrString, CompanyNumber);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }
            return ret;
        }

        public static int GetTelratixUserForBadge(int iPanelNum, int iFacilityCode, long iBadgeNum, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            // int.MinValue marks failure.
            int ret = int.MinValue;
            try
            {
                ret = _mbl.GetTelratixUserForBadge(iPanelNum, iFacilityCode, iBadgeNum, ref pErrString, CompanyNumber);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }
            return ret;
        }
        public static int TelratixServerCount()
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            // Failures only clear the connection flag: the result is 0 and no error text is
            // returned. A count of 0 therefore also covers a failed call.
            int ret=0;
            try
            {
                ret = _mbl.TelratixServerCount();
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ret;
        }


        public static int ScriptServerCount()
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            // Same as TelratixServerCount: any failure reads as 0 servers and clears the connection
            // flag.
            int ret = 0;
            try
            {
                ret = _mbl.ScriptServerCount();
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ret;
        }

        /// <summary>
        /// Saves the Telratix workstation records. Returns a string, which needs to be shown to User
        /// </summary>
        /// <param name="pData">Data</param>
        /// <returns>String.Empty string on success, else Error Message</returns>
        public static string SaveTelratixWorkstations(DataTable pData)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            // String.Empty is the success value. On failure the exception message is returned in
            // its place, so callers show whatever non-empty text comes back. The connection flag
            // is reset.
            string retValue = String.Empty;
            try
            {
                retValue = _mbl.SaveTelratixWorkstations(pData, CompanyNumber, currentOperator.OperatorId, ClientData.Settings.LocalMachineUNCName);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                retValue = exp.Message;
            }

            return retValue;
        }

        public static string SaveADMappingFields(DataTable pData)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            // Same contract as SaveTelratixWorkstations: String.Empty on success, otherwise a message
            // for the user. The connection flag is reset on failure.
            string retValue = String.Empty;
            try
            {
                retValue = _mbl.SaveADMappingFields(pData, CompanyNumber, currentOperator.OperatorId, ClientData.Settings.LocalMachineUNCName);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                retValue = exp.Message;
            }

            return retValue;
        }

        public static int GetTelratixLinkPanel(int pPanelNum, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            // 0 is returned on failure and pErrString is not filled by the catch, so only the
            // server's own error text reaches the caller.
            int intPanelNum = 0;
            try
            {
                intPanelNum = _mbl.GetTelratixLinkPanel(pPanelNum, ref pErrString, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return intPanelNum;
        }

        /// <summary>
        /// Saves the scripting server records. Returns a string, which needs to be shown to User
        /// </summary>
        /// <param name="pData">Data</param>
        /// <returns>String.Empty string on success, else Error Message</returns>
        public static string SaveScriptingServers(DataTable pData)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            string retValue = String.Empty;
            // Same contract as SaveTelratixWorkstations: an empty string on success, otherwise a
            // message. The connection flag is reset.
            try
            {
                retValue = _mbl.SaveScriptingServers(pData, CompanyNumber, currentOperator.OperatorId, ClientData.Settings.LocalMachineUNCName);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                retValue = exp.Message;
            }

            return retValue;
        }

        public static string SaveSnppProviders(DataTable pData)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            string retValue = String.Empty;
            // Same contract as SaveTelratixWorkstations.
            try
            {
                retValue = _mbl.SaveSnppProviders(pData, CompanyNumber, currentOperator.OperatorId, ClientData.Settings.LocalMachineUNCName);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                retValue = exp.Message;
            }

            return retValue;
        }

        public static string SaveSmsProviders(DataTable pData)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            string retValue = String.Empty;
            // Same contract as SaveTelratixWorkstations.
            try
            {
                retValue = _mbl.SaveSmsProviders(pData, CompanyNumber, currentOperator.OperatorId, ClientData.Settings.LocalMachineUNCName);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                retValue = exp.Message;
            }

            return retValue;
        }

        public static string SaveMessageTemplates(DataTable pData)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            string retValue = String.Empty;
            // Same contract as SaveTelratixWorkstations.
            try
            {
                retValue = _mbl.SaveMessageTemplates(pData, CompanyNumber, currentOperator.OperatorId, ClientData.Settings.LocalMachineUNCName);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                retValue = exp.Message;
            }

            return retValue;
        }

        public static string SaveCustomMenus(DataTable pData)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            string retValue = String.Empty;
            // Same contract as SaveTelratixWorkstations.
            try
            {
                retValue = _mbl.SaveCustomMenus(pData, CompanyNumber, currentOperator.OperatorId, ClientData.Settings.LocalMachineUNCName);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                retValue = exp.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Checking whether the operator is allowed to Arm or Diarm the panel / area.
        /// </summary>
        /// <param name="iAreaNo"></param>
        /// <param name="bArm"></param>
        /// <param name="bDisarm"></param>
        public static void CheckArmDisarmPermission(int iPnlNo,int iAreaNo,int facNo,long badgeNo, out bool bArm, out bool bDisarm, ref string pErrString)
        {
            // Both outs are cleared before anything else, so they are assigned even when
            // LoadSystemSettings or the connection check throws, and when the server call fails.
            bArm = false;
            bDisarm = false;

            // System settings are loaded lazily on first use. The UseTelratix read below assumes
            // LoadSystemSettings leaves systemSettings non-null.
            if (systemSettings == null)
                LoadSystemSettings();

            // If using telratix, check if the indicated area is allowed under the current operator level.
            // If not using Telratix we don't this permission information.
            if (systemSettings.UseTelratix == false)
            {
                // Without Telratix, no server call is made, the connection is not checked, and
                // pErrString is left untouched. Both permissions stay false.
                bArm = false;
                bDisarm = false;
            }
            else
            {
                // The connection is checked only on the Telratix branch, so a non-Telratix setup never
                // throws MBLConnectionException from this method.
                if (!EnsureConnectionSetup())
                    throw new MBLConnectionException(ConnectionToServerMessage);

                // Checking whether the operator is allowed to Arm or Diarm the panel / area
                try
                {
                    // On an exception the outs keep the false values set above, so a failed check
                    // denies both arm and disarm.
                    _mbl.CheckArmDisarmPermission(iPnlNo,iAreaNo,facNo,badgeNo,out bArm, out bDisarm, ref pErrString, CompanyNumber);
                }
                catch (Exception exp)
                {
                    bConnectionSetup = false;
                    pErrString = exp.Message;
                }
            }
        }

        public static bool EventSendTelratixServerCommand(int alarmPanelID, int telratixCommandType, int areaNumber, int zoneNumber, int userNumber,
                                           int facNo, long badgeNo, ref string pErrString)
        {
            bool bCmdSent = false;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                bCmdSent = _mbl.EventSendTelratixServerCommand(alarmPanelID,telratixCommandType,areaNumber,zoneNumber,userNumber,facNo,badgeNo,ref pErrString,CompanyNumber);
                // The audit entry, under table name telratixServerCommandQueue, is written only when
                // pErrString is non-empty after the call.
                if (!string.IsNullOrEmpty(pErrString)) {
                    _mbl.LogAudit("telratixServerCommandQueue", LanguageLoader.GetText("String_SendTelratixServerCommand"), CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                }
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                // bCmdSent stays false unless the server call returned.
                pErrString = exp.Message;
            }
            return bCmdSent;
        }

        /// <summary>
        /// Call Telratix mapping delete module
        /// </summary>
        /// <param name="pErrString"></param>
        public static void DeleteTelratixContintalMapping(ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                // Failures are reported only through pErrString, and the connection flag is reset.
                _mbl.DeleteTelratixContintalMapping(ref pErrString, CompanyNumber);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }
        }
        /// <summary>
        /// This function calls the mbl deletion method
        /// </summary>
        /// <returns></returns>
        public static void DeleteElevatorAccessGroups(int iPnlNo,ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                // Failures are reported only through pErrString, and the connection flag is reset.
                _mbl.DeleteElevatorAccessGroups(iPnlNo,CompanyNumber,ref pErrString);
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }
        }
        /// <summary>
        /// Enable the Person access in c3-400
        /// </summary>
        /// <props name="personId"></props>
        /// <props name="pErrString"> (output parameter) return error if any</props>
        /// <returns>true</returns>
        public static bool EnablePerson(Guid personId, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool ret = false;
            try
            {
                ret = _mbl.EnablePerson(personId, ref pErrString, CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                // Same audit rule as the badge commands: the entry is written only when pErrString
                // is non-empty, with Guid.Empty as operator.
                if (!string.IsNullOrEmpty(pErrString)) {
                    _mbl.LogAudit("Badge", LanguageLoader.GetText("String_PersonEnabled"), CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                }
            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }
            return ret;
        }

        /// <summary>
        /// Disable Person access in c3-400
        /// </summary>
        /// <props name="personId"></props>
        /// <props name="pErrString"> (output parameter) return error if any</props>
        /// <returns>true</returns>
        public static bool DisablePerson(Guid personId, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool ret = false;
            try
            {
                ret = _mbl.DisablePerson(personId, ref pErrString, CompanyNumber,Guid.Empty, Settings.LocalMachineUNCName);
                // Same audit rule as EnablePerson.
                if (!string.IsNullOrEmpty(pErrString)) {
                    _mbl.LogAudit("Badge", LanguageLoader.GetText("String_PersonDisabled"), CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                }

            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }
            return ret;
        }

        /// <summary>
        /// Track Person
        /// </summary>
        /// <props name="personId"></props>
        /// <props name="pErrString"> (output parameter) return error if any</props>
        /// <returns>true</returns>
        public static bool TrackPerson(Guid personId, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool ret = false;
            try
            {
                ret = _mbl.TrackPerson(personId, ref pErrString, CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                // Same audit rule as EnablePerson.
                if (!string.IsNullOrEmpty(pErrString)) {
                    _mbl.LogAudit("Badge", LanguageLoader.GetText("String_TrackPerson"), CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                }

            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }

            return ret;
        }

        /// <summary>
        /// UnTrack Person
        /// </summary>
        /// <props name="personId"></props>
        /// <props name="pErrString"> (output parameter) return error if any</props>
        /// <returns>true</returns>
        public static bool UntrackPerson(Guid personId, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool ret = false;
            try
            {
                ret = _mbl.UntrackPerson(personId, ref pErrString, CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                // Same audit rule as EnablePerson.
                if (!string.IsNullOrEmpty(pErrString)) {
                    _mbl.LogAudit("Badge", LanguageLoader.GetText("String_UntrackPerson"), CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                }

            }
            catch (Exception exp)
            {
                bConnectionSetup = false;
                pErrString = exp.Message;
            }

            return ret;
        }
        #endregion
    
    }
}
