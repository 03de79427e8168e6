using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using VelriRex.KnownObjects;


using VelriRex.Logging;

using CardAccess.Settings;

using Microsoft.Practices.EnterpriseLibrary.Caching;


using System.Drawing;



namespace VelriRex.BL.ClientDataHandler
{
	#region delegates
	/// <summary>
	/// Raised with the facility, badge and new area carried by an ApbBroadcast callback from the
	/// server.
	/// </summary>
	public delegate void ApbBroadcastEventHandler(int facilityNumber, long badgeNumber, int newArea);
	public delegate void ZenmezoApbBroadcastEventHandler(ApbBroadcast pApbBroadcast);
	/// <summary>
	/// Signature mirrors ComServerImpl.ZenmezoCallBack argument for argument, so a parameter added to
	/// one must be added to the other in the same position.
	/// </summary>
	public delegate void ZenmezoCallBackEventHandler(int pZENMEZONo,
		string uncName,
		int pPnlNo,
		int pOperation,
		int pKey1,
		int pKey2,
		int pKey3,
		long pKey4,
		int pKey5,
		bool pIsDelete,
		bool pSendToAllPanels,
		CommunicationMetadata communicationMetadata);
	/// <summary>
	/// Raised from ClientImpl.BroadcastMblStatus with the status broadcast received from the
	/// server.
	/// </summary>
	public delegate void MBLBroadcastEventHandler(MblBroadcast pMblBroadcast);
	public delegate void MBLDataConnectionStatusEventHandler(bool message);
	public delegate void MBLStatusEventHandler(bool message);
	public delegate void NotifyHandler(string message);
	#endregion

	/// <summary>
	/// Class to handle connectivity to server on Startup.
	/// </summary>
	[Serializable]
	class ClientImpl : MarshalByRefObject, IMblClient
	{

		private string clientName = string.Empty;

		public string ClientName
		{
			get
			{
				return clientName;
			}
			set
			{
				clientName = value;
			}
		}

		public ClientImpl(string pClientName)
		{
			ClientName = pClientName;
		}

		/// <summary>
		/// Returning null gives the remoted object an infinite lease, so the server can keep
		/// calling back for the life of the process instead of losing the object when a lease
		/// expires.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			// Infinite lifetime for remoting
			return null;
		}

		/// <summary>
		/// Called by the server over remoting; hands the broadcast to ClientData and always returns
		/// null because the server expects an object but uses no reply.
		/// </summary>
		public object BroadcastMblStatus(MblBroadcast pMblBroadcast)
		{
			ClientData.HandleMblBroadcast(pMblBroadcast);
			return null;
		}
	}

	/// <summary>
	/// Class to handle connectivity to server on Startup.
	/// </summary>
	[Serializable]
	class ComServerImpl : MarshalByRefObject, IComServer
	{
		private string uncName = string.Empty;

		private ClientAppType clientAppType;

		public string UNCName
		{
			get
			{
				return uncName;
			}
			set
			{
				uncName = value;
			}
		}

		public ClientAppType ClientAppType
		{
			get
			{
				return clientAppType;
			}
			set
			{
				clientAppType = value;
			}
		}

		public ComServerImpl(string pUNCName, ClientAppType pClientType)
		{
			uncName = pUNCName;
			clientAppType = pClientType;
		}

		#region IComServer Members

		/// <summary>
		/// Null lease keeps this object alive indefinitely so hardware callbacks keep arriving
		/// after the default lease time.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			// Infinite lifetime for remoting
			return null;
		}


		public string HostUNCName()
		{
			return UNCName;
		}

		public ClientAppType ClientType()
		{
			return clientAppType;
		}


		/// <summary>
		/// Two ZenmezoApbBroadcast overloads exist; this one routes to the plain handler, the other to
		/// the wireless-to-ZENMEZO handler with its flag.
		/// </summary>
		public object ZenmezoApbBroadcast(ApbBroadcast pApbBroadcast)
		{
			ClientData.HandleZenmezoApbBroadcast(pApbBroadcast);
			return null;
		}

		public object ZenmezoApbBroadcast(ApbBroadcast pApbBroadcast, bool isWirelessToZenmezo)
		{
			ClientData.HandleWirelessToZenmezoApbBroadcast(pApbBroadcast, isWirelessToZenmezo);
			return null;

		}

		public object ApbBroadcast(int facilityNumber, long badgeNumber, int newArea)
		{
			ClientData.HandleApbBroadcast(facilityNumber, badgeNumber, newArea);
			return null;
		}

		/// <summary>
		/// Forwards the hardware callback unchanged to ClientData.ZenmezoCallBackEvent. With no
		/// subscriber the callback is dropped silently and null is still returned.
		/// </summary>
		public object ZenmezoCallBack(int pCluster,
			string uncName,
			int pPnlNo,
			int pOperation,
			int pKey1,
			int pKey2,
			int pKey3,
			long pKey4,
			int pKey5,
			bool pIsDelete,
			bool pSendToAllPanels,
			CommunicationMetadata communicationMetadata)
		{
			// Checked first because invoking a null delegate would throw back across the remoting
			// boundary to the server.
			if (ClientData.ZenmezoCallBackEvent != null)
				ClientData.ZenmezoCallBackEvent(
					pCluster,
					uncName,
					pPnlNo,
					pOperation,
					pKey1,
					pKey2,
					pKey3,
					pKey4,
					pKey5,
					pIsDelete,
					pSendToAllPanels,
					communicationMetadata);

			return null;
		}

		#endregion
	}

	#region Search class
	/// <summary>
	/// HardwareSearch class
	/// </summary>
	public class HardwareSearchResult
	{
		protected int _panelNumber = 0;
		protected int _ComPortNumber = 0;
		protected int _clusterNumber = 0;
		protected int _deviceNumber = 0;
		protected string _deviceName = "";
		protected DateTime _lastUpdate = DateTime.UtcNow;
		protected Guid _objectID = Guid.Empty;
		protected bool _inErrorState = false;
		protected int _objectType = 0;
		public string DeviceName
		{
			get
			{
				return _deviceName;
			}
			set
			{
				_deviceName = value;
			}
		}
		public DateTime LastUpdate
		{
			get
			{
				return _lastUpdate;
			}
			set
			{
				_lastUpdate = value;
			}
		}
		public int PanelNumber
		{
			get
			{
				return _panelNumber;
			}
			set
			{
				_panelNumber = value;
			}
		}
		public int ComPortNumber
		{
			get
			{
				return _ComPortNumber;
			}
			set
			{
				_ComPortNumber = value;
			}
		}
		public int zenmezoNo
		{
			get
			{
				return _clusterNumber;
			}
			set
			{
				_clusterNumber = value;
			}
		}
		public int DeviceNumber
		{
			get
			{
				return _deviceNumber;
			}
			set
			{
				_deviceNumber = value;
			}
		}
		public Guid ObjectID
		{
			get
			{
				return _objectID;
			}
			set
			{
				_objectID = value;
			}
		}
		public bool InErrorState
		{
			get
			{
				return _inErrorState;
			}
			set
			{
				_inErrorState = value;
			}
		}
		public int ObjectType
		{
			get
			{
				return _objectType;
			}
			set
			{
				_objectType = value;
			}
		}

		public HardwareSearchResult() { }
		/// <summary>
		/// This overload leaves InErrorState false; the overload below sets it too.
		/// </summary>
		public HardwareSearchResult(Guid ObjectID, int ObjectType, string DeviceName, int Panel, int Device, int ZENMEZONo, int ComPort, DateTime LastUpdate)
		{
			_objectID = ObjectID;
			_objectType = ObjectType;
			_deviceName = DeviceName;
			_panelNumber = Panel;
			_ComPortNumber = ComPort;
			_clusterNumber = ZENMEZONo;
			_deviceNumber = Device;
			_lastUpdate = LastUpdate;
		}
		public HardwareSearchResult(Guid ObjectID,
			int ObjectType,
			string DeviceName,
			int Panel,
			int Device,
			int ZENMEZONo,
			int ComPort,
			DateTime LastUpdate,
			bool InErrorState)
		{
			_objectID = ObjectID;
			_objectType = ObjectType;
			_deviceName = DeviceName;
			_panelNumber = Panel;
			_deviceNumber = Device;
			_clusterNumber = ZENMEZONo;
			_ComPortNumber = ComPort;
			_lastUpdate = LastUpdate;
			_inErrorState = InErrorState;
		}

	}
	#endregion

	#region HardwareSearchResultList class
    /// <summary>
    /// HardwareSearchResultList class
    /// </summary>
    public class HardwareSearchResultList : System.ComponentModel.BindingList<HardwareSearchResult>
    {
        /// <summary>
        /// Reads columns by position, not by name, so the query behind dt must return them in this
        /// order: panel, device, name, last update, object ID, error flag, object type, ZENMEZO number,
        /// COM port. A NULL column falls back to 0, "", the current UTC time, Guid.Empty or false.
        /// </summary>
        public void AppendFromDataTable(DataTable dt)
        {
            HardwareSearchResult record;
            // An empty table adds nothing. A column that is not NULL but of another type than the
            // cast expects throws InvalidCastException, and rows already added stay in the list.
            foreach (DataRow row in dt.Rows)
            {
                record = new HardwareSearchResult();
                record.PanelNumber = row.IsNull(0) ? 0 : (int)row.ItemArray[0];
                record.DeviceNumber = row.IsNull(1) ? 0 : (int)row.ItemArray[1];
                record.DeviceName = row.IsNull(2) ? "" : (string)row.ItemArray[2];
                record.LastUpdate = row.IsNull(3) ? DateTime.UtcNow : (DateTime)row.ItemArray[3];
                record.ObjectID = row.IsNull(4) ? Guid.Empty : (Guid)row.ItemArray[4];
                // The error column is an integer count or flag; any value above zero, such as 1 or
                // 3, means in error, and 0 or a negative value means not.
                record.InErrorState = row.IsNull(5) ? false : ((int)row.ItemArray[5]) > 0;
                record.ObjectType = row.IsNull(6) ? 0 : (int)row.ItemArray[6];
                record.zenmezoNo = row.IsNull(7) ? 0 : (int)row.ItemArray[7];
                record.ComPortNumber = row.IsNull(8) ? 0 : (int)row.ItemArray[8];

                Add(record);
            }
        }

        /// <summary>
        /// Replaces the contents, unlike AppendFromDataTable, which keeps existing rows.
        /// </summary>
        public void LoadFromDataTable(DataTable dt)
        {
            Clear();
            AppendFromDataTable(dt);
        }
    }
	#endregion

    #region ClientData class
	/// <summary>
	/// Class that handles basic BL communication to MBL
	/// </summary>
	public partial class ClientData
	{

		public class MBLConnectionException : Exception
		{
			public MBLConnectionException(string Message) : base(Message)
			{
			}

		}

		/// <summary>
		/// Starts at load time, so the first hourly connection check is due at once.
		/// </summary>
		private static long _nextConnectionCheck = DateTime.Now.Ticks;
		/// <summary>
		/// One hour in ticks: 60 * 60 * 10,000,000 = 36,000,000,000.
		/// </summary>
		private static readonly long _connectionCheckInterval = TimeSpan.FromHours(1).Ticks;

		/// <summary>
		/// Cache of this user's operator devices (whether the operator level device is checked in
		/// for all partitions that the user has access to)
		/// the key is the partition ID, the value is the OperatorLevelDevice flag
		/// </summary>
		public static Dictionary<Guid, bool> _cachedOperatorDevices = new Dictionary<Guid, bool>();

		private static List<PartitionOperatorDevices> _cachedOperatorDevicesWeb = new List<PartitionOperatorDevices>();

		/// <summary>
		/// Keyed first by one string and then by a field name inside it, each giving a
		/// FieldSecurityLevel.
		/// </summary>
		private static Dictionary<string, Dictionary<string, FieldSecurityLevel>> _fieldSecurity =
			new Dictionary<string, Dictionary<string, FieldSecurityLevel>>();
		private static ClientAppType clientAppType = ClientAppType.AccessControl;

		protected static ILog Log = null;

		private static string _pErrroString = string.Empty;
		private static int _nLastErrrCode = 0;


		public static object AccessModule = null;
		private static bool _moduleAccessValidated = false;

		private static bool dBReady = true;

		private static bool _registered = false;

		private static int _zenmezo = -1;

		private static ICacheManager cache = null;
		private static ArrayList changedTableList = null;
		/// <summary>
		/// Per-screen cache filled by GetSecurityLevel and emptied one key at a time by
		/// RemoveSecurityLevelCache. It is static and unsynchronised, so concurrent first calls for
		/// one key can make the Add in GetSecurityLevel throw.
		/// </summary>
		private static Dictionary<string, DataSet> _securityLevel = new Dictionary<string, DataSet>();

		#region MBL Data handling routines

		/// <summary>
		/// Gets the inlist for operator.
		/// </summary>
		/// <param name="operatorID">The operator ID.</param>
		/// <returns></returns>
		public static DataSet GetInListForOperator(Guid operatorID)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetInListForOperator(LiveEventDBName(), operatorID);
			}
			catch (Exception)
			{
				// Clearing the flag makes the next EnsureConnectionSetup call set the connection
				// up again, instead of reusing a remoting proxy that just failed.
				bConnectionSetup = false;
			}
			return retVal;
		}

		#region Events

		/// <summary>
		/// Gets the inlist with panelreaderdescription information.
		/// </summary>
		/// <returns></returns>
		public static DataSet GetInListWithPanelReader()
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetInListWithPanelReader(LiveEventDBName());
			}
			catch (Exception)
			{
				bConnectionSetup = false;
			}
			return retVal;
		}

		/// <summary>
		/// Gets the user field.
		/// </summary>
		/// <param name="inlist">The inlist table.</param>
		/// <param name="UserFieldNameValue">The user field name value.</param>
		/// <param name="isFromUserFieldTable">if set to <c>true</c> [is from user field table].</param>
		/// <returns></returns>
		public static DataTable GetUserField(DataTable inlist, string UserFieldNameValue, bool isFromUserFieldTable)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataTable retVal = null;
			try
			{
				// Results are scoped to the signed-in operator; CurrentOperator must be set before
				// this is called or it throws.
				retVal = _mbl.GetUserField(inlist, UserFieldNameValue, isFromUserFieldTable, CurrentOperator.OperatorId);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}
		#endregion

		#region Report methods

		/// <summary>
		/// Gets the data for time schedules report.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="is24HourFormat">if set to <c>true</c> [is24 hour format].</param>
		/// <param name="UTCOffset">The UTC offset.</param>
		/// <returns></returns>
		public static DataSet GetDataForTimeSchedulesReport(string reportName, bool is24HourFormat, int UTCOffset,Guid partitionID)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetDataForTimeSchedulesReport(reportName, is24HourFormat, CurrentOperator.OperatorId, UTCOffset,partitionID);
			}
			catch (Exception)
			{
				bConnectionSetup = false;
			}
			return retVal;
		}
		/// <summary>
		/// Gets the data for system settings report.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="machineName"></param>
		/// <param name="TimeFormatQueryParm"></param>
		/// <returns></returns>
		public static DataSet GetDataForSystemSettingsReport(string reportName, string machineName, QueryParamList TimeFormatQueryParm)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet retVal = null;
            try
            {
                retVal = _mbl.GetDataForSystemSettingsReport(reportName, machineName, CurrentOperator.OperatorId, TimeFormatQueryParm, WorkStationType);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
            return retVal;
        }
		/// <summary>
		/// Gets the data for lock settings report.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="machineName"></param>
		/// <returns></returns>
		public static DataSet GetDataForLockSettingsReport(string reportName, string machineName)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetDataForLockSettingsReport(reportName, machineName, CurrentOperator.OperatorId);

			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}
		/// <summary>
		/// Gets the data for operators report.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="TimeFormatQueryParam"></param>
		/// <param name="partitionID"></param>
		/// <returns></returns>
		public static DataSet GetDataForOperatorsReport(string reportName, QueryParamList TimeFormatQueryParam,Guid partitionID)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetDataForOperatorsReport(reportName, CurrentOperator.OperatorId, TimeFormatQueryParam, partitionID);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}
		/// <summary>
		/// Gets the data for links report.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="panelIDFrom">The panel ID from.</param>
		/// <param name="panelIDTo">The panel ID to.</param>
		/// <param name="linkIDFrom">The link ID from.</param>
		/// <param name="linkIDTo">The link ID to.</param>
		/// <param name="linkID">The link ID.</param>
		/// <param name="TimeFormatQueryParam">The time format query param.</param>
		/// <param name="partitionID"></param>
		/// <returns></returns>
		public static DataSet GetDataForLinksReport(
			string reportName,
			int? panelIDFrom,
			int? panelIDTo,
			int? linkIDFrom,
			int? linkIDTo,
			Guid linkID,
			QueryParamList TimeFormatQueryParam,
			Guid partitionID)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetDataForLinksReport(reportName, panelIDFrom, panelIDTo, linkIDFrom, linkIDTo, linkID, CurrentOperator.OperatorId, TimeFormatQueryParam,partitionID);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}

		/// <summary>
		/// Gets the data for audit trail report.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="dateFrom">The date from.</param>
		/// <param name="dateTo">The date to.</param>
		/// <param name="alternateServerInfo"></param>
		/// <param name="partitionID"></param>
		/// <returns></returns>
		public static DataSet GetDataForAuditTrailReport(string reportName, DateTime dateFrom, DateTime dateTo, QueryParamList TimeFormatQueryParam,string alternateServerInfo, Guid partitionID)
		{
			// The server decides visibility partly from whether the login name is exactly "admin";
			// the comparison is case-sensitive, so "Admin" does not match.
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetDataForAuditTrailReport(reportName, dateFrom, dateTo,
					CurrentOperator.OperatorId,
					CurrentOperator.OperatorLoginName.Equals("admin"), TimeFormatQueryParam, alternateServerInfo, partitionID);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}

		/// <summary>
		/// Tests the query.
		/// </summary>
		/// <param name="linkedServer">The linked server.</param>
		/// <param name="pErrString">The error string.</param>
		/// <returns></returns>
		public static bool TestQuery(string linkedServer, ref string pErrString)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			bool bRetVal = false;
			try
			{
				bRetVal = _mbl.TestQuery(linkedServer, ref pErrString, 0);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
				pErrString = ex.Message;
			}
			return bRetVal;
		}

		/// <summary>
		/// Gets the reader access list report.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="panelID">The panel ID.</param>
		/// <param name="readerID">The reader ID.</param>
		/// <returns></returns>
		public static DataSet GetReaderAccessListReport(string reportName, int panelID, int readerID, Guid PartitionID)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetReaderAccessListReport(reportName, panelID, readerID, CurrentOperator.OperatorId, PartitionID);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}

		/// <summary>
		/// Gets the access group list report.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="agID">The access group ID.</param>
		/// <returns></returns>
		public static DataSet GetAccessGroupListReport(string reportName, int agID, Guid PartitionID)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetAccessGroupListReport(reportName, agID, CurrentOperator.OperatorId, PartitionID);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}

		/// <summary>
		/// Gets the badge holder name report.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="badgeID">The badge ID.</param>
		/// <returns></returns>
		public static DataSet GetBadgeHolderNameReport(string reportName, UInt64 badgeID, Guid PartitionID)
		{

			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetBadgeHolderNameReport(reportName, badgeID, CurrentOperator.OperatorId, PartitionID);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}

		/// <summary>
		/// Gets the personnel badge report.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="searchCriteria">The search criteria.</param>
		/// <param name="orderCriteria">The order criteria.</param>
		/// <param name="TimeFormatQueryParam"></param>
		/// <param name="PartitionID">The partition ID.</param>
		/// <returns></returns>
		public static DataSet GetPersonnelBadgeReport(string reportName, Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria, QueryParamList TimeFormatQueryParam,Guid PartitionID)
		{

			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetPersonnelBadgeReport(reportName, searchCriteria, additionalSearchCriteria, orderCriteria, CurrentOperator.OperatorId, TimeFormatQueryParam, PartitionID);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}

		/// <summary>
		/// Gets the personnel badge report all.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="searchCriteria">The search criteria.</param>
		/// <param name="orderCriteria">The order criteria.</param>
		/// <param name="TimeFormatQueryParam"></param>
		/// <param name="PartitionID">The partition ID.</param>
		/// <returns></returns>
		public static DataSet GetPersonnelBadgeReportAll(string reportName, Hashtable searchCriteria, string additionalSearchCriteria,
			string orderCriteria, QueryParamList TimeFormatQueryParam,Guid PartitionID)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetPersonnelBadgeReportAll(reportName,
					searchCriteria, additionalSearchCriteria, orderCriteria, CurrentOperator.OperatorId, TimeFormatQueryParam, PartitionID);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}

		/// <summary>
		/// Gets the user field badge report.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="searchCriteria">The search criteria.</param>
		/// <param name="orderCriteria">The order criteria.</param>
		/// <param name="TimeFormatQueryParam"></param>
		/// <param name="PartitionID">The partition ID.</param>
		/// <returns></returns>
		public static DataSet GetUserFieldBadgeReport(string reportName, Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria, QueryParamList TimeFormatQueryParam,Guid PartitionID)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetUserFieldBadgeReport(reportName, searchCriteria, additionalSearchCriteria, orderCriteria, CurrentOperator.OperatorId, TimeFormatQueryParam,PartitionID);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}

		/// <summary>
		/// Gets the compressed badge report.
		/// </summary>
		/// <param name="reportName">Name of the report.</param>
		/// <param name="searchCriteria">The search criteria.</param>
		/// <param name="orderCriteria">The order criteria.</param>
		/// <param name="TimeFormatQueryParam"></param>
		/// <param name="PartitionID">The partition ID.</param>
		/// <returns></returns>
		public static DataSet GetCompressedBadgeReport(string reportName, Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria, QueryParamList TimeFormatQueryParam,Guid PartitionID)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetCompressedBadgeReport(reportName, searchCriteria, additionalSearchCriteria, orderCriteria, CurrentOperator.OperatorId,TimeFormatQueryParam,PartitionID);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}

		/// <summary>
		/// Gets a collection of all queries for events
		/// </summary>
		/// <param name="reportName"></param>
		/// <returns></returns>
		public static Dictionary<String, String> allQueryForEvents(String reportName)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			// Starts as an empty dictionary, but the server's reply replaces it; if the call
			// throws, the empty dictionary is returned, never null.
			Dictionary<String, String> retVal = new Dictionary<string, string>();
			try
			{
				retVal = _mbl.allQueryForEvents(reportName);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}


		/// <summary>
		/// Sqls the XML path name.
		/// </summary>
		/// <param name="_Green">The _ green.</param>
		/// <param name="_White">The _ white.</param>
		/// <param name="_DarkBlue">The _ dark blue.</param>
		public static void SqlXmlPathName(ref Color _Green, ref Color _White, ref Color _DarkBlue)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				_mbl.SqlXmlPathName(ref _Green, ref _White, ref _DarkBlue);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
		}

		/// <summary>
		/// Builds the field column data table.
		/// </summary>
		/// <param name="tableName">Name of the table.</param>
		/// <returns></returns>
		public static DataTable BuildFieldColumnDataTable(string tableName)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataTable retVal = null;
			try
			{
                retVal = _mbl.BuildFieldColumnDataTable(tableName);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}

		/// <summary>
		/// Builds the field column data table for advance search.
		/// </summary>
		/// <param name="tablename">The tablename.</param>
		/// <returns></returns>
		public static DataTable BuildFieldColumnDataTableForAdvanceSearch(string tablename)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataTable retVal = null;
			try
			{
				retVal = _mbl.BuildFieldColumnDataTableForAdvanceSearch(tablename);
			}
			catch (Exception )
			{
				bConnectionSetup = false;
			}
			return retVal;
		}

		public static bool SyncOperGUILookAndFeel(string pQuery)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			bool retVal = false;
			try
			{
				retVal = _mbl.SyncOperGUILookAndFeel(pQuery, CompanyNumber);
			}
			catch (Exception ) { bConnectionSetup = false; retVal = false; }
			return retVal;
		}

		#endregion

		/// <summary>
		/// These three raw command calls skip EnsureConnectionSetup and do not catch errors, so
		/// remoting failures reach the caller directly and do not clear bConnectionSetup.
		/// </summary>
		public static String DBExecCommandInTranaction(String queryName, QueryParamList spParams)
		{
			return _mbl.DBExecCommandInTranaction(queryName, spParams);
		}
		public static String DBExecCommand(String queryName, QueryParamList spParams)
		{
			return _mbl.DBExecCommand(queryName, spParams);
		}

        public static String DBExecRawQueryCommand(String queryString, QueryParamList spParams)
        {
            return _mbl.DBExecRawQueryCommand(queryString, spParams);
        }
		/// <summary>
		/// Manual event archive
		/// </summary>
		/// <param name="server"></param>
		/// <param name="database"></param>
		/// <param name="allEvents"></param>
		/// <param name="eventDate"></param>
		/// <param name="IncludePhoto"></param>
		/// <param name="pPartitionID"></param>
		/// <param name="archiveCount"></param>
		/// <returns></returns>
		public static String ManualArchiveEvents(String server, String database, bool allEvents, DateTime eventDate, int IncludePhoto,string pPartitionID, ref int archiveCount)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			String retVal = null;
			try
			{
				// archiveCount is filled by the server through ref; if the call throws, it keeps
				// the caller's value and the method returns null.
				retVal = _mbl.ManualArchiveEvents(server, database, allEvents, eventDate, IncludePhoto, CurrentOperator.OperatorId, pPartitionID,Settings.LocalMachineUNCName, ref archiveCount);
			}
			catch (Exception ) { bConnectionSetup = false; }
			return retVal;
		}

		/// <summary>
		/// Manuals the archive.
		/// </summary>
		/// <param name="server">The server.</param>
		/// <param name="database">The database.</param>
		/// <param name="aType">Type of the a.</param>
		/// <returns></returns>
		public static String ManualArchive(String server, String database, ArchiveType aType)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			String retVal = null;
			try
			{
				retVal = _mbl.ManualArchive(server, database, aType);
			}
			catch (Exception ) { bConnectionSetup = false; }
			return retVal;
		}

		/// <summary>
		/// Manuals the restore.
		/// </summary>
		/// <param name="server">The server.</param>
		/// <param name="database">The database.</param>
		/// <param name="aType">Type of the a.</param>
		/// <returns></returns>
		public static String ManualRestore(String server, String database, ArchiveType aType)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			String retVal = null;
			try
			{
				retVal = _mbl.ManualRestore(server, database, aType);
			}
			catch (Exception ) { bConnectionSetup = false; }
			return retVal;
		}

		/// <summary>
		/// Gets the Security Level Table and McsUrl
		/// </summary>
		public static DataSet GetSecurityLevel(string screenKey, ref string errorMessage)
		{
			// Without a signed-in operator there is no role to query, so null is returned before
			// contacting the server.
			if (_securityLevel.ContainsKey(screenKey)) return _securityLevel[screenKey];
			else if (null == CurrentOperator) return null;
            DataSet ds = null;
			// Unlike the other wrappers, a missing connection returns null here instead of
			// throwing.
			if (EnsureConnectionSetup(false, false))
			{
				try
				{
					ds = _mbl.GetSecurityLevel(CompanyNumber, CurrentOperator.RoleId, screenKey, ref errorMessage);
					// Only non-null results are cached, so a failed lookup is retried on the next
					// call.
					if (ds != null)
						_securityLevel.Add(screenKey, ds);
				}
				catch (Exception ex)
				{
					bConnectionSetup = false;
					errorMessage = ex.Message;
				}
			}
            return ds;

		}

		/// <summary>
		/// Removes the cache
		/// </summary>
		public static void RemoveSecurityLevelCache(string screenKey)
		{
			try
			{
				if (null != _securityLevel && _securityLevel.ContainsKey(screenKey))
				{
					_securityLevel.Remove(screenKey);
				}
			}
			catch (Exception ) { }
		}

		/// <summary>
		/// Delete facility map point.
		/// </summary>
		/// <param name="mapPointid">The map pointid.</param>
		public static void DeleteFacilityMapPoint(int mapPointid)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				_mbl.DeleteFacilityMapPoint(mapPointid);
			}
			catch (Exception ) { bConnectionSetup = false; }
		}

		/// <summary>
		/// Gets the system health report schema.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <returns></returns>
		public static SystemHealthReportSchema GetSystemHealthReportSchema(string fileName)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			SystemHealthReportSchema retVal = null;
			try
			{
				retVal = _mbl.GetSystemHealthReportSchema(fileName);
			}
			catch (Exception ) { bConnectionSetup = false; }
			return retVal;
		}

		/// <summary>
		/// Gets the system health result.
		/// </summary>
		/// <param name="schema">The schema.</param>
		/// <returns></returns>
		public static DataSet GetSystemHealthResult(SystemHealthReportSchema schema)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetSystemHealthResult(schema);
			}
			catch (Exception ) { bConnectionSetup = false; }
			return retVal;
		}

		/// <summary>
		/// Gets the type of the panel.
		/// </summary>
		/// <param name="panelNo">The panel no.</param>
		/// <returns></returns>
		public static DataSet GetPanelTypeDetail(int panelNo)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetPanelTypeDetail(panelNo);
			}
			catch (Exception ) { bConnectionSetup = false; }
			return retVal;
		}

		/// <summary>
		/// Gets the panel types.
		/// </summary>
		/// <returns></returns>
		public static DataSet GetPanelTypes()
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try
			{
				retVal = _mbl.GetPanelTypes();
			}
			catch (Exception ) { bConnectionSetup = false; }
			return retVal;
		}

		/// <summary>
		/// Determines whether [is full SQL server] [the specified sqlserver].
		/// </summary>
		/// <param name="sqlserver">The sqlserver.</param>
		/// <returns>
		/// 	<c>true</c> if [is full SQL server] [the specified sqlserver]; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsFullSQLServer(string sqlserver)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			bool isFullSQLServer = false;
			try { isFullSQLServer = _mbl.IsFullSQLServer(sqlserver); }
			catch (Exception ) { bConnectionSetup = false; }
			return isFullSQLServer;
		}

		/// <summary>
		/// Checks the size.
		/// </summary>
		/// <param name="server">The server.</param>
		/// <param name="database">The database.</param>
		/// <param name="TableName">Name of the table.</param>
		/// <returns></returns>
		public static int CheckSize(string server, string database, String TableName)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			int retVal = 0;
			try { retVal = _mbl.CheckSize(server, database, TableName); }
			catch (Exception ) { bConnectionSetup = false; }
			return retVal;
		}

		/// <summary>
		/// Inserts the update panel time schdule.
		/// </summary>
		/// <param name="pPanelNo">The panel no.</param>
		/// <param name="hasChanged">if set to <c>true</c> [has changed].</param>
		public static void InsertUpdatePanelTimeSchdule(int pPanelNo, ref bool hasChanged)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			try { _mbl.InsertUpdatePanelTimeSchdule(CompanyNumber, pPanelNo, WorkStationName, ref hasChanged); }
			catch (Exception ) { bConnectionSetup = false; }
		}

		/// <summary>
		/// Inserts the update panel holiday.
		/// </summary>
		/// <param name="pPanelNo">The panel no.</param>
		/// <param name="hasChanged">if set to <c>true</c> [has changed].</param>
		public static void InsertUpdatePanelHoliday(int pPanelNo, ref bool hasChanged)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			try { _mbl.InsertUpdatePanelHoliday(CompanyNumber, pPanelNo, WorkStationName, ref hasChanged); }
			catch (Exception ) { bConnectionSetup = false; }
		}

		/// <summary>
		/// Gets the assigned hoidays.
		/// </summary>
		/// <param name="CompanyNumber">The company number.</param>
		/// <param name="pPanelNo">The panel no.</param>
		/// <returns></returns>
		public static DataSet GetAssignedHoidays(int CompanyNumber, int pPanelNo)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			DataSet retVal = null;
			try { retVal = _mbl.GetAssignedHoidays(CompanyNumber, pPanelNo); }
			catch (Exception ) { bConnectionSetup = false; }
			return retVal;
		}

		#region Priority Lookup Stuff

		/// <summary>
		/// Updates the database audit for unused badge enable disable.
		/// </summary>
		/// <param name="personID">The person ID.</param>
		/// <param name="facility">The facility.</param>
		/// <param name="badge">The badge.</param>
		/// <param name="badgeCaObjectId">The badge ca object id.</param>
		/// <param name="autoBadgeOperationType">Type of the auto badge operation.</param>
		/// <param name="stringUnusedBadgeAuto">The string unused badge auto.</param>
		/// <returns></returns>
		public static string UpdateDbAuditForUnusedBadgeEnableDisable(Guid personID, int facility, long badge,
			Guid badgeCaObjectId, int autoBadgeOperationType, string stringUnusedBadgeAuto)
		{
			if (!EnsureConnectionSetup(false, false))
				throw new MBLConnectionException(ConnectionToServerMessage);
			String retVal = null;
			try
			{
				// With no signed-in operator the audit entry is recorded against Guid.Empty
				// instead of throwing.
				retVal = _mbl.UpdateDbAuditForUnusedBadgeEnableDisable(CompanyNumber, (null == CurrentOperator) ? Guid.Empty : CurrentOperator.OperatorId, personID, facility, badge,
					badgeCaObjectId, autoBadgeOperationType, stringUnusedBadgeAuto);
			}
			catch (Exception ) { bConnectionSetup = false; }
			return retVal;
		}
		#endregion

		#endregion
	}
    #endregion
}
