using System;

namespace VelriRex.KnownObjects
{
    public class Constants
    {
        public const int PANEL_MAX_ACCEPT_HOLIDAY = 4;
        public const int PANEL_MAX_ACCEPT_TIME_SCHEDULE = 254;
        public const string ADMIN_ROLE_ID = "82B19834-4EF0-405B-9AD1-23860AAF4139";
        public const string ADMIN_PARTITION_ID = "3DC78C7B-C9CE-4485-A835-63D577F623E6";
        public const string ADMIN_OPERATOR_ID = "1EEB696C-0E28-4702-8598-C379C95B45E1";

        private static object _locker = new object();
        private static string _machineName;

        /// <summary>
        /// Computed once, trimmed and upper-cased; later changes to the machine name are not seen.
        /// </summary>
        /// <summary>
        /// Wireless change records that the wireless lock server routes to its gateways; the
        /// values are kept apart from its numbered command types.
        /// </summary>
        public enum WirelessChangeType : short
        {
            LockInfoChanged = 200, LockEmergencyInfoChanged, LockAreaInfoChanged, LockConfigChanged, WirelessGatewayChanged,
            WirelessNetworkChanged, WirelessNetworkDelete, APBAreaRefreshRequired, TimeZoneChanged, PanelFirmwareCommand,
            WirelessAPBDailyUpdate, ResetToJustInstalled, WirelessTimeZoneChanged, UpgradeLockSoftware, ReadLockEvents, EnrollListChanged, ResendConfiguration
        }

        public static string MachineName
        {
            get
            {
                if (string.IsNullOrEmpty(_machineName))
                {
                    lock (_locker)
                    {
                        // Checked again under the lock so two threads racing past the first check
                        // assign it only once.
                        if (string.IsNullOrEmpty(_machineName))
                        {
                            _machineName = Environment.MachineName.Trim().ToUpper();
                        }
                    }
                }

                return _machineName;
            }
        }
    }
}
