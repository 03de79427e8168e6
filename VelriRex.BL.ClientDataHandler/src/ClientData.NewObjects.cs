/*
 * Creates new configuration objects on the server, runs a few limit and count queries, starts
 * panel downloads and sends manual relay and link commands, each through a static method that
 * forwards to the shared _mbl object. Calls pass the client's company number and usually the
 * current operator's id. Most methods first call EnsureConnectionSetup and throw
 * MBLConnectionException if it reports no connection. They then call _mbl inside a try block; on
 * any exception they clear bConnectionSetup, report the message through the error string or return
 * value, and return null, zero, false or empty. Panel download and manual control methods treat an
 * empty server reply as success and then write an audit entry built from localized text.
 */
using System;
using System.Text;
using KO = VelriRex.KnownObjects;
using SET = CardAccess.Settings;
using LOG = VelriRex.Logging;
using MSG = VelriRex.Messaging;
using VelriRex.Languages;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;
using Microsoft.Practices.EnterpriseLibrary.Caching.Scavenging;

namespace VelriRex.BL.ClientDataHandler
{
    public partial class ClientData
    {
        #region Methods

        #region BusinessLayerClass

        #region AddNewInput

        /// <summary>
        /// Asks the server for a new input on panel pnlRef; pInputNo defaults to 0 and is passed on
        /// unchanged, so _mbl decides what 0 means. A null return means the call threw and
        /// pErrString holds the exception message. Otherwise pErrString holds whatever the server
        /// wrote into it, so callers should check both the return value and the string.
        /// </summary>
        public static KO.BusinessLayerClass AddNewInput(int pnlRef, ref string pErrString, bool pDelayLookups, int pInputNo = 0)
        {
            // The connection check sits outside the try block, so a failed setup reaches the
            // caller as an MBLConnectionException, not as an error string.
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass badgeLayout = null;

            try
            {
                // pErrString is passed by ref, so the server can report validation text while
                // still returning an object.
                badgeLayout = _mbl.AddNewInput(pnlRef, ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups, pInputNo);

            }
            catch (Exception ex)
            {
                // Clearing bConnectionSetup makes the next EnsureConnectionSetup call run
                // connection setup again instead of relying on the earlier state.
                bConnectionSetup = false;
                // The exception message replaces any text the server may already have written into
                // pErrString.
                pErrString = ex.Message;
            }

            return badgeLayout;
        }

        #endregion

        #region AddNewLink

        /// <summary>
        /// Creates a new link on panel pnlRef. The error handling matches AddNewInput, but there is
        /// no input-number argument.
        /// </summary>
        public static KO.BusinessLayerClass AddNewLink(int pnlRef, ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass link = null;

            try
            {
                link = _mbl.AddNewLink(pnlRef, ClientData.companyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return link;
        }

        #endregion

        #region AddNewLockdownArea

        /// <summary>
        /// Creates a lockdown area for the company; no panel number is involved, only the company,
        /// operator and delay-lookups flag.
        /// </summary>
        public static KO.BusinessLayerClass AddNewLockdownArea(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass lockdownArea = null;

            try
            {
                lockdownArea = _mbl.AddNewLockdownArea(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return lockdownArea;
        }

        #endregion

        #region AddNewScriptLink

        /// <summary>
        /// Creates a script link. pnlNo, number, status, workstationID and category go to _mbl
        /// unchanged, in front of the company number. There is no delay-lookups flag, and failures
        /// come back in errString.
        /// </summary>
        public static KO.BusinessLayerClass AddNewScriptLink(int pnlNo, int number, int status, int workstationID, int category, ref string errString)
        {

            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass scrmenu = null;

            try
            {
                // errString is shared by ref with the server, so any text it writes there reaches
                // the caller even on success.
                scrmenu = _mbl.AddNewScriptLink(pnlNo, number, status, workstationID, category, companyNumber, ref errString, currentOperator.OperatorId);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                errString = ex.Message;
            }

            return scrmenu;
        }

        #endregion

        #region AddNewSchedule

        /// <summary>
        /// Creates a new schedule for the company; a null result means the server call threw.
        /// </summary>
        public static KO.BusinessLayerClass AddNewSchedule(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass schedule = null;
            try
            {
                schedule = _mbl.AddNewSchedule(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return schedule;
        }

        #endregion

        #region AddNewScript

        /// <summary>
        /// Unlike the methods around it, this has no try block. An exception from _mbl reaches the
        /// caller unchanged and bConnectionSetup is left as it was. A failed connection check
        /// raises a plain Exception, not MBLConnectionException, so a handler that catches only
        /// MBLConnectionException will not see it.
        /// </summary>
        public static KO.BusinessLayerClass AddNewScript(ref string errString)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new Exception("Connection to server has not been setup!");

            return _mbl.AddNewScript(ClientData.CompanyNumber, ref errString, currentOperator.OperatorId);
        }

        #endregion

        #region AddNewScriptSchedule

        /// <summary>
        /// Behaves like AddNewScript: there is no catch, so server exceptions propagate, and a
        /// missing connection raises a plain Exception with a fixed English message.
        /// </summary>
        public static KO.BusinessLayerClass AddNewScriptSchedule(ref string errString)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new Exception("Connection to server has not been setup!");

            return _mbl.AddNewScriptSchedule(ClientData.CompanyNumber, ref errString, currentOperator.OperatorId);
        }

        #endregion

        #region AddNewScriptForScriptWizard

        /// <summary>
        /// Script-wizard variant of AddNewScript with the same propagation rules. Only the company
        /// number, errString and operator id are passed.
        /// </summary>
        public static KO.BusinessLayerClass AddNewScriptForScriptWizard(ref string errString)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new Exception("Connection to server has not been setup!");

            return _mbl.AddNewScriptForScriptWizard(ClientData.CompanyNumber, ref errString, currentOperator.OperatorId);
        }

        #endregion

        #region AddNewAPBArea

        /// <summary>
        /// Creates an anti-passback area; initValue is passed on after pDelayLookups, and _mbl
        /// decides its meaning.
        /// </summary>
        public static KO.BusinessLayerClass AddNewAPBArea(ref string pErrString, bool pDelayLookups, int initValue)
        {

            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.connectionToServerMessage);

            KO.BusinessLayerClass apbArea = null;

            try
            {
                apbArea = _mbl.AddNewAPBArea(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups, initValue);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return apbArea;
        }

        #endregion

        #region AddNewAccessGroup

        /// <summary>
        /// Creates an access group for the company; the connection error text is read from
        /// connectionToServerMessage here.
        /// </summary>
        public static KO.BusinessLayerClass AddNewAccessGroup(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.connectionToServerMessage);

            KO.BusinessLayerClass accessGroup = null;

            try
            {
                accessGroup = _mbl.AddNewAccessGroup(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return accessGroup;
        }

        #endregion

        #region AddNewHoliday

        /// <summary>
        /// Creates a holiday record; null is returned if the server call throws.
        /// </summary>
        public static KO.BusinessLayerClass AddNewHoliday(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass holiday = null;

            try
            {
                holiday = _mbl.AddNewHoliday(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return holiday;
        }

        #endregion

        #region AddNewFacilityCode

        /// <summary>
        /// Creates a facility code entry for the company. The result goes back through the same
        /// null-or-object contract as the other AddNew methods.
        /// </summary>
        public static KO.BusinessLayerClass AddNewFacilityCode(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass facilityCodeLayout = null;

            try
            {
                facilityCodeLayout = _mbl.AddNewFacilityCode(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return facilityCodeLayout;
        }

        #endregion

        #region AddNewFacilityMap

        /// <summary>
        /// Creates a facility map; pDelayLookups is passed on unchanged.
        /// </summary>
        public static KO.BusinessLayerClass AddNewFacilityMap(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass facilityMapLayout = null;

            try
            {
                facilityMapLayout = _mbl.AddNewFacilityMap(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return facilityMapLayout;
        }

        #endregion

        #region LoadDefaultBadgeFormats

        /// <summary>
        /// Fetches the default badge format list as a single string, passing the local machine UNC
        /// name from Settings. There is no error parameter, so a null return can mean either a
        /// failed call or a null reply from the server.
        /// </summary>
        public static string LoadDefaultBadgeFormats()
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);
            string badgeFormatList = null;

            try
            {
                badgeFormatList = _mbl.LoadDefaultBadgeFormats(ClientData.CompanyNumber, currentOperator.OperatorId, ClientData.Settings.LocalMachineUNCName);
            }
            catch (Exception)
            {
                // The exception itself is discarded; only the connection flag records that
                // something went wrong.
                bConnectionSetup = false;
            }

            return badgeFormatList;
        }

        #endregion

        #region AddNewBadgeFormat

        /// <summary>
        /// Creates a new badge format for the company; pErrString carries the server's text or the
        /// exception message.
        /// </summary>
        public static KO.BusinessLayerClass AddNewBadgeFormat(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass badgeLayout = null;

            try
            {
                badgeLayout = _mbl.AddNewBadgeFormat(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return badgeLayout;
        }

        #endregion

        #region GetBadgeFormatCount

        /// <summary>
        /// Returns the company's badge format count. The result is 0 both when the call fails and
        /// when the server really reports none, so a zero alone does not prove success.
        /// </summary>
        public static int GetBadgeFormatCount()
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            // This default is returned unchanged if _mbl throws.
            int ret = 0;

            try
            {
                ret = _mbl.GetBadgeFormatCount(ClientData.CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return ret;
        }

        #endregion

        #region AddNewThreatLevel

        /// <summary>
        /// Creates a threat level object; a null return means the server call threw and pErrString
        /// holds the message.
        /// </summary>
        public static KO.BusinessLayerClass AddNewThreatLevel(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass threatLevelObj = null;

            try
            {
                threatLevelObj = _mbl.AddNewThreatLevel(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return threatLevelObj;
        }

        #endregion

        #region GetThreatLevelCount

        /// <summary>
        /// Returns the company's threat level count. Like GetBadgeFormatCount, it falls back to 0
        /// when the call fails.
        /// </summary>
        public static int GetThreatLevelCount()
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            int ret = 0;

            try
            {
                ret = _mbl.GetThreatLevelCount(ClientData.CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return ret;
        }


        #endregion

        #region AddNewScheduledChange

        /// <summary>
        /// Creates a scheduled change record for the company under the current operator.
        /// </summary>
        public static KO.BusinessLayerClass AddNewScheduledChange(ref string pErrString, bool pDelayLookups)
        {

            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass scheduledChange = null;

            try
            {
                scheduledChange = _mbl.AddNewScheduledChange(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return scheduledChange;
        }

        #endregion

        #region AddNewShuntGroup

        /// <summary>
        /// Creates a shunt group. It returns null on failure and sets pErrString to the exception
        /// message.
        /// </summary>
        public static KO.BusinessLayerClass AddNewShuntGroup(ref string pErrString, bool pDelayLookups)
        {

            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass shunt = null;

            try
            {
                shunt = _mbl.AddNewShuntGroup(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return shunt;
        }

        #endregion

        #region UpdateShuntGroup

        /// <summary>
        /// Sends a shunt group update built from Active, ShuntId and the badge number pBadge. It
        /// returns the server's string, or the exception message on failure. The starting value is
        /// String.Empty, not null.
        /// </summary>
        public static String UpdateShuntGroup(int Active, int ShuntId, Int64 pBadge)
        {

            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            string result = String.Empty;

            try
            {
                // When CurrentOperator is null, Guid.Empty is sent as the operator id instead of
                // dereferencing it. WorkStationName is passed along as well.
                result = _mbl.UpdateShuntGroup(ClientData.CompanyNumber, Active, ShuntId, pBadge, CurrentOperator == null ? Guid.Empty : CurrentOperator.OperatorId, WorkStationName);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                result = ex.Message;
            }

            return result;
        }

        #endregion

        #region AddNewNode

        /// <summary>
        /// Creates a node for the company; null is returned if the server call throws.
        /// </summary>
        public static KO.BusinessLayerClass AddNewNode(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass node = null;

            try
            {
                node = _mbl.AddNewNode(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return node;
        }

        #endregion

        #region AddNewOperator

        /// <summary>
        /// Creates an operator record. The local variable is named node, but it holds whatever
        /// _mbl.AddNewOperator returns.
        /// </summary>
        public static KO.BusinessLayerClass AddNewOperator(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass node = null;

            try
            {
                node = _mbl.AddNewOperator(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return node;
        }

        #endregion

        #region AddNewPerson

        /// <summary>
        /// Creates a person. Unlike most neighbouring methods, it reads CurrentOperator and sends
        /// Guid.Empty when it is null.
        /// </summary>
        public static KO.BusinessLayerClass AddNewPerson(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass person = null;

            try
            {
                person = _mbl.AddNewPerson(ClientData.CompanyNumber, ref pErrString, CurrentOperator == null ? Guid.Empty : CurrentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return person;
        }

        #endregion

        #region AddNewBadge

        /// <summary>
        /// Creates a badge tied to the person whose id is pPersonId; that id goes to _mbl after the
        /// operator id.
        /// </summary>
        public static KO.BusinessLayerClass AddNewBadge(ref string pErrString, Guid pPersonId, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass badge = null;

            try
            {
                badge = _mbl.AddNewBadge(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pPersonId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return badge;
        }

        #endregion

        #region GetDVRServerUTCTime

        /// <summary>
        /// Asks the server for a DVR's UTC time and offset relative to pTime; both results come
        /// back through the ref parameters. The return value is an error string that starts empty.
        /// When a message comes back, the ref values hold either what _mbl wrote before failing or
        /// the caller's own values.
        /// </summary>
        public static string GetDVRServerUTCTime(Guid pDVRId, DateTime pTime, ref DateTime pUTCTime, ref int pUTCOffset)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            string errorString = String.Empty;

            try
            {
                // The company number is the last argument here, unlike the AddNew methods where it
                // comes first or second.
                errorString = _mbl.GetDVRServerUTCTime(pDVRId, pTime, ref pUTCTime, ref pUTCOffset, ClientData.CompanyNumber);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                errorString = ex.Message;
            }

            return errorString;
        }

        #endregion

        #region AddNewDVRServer

        /// <summary>
        /// Creates a DVR server entry for the company. It returns null with pErrString set when the
        /// call throws.
        /// </summary>
        public static KO.BusinessLayerClass AddNewDVRServer(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass dvrServer = null;

            try
            {
                dvrServer = _mbl.AddNewDVRServer(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return dvrServer;
        }

        #endregion

        #region AddNewDVRCamera

        /// <summary>
        /// Creates a DVR camera entry. Error handling matches AddNewDVRServer.
        /// </summary>
        public static KO.BusinessLayerClass AddNewDVRCamera(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass dvrCamera = null;

            try
            {
                dvrCamera = _mbl.AddNewDVRCamera(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return dvrCamera;
        }

        #endregion

        #region AddNewOperatorResponse

        /// <summary>
        /// Creates an operator response; OperatorResponseExists can be used to check for duplicate
        /// descriptions.
        /// </summary>
        public static KO.BusinessLayerClass AddNewOperatorResponse(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass opResponse = null;

            try
            {
                opResponse = _mbl.AddNewOperatorResponse(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return opResponse;
        }

        #endregion

        #region AddNewElevatorFloor

        /// <summary>
        /// Creates an elevator floor and passes the companyNumber field directly as the company
        /// argument.
        /// </summary>
        public static KO.BusinessLayerClass AddNewElevatorFloor(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass elevatorFloor = null;

            try
            {
                elevatorFloor = _mbl.AddNewElevatorFloor(companyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return elevatorFloor;
        }

        #endregion


        #region AddNewElevatorServer

        /// <summary>
        /// Creates an elevator server; like AddNewElevatorFloor, it passes companyNumber directly.
        /// </summary>
        public static KO.BusinessLayerClass AddNewElevatorServer(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass elevatorServer = null;

            try
            {
                elevatorServer = _mbl.AddNewElevatorServer(companyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return elevatorServer;
        }

        #endregion

        #region AddNewElevatorFacility

        /// <summary>
        /// Creates an elevator facility with the same argument pattern and null-on-failure result
        /// as the other elevator methods.
        /// </summary>
        public static KO.BusinessLayerClass AddNewElevatorFacility(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass elevatorFacility = null;

            try
            {
                elevatorFacility = _mbl.AddNewElevatorFacility(companyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return elevatorFacility;
        }

        #endregion

        #region OperatorResponseExists

        /// <summary>
        /// Checks whether an operator response with pDescription already exists. Only the
        /// description is sent, with no company number. A failed call returns false, the same as
        /// "not found".
        /// </summary>
        public static bool OperatorResponseExists(string pDescription)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            bool itemExists = false;

            try
            {
                itemExists = _mbl.OperatorResponseExists(pDescription);

            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return itemExists;
        }

        #endregion

        #region AddNewOperatorInstruction

        /// <summary>
        /// Creates an operator instruction for the company; null is returned if the server call
        /// throws.
        /// </summary>
        public static KO.BusinessLayerClass AddNewOperatorInstruction(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass opInstruction = null;

            try
            {
                opInstruction = _mbl.AddNewOperatorInstruction(ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return opInstruction;
        }

        #endregion

        #region AddNewActivityLink

        /// <summary>
        /// Creates an activity link on panel pnlRef. The panel number comes before the company
        /// number in the _mbl call.
        /// </summary>
        public static KO.BusinessLayerClass AddNewActivityLink(int pnlRef, ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.BusinessLayerClass actLink = null;

            try
            {
                actLink = _mbl.AddNewActivityLink(pnlRef, ClientData.CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return actLink;
        }

        #endregion

        #region NoExpandedMemory

        /// <summary>
        /// Asks whether panel pPnlNo lacks expanded memory. It returns false when the call fails,
        /// which matches the normal "has expanded memory" answer.
        /// </summary>
        public static bool NoExpandedMemory(int pPnlNo)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            bool retVal = false;

            try
            {
                retVal = _mbl.NoExpandedMemory(pPnlNo, ClientData.CompanyNumber);

            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return retVal;
        }

        #endregion

        #region GetAccGrpMax

        /// <summary>
        /// Forwards to _mbl.AccGrpMax for panel pPnlNo and returns 0 if the call throws.
        /// </summary>
        public static int GetAccGrpMax(int pPnlNo)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            int retVal = 0;

            try
            {
                retVal = _mbl.AccGrpMax(pPnlNo, ClientData.CompanyNumber);

            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return retVal;
        }

        #endregion

        #region GetDevLimits

        /// <summary>
        /// Fetches device limits for panel pPnlNo and group type pGroup. A null return means the
        /// call failed, so callers must null-check before reading the limits.
        /// </summary>
        public static KO.DevLimitsClass GetDevLimits(int pPnlNo, KO.GroupType pGroup)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            KO.DevLimitsClass retVal = null;

            try
            {
                retVal = _mbl.DevLimits(pPnlNo, pGroup, ClientData.CompanyNumber);

            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return retVal;
        }

        #endregion

        #region GetAccGrpCount

        /// <summary>
        /// Forwards to _mbl.AccGrpCount for panel pPnlNo. A failure yields 0, which looks the same
        /// as a panel with no access groups.
        /// </summary>
        public static int GetAccGrpCount(int pPnlNo)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            int retVal = 0;

            try
            {
                retVal = _mbl.AccGrpCount(pPnlNo, ClientData.CompanyNumber);

            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return retVal;
        }

        #endregion

        #region GetMenuKey

        /// <summary>
        /// Looks up a menu key from cat and status for the company. It returns string.Empty when
        /// the call throws.
        /// </summary>
        public static string GetMenuKey(int cat, int status)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            string retVal = string.Empty;

            try
            {
                retVal = _mbl.GetMenuKey(cat, status, ClientData.CompanyNumber);

            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return retVal;
        }
        #endregion

        #region GetActualInitParams

        /// <summary>
        /// Reads a panel's buffer size, access group maximum and activity link maximum as strings
        /// through the ref parameters. When the call throws, nothing reports the failure to the
        /// caller: the refs keep whatever values they then hold, and only bConnectionSetup is
        /// cleared.
        /// </summary>
        public static void GetActualInitParams(int panel, ref string xactBuffSize, ref string maxAccessGrps, ref string maxActivityLinks)
        {
            // This raises a plain Exception carrying ConnectionToServerMessage, not
            // MBLConnectionException.
            if (!EnsureConnectionSetup(false, false))
                throw new Exception(ClientData.ConnectionToServerMessage);

            try
            {
                _mbl.ActualInitParams(panel, ref xactBuffSize, ref maxAccessGrps, ref maxActivityLinks, ClientData.CompanyNumber);

            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
        }

        #endregion

        #region PanelDownloadStr

        /// <summary>
        /// Builds the audit text for a panel download, usually as the download label, then the item
        /// label, then panelName, separated by spaces. Types not listed in the switch leave the
        /// result null. For example, Abort on panel "Lobby" gives the abort label followed by "
        /// Lobby".
        /// </summary>
        static String DownloadStr(KO.PanelDownloadType pDownloadType, int pPnlNo, string panelName)
        {
            string downloadString = null;

            // There is no default branch, so any new PanelDownloadType value produces null until a
            // case is added.
            switch (pDownloadType)
            {
                case KO.PanelDownloadType.CalibrationVersion:
                case KO.PanelDownloadType.SpecialDay:
                case KO.PanelDownloadType.Holidays:
                case KO.PanelDownloadType.Operator:
                case KO.PanelDownloadType.OperatorResponse:
                case KO.PanelDownloadType.OperatorInstruction:
                case KO.PanelDownloadType.DevicePulseLimits:
                case KO.PanelDownloadType.ReadOnly:
                case KO.PanelDownloadType.GlobalAccessLevels:
                case KO.PanelDownloadType.GlobalInputPolarity:
                case KO.PanelDownloadType.LockdownInputs:
                case KO.PanelDownloadType.AlarmGroups:
                case KO.PanelDownloadType.Faults:
                    // These types share one pattern: the resource key is "String_" plus the enum
                    // name. For example, Holidays looks up "String_Holidays". Renaming an enum
                    // member therefore needs a matching language key.
                    downloadString = LanguageLoader.GetText("PanelDownloadView_PanelDownload") + " " + LanguageLoader.GetText("String_" + pDownloadType)
                        + " " + panelName;
                    break;
                // The next four types use resource keys that do not match their enum names, such
                // as String_Facility_Codes for FacilityCodes, so they need their own cases.
                case KO.PanelDownloadType.FacilityCodes:
                    downloadString = LanguageLoader.GetText("PanelDownloadView_PanelDownload") +
                        " " + LanguageLoader.GetText("String_Facility_Codes") + " " + panelName;
                    break;
                case KO.PanelDownloadType.CategoryCounters:
                    downloadString = LanguageLoader.GetText("PanelDownloadView_PanelDownload") +
                        " " + LanguageLoader.GetText("String_Category_Counters") + " " + panelName;
                    break;
                case KO.PanelDownloadType.BadgeFormats:
                    downloadString = LanguageLoader.GetText("PanelDownloadView_PanelDownload") + " "
                        + LanguageLoader.GetText("String_BadgeFormats") + " " + panelName;
                    break;
                case KO.PanelDownloadType.AccessGroups:
                    downloadString = LanguageLoader.GetText("PanelDownloadView_PanelDownload") + " "
                        + LanguageLoader.GetText("String_Access_Groups") + " " + panelName;
                    break;
                // Abort uses its own label and adds no item label between the prefix and the panel
                // name.
                case KO.PanelDownloadType.Abort:
                    downloadString = LanguageLoader.GetText("PanelDownloadView_PanelDownloadAbort") + " " + panelName;
                    break;
                case KO.PanelDownloadType.Firmware:
                    // A panel number of 0 selects the FirmwareDownloadAll text alone and drops
                    // panelName. Panel 3 named "Lobby" gives the FirmwareDownloadOne text plus "
                    // Lobby".
                    downloadString = (pPnlNo.Equals(0) ? LanguageLoader.GetText("PanelDownloadView_FirmwareDownloadAll") :
                        LanguageLoader.GetText("PanelDownloadView_FirmwareDownloadOne") + " " + panelName);
                    break;
                // The APB reset label replaces the download prefix entirely.
                case KO.PanelDownloadType.ResetApb:
                    downloadString = LanguageLoader.GetText("PanelDownloadView_APBReset") + " " + panelName;
                    break;
                case KO.PanelDownloadType.RequestStatus:
                    // RequestStatus follows the same 0-versus-other split as Firmware, using the
                    // AllPanel and OnePanel texts.
                    downloadString = (pPnlNo.Equals(0) ? LanguageLoader.GetText("PanelDownloadView_PanelDownloadAllPanel") :
                        LanguageLoader.GetText("PanelDownloadView_PanelDownloadOnePanel") + " " + panelName);
                    break;
            }

            return downloadString;
        }

        #endregion

        #region PanelDownload

        /// <summary>
        /// Starts a download of pDownloadType to panel pPnlNo and passes pApbAreaNumber and
        /// pAllDeviceType to the server. This overload is chosen when the last argument is an int;
        /// a bool selects the alert-suppression overload.
        /// </summary>
        public static String PanelDownload(int pPnlNo, string panelName, KO.PanelDownloadType pDownloadType, int pApbAreaNumber, int pAllDeviceType)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            string result = null;

            try
            {
                // The server signals success with a null or empty string. Any other text is an
                // error and is returned as is.
                result = _mbl.PanelDownload(pPnlNo, pDownloadType, ClientData.CompanyNumber, pApbAreaNumber, pAllDeviceType);

                // Only on success is an audit written, and result is then replaced by what
                // WritePanelDownloadLogAudit returns. A non-empty result after a successful
                // download therefore comes from audit logging.
                if (string.IsNullOrEmpty(result))
                {
                    result = WritePanelDownloadLogAudit(pPnlNo, panelName, pDownloadType);
                }

            }
            catch (Exception ex)
            {
                // On an exception its message is returned as the error text; the connection flag
                // is cleared so the next call re-runs connection setup.
                bConnectionSetup = false;
                result = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Writes the panel download log audit.
        /// </summary>
        /// <param name="pPnlNo">The panel number.</param>
        /// <param name="panelName">Name of the panel.</param>
        /// <param name="pDownloadType">Type of the download.</param>
        /// <returns></returns>
        private static string WritePanelDownloadLogAudit(int pPnlNo, string panelName, KO.PanelDownloadType pDownloadType)
        {
            // A null or empty text from DownloadStr means the type has no audit wording.
            string downloadAudit = DownloadStr(pDownloadType, pPnlNo, panelName);
            if (!string.IsNullOrEmpty(downloadAudit))
            {
                // The localized PanelDownload label serves as the audit heading, and the full text
                // from DownloadStr is the detail.
                return LogAudit(LanguageLoader.GetText("PanelDownloadView_PanelDownload"),
                     downloadAudit);
            }
            // Types without audit text skip logging, so PanelDownload reports them as plain
            // success.
            return string.Empty;
        }

        #endregion

        #region PanelDownload (with alert suppression)

        /// <summary>
        /// Variant that passes IsSuppressAlert to the server. The literal 0 takes the place that
        /// pAllDeviceType fills in the other overload. Success detection and auditing are the same.
        /// </summary>
        public static String PanelDownload(int pPnlNo, string panelName, KO.PanelDownloadType pDownloadType, int pApbAreaNumber, bool IsSuppressAlert)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            string result = null;

            try
            {
                // The server's PanelDownload here takes six arguments: the alert flag goes before
                // the trailing 0.
                result = _mbl.PanelDownload(pPnlNo, pDownloadType, ClientData.CompanyNumber, pApbAreaNumber, IsSuppressAlert, 0);

                if (string.IsNullOrEmpty(result))
                {
                    result = WritePanelDownloadLogAudit(pPnlNo, panelName, pDownloadType);
                }

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                result = ex.Message;
            }

            return result;
        }


        #endregion

        #region ManualRelayControlAudit

        /// <summary>
        /// Maps a relay command type to localized audit text: the ManualRelayControl label, a
        /// space, then the action label. MomentaryOn and MomentarilyOn_DeEnergized both produce the
        /// MomentaryON wording. Any other value yields an empty string.
        /// </summary>
        private static String ManualRelayControlAudit(KO.ManualRelayControlType pManualRelayControlType)
        {
            StringBuilder result = new StringBuilder();

            switch (pManualRelayControlType)
            {
                case KO.ManualRelayControlType.Deenergized:
                    result.Append(LanguageLoader.GetText("ManualRelayView_ManualRelayControl"));
                    result.Append(" ");
                    result.Append(LanguageLoader.GetText("ManualRelayView_DeEnergize"));
                    break;
                case KO.ManualRelayControlType.MomentaryOn:
                    result.Append(LanguageLoader.GetText("ManualRelayView_ManualRelayControl"));
                    result.Append(" ");
                    result.Append(LanguageLoader.GetText("ManualRelayView_MomentaryON"));
                    break;
                case KO.ManualRelayControlType.HoldEnergized:
                    result.Append(LanguageLoader.GetText("ManualRelayView_ManualRelayControl"));
                    result.Append(" ");
                    result.Append(LanguageLoader.GetText("ManualRelayView_HoldEnergized"));
                    break;
                case KO.ManualRelayControlType.MomentarilyOn_DeEnergized:
                    result.Append(LanguageLoader.GetText("ManualRelayView_ManualRelayControl"));
                    result.Append(" ");
                    result.Append(LanguageLoader.GetText("ManualRelayView_MomentaryON"));
                    break;
            }

            return result.ToString();
        }


        #endregion

        #region ManualRelayControl

        /// <summary>
        /// Convenience overload that passes an empty name, so the audit detail begins with a single
        /// space before the action text.
        /// </summary>
        public static String ManualRelayControl(int pPnlNo, int pRelNo, KO.ManualRelayControlType pManualRelayControlType, int pEnergizeTime)
        {
            return ManualRelayControl(pPnlNo, pRelNo, pManualRelayControlType, pEnergizeTime, string.Empty);

        }

        /// <summary>
        /// Sends a manual relay command for relay pRelNo on panel pPnlNo, with pEnergizeTime passed
        /// to the server. On success it writes an audit entry prefixed with name.
        /// </summary>
        public static String ManualRelayControl(int pPnlNo, int pRelNo, KO.ManualRelayControlType pManualRelayControlType, int pEnergizeTime, string name)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            string result = null;

            try
            {
                // The server returns null or empty on success. Any other text is an error and is
                // passed back to the caller.
                result = _mbl.ManualRelayControl(pPnlNo, pRelNo, pManualRelayControlType, ClientData.CompanyNumber, pEnergizeTime);

                if (string.IsNullOrEmpty(result))
                {
                    string auditMsg = ManualRelayControlAudit(pManualRelayControlType);
                    // If the command type has no audit text, no entry is logged and result stays
                    // as the server's null or empty reply.
                    if (!string.IsNullOrEmpty(auditMsg))
                    {
                        // The audit detail is name, a space, then the audit text, for example
                        // "Door 1" followed by the relay label and the HoldEnergized label.
                        // LogAudit's return value becomes the method's result.
                        result = LogAudit(LanguageLoader.GetText("String_RelayControl"), name + " " + auditMsg);
                    }
                }

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                result = ex.Message;
            }

            return result;
        }

        #endregion

        #region ManualLinkControlAudit

        /// <summary>
        /// Builds the link-control audit text for Activate, Deactivate and SetToNormal; any other
        /// link command type yields an empty string.
        /// </summary>
        private static String ManualLinkControlAudit(KO.ManualLinkControlType pManualLinkControlType)
        {
            StringBuilder result = new StringBuilder();

            switch (pManualLinkControlType)
            {
                case KO.ManualLinkControlType.Activate:
                    result.Append(LanguageLoader.GetText("ManualLinkView_ManualLinkControl"));
                    result.Append(" ");
                    result.Append(LanguageLoader.GetText("String_Activate"));
                    break;
                case KO.ManualLinkControlType.Deactivate:
                    result.Append(LanguageLoader.GetText("ManualLinkView_ManualLinkControl"));
                    result.Append(" ");
                    result.Append(LanguageLoader.GetText("String_Deactivate"));
                    break;
                case KO.ManualLinkControlType.SetToNormal:
                    result.Append(LanguageLoader.GetText("ManualLinkView_ManualLinkControl"));
                    result.Append(" ");
                    result.Append(LanguageLoader.GetText("ManualLinkView_SetToNormal"));
                    break;
            }

            return result.ToString();
        }

        #endregion

        #region ManualLinkControl

        /// <summary>
        /// Convenience overload with an empty name. The audit detail then starts with a space.
        /// </summary>
        public static String ManualLinkControl(int pPnlNo, int pLinkNo, KO.ManualLinkControlType pManualLinkControlType)
        {
            return ManualLinkControl(pPnlNo, pLinkNo, pManualLinkControlType, string.Empty);

        }

        /// <summary>
        /// Sends a manual link command for link pLinkNo on panel pPnlNo. On a null or empty server
        /// reply it logs an audit entry headed by the LinkControl label.
        /// </summary>
        public static String ManualLinkControl(int pPnlNo, int pLinkNo, KO.ManualLinkControlType pManualLinkControlType, string name)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ClientData.ConnectionToServerMessage);

            string result = null;

            try
            {
                // Unlike ManualRelayControl, no timing value is sent; only the panel, link,
                // command type and company go to the server.
                result = _mbl.ManualLinkControl(pPnlNo, pLinkNo, pManualLinkControlType, ClientData.CompanyNumber);

                if (string.IsNullOrEmpty(result))
                {
                    // An empty audit text skips logging, and the empty success reply is returned
                    // unchanged.
                    string auditMsg = ManualLinkControlAudit(pManualLinkControlType);
                    if (!string.IsNullOrEmpty(auditMsg))
                    {
                        // The detail is name, a space, then the link audit text. LogAudit's return
                        // value replaces the empty success result.
                        result = LogAudit(LanguageLoader.GetText("ManualLinkView_LinkControl"), name + " " + auditMsg);
                    }
                }

            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                result = ex.Message;
            }

            return result;
        }

        #endregion

        #endregion // BusinessLayerClass

        #endregion // Methods
    }
}
