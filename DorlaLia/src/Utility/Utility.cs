using System;
using Newtonsoft.Json;

namespace DorlaLia.Utility
{
    /// <summary>
    /// Reading database values (DBNull or a bad value gives the type's default) and status texts.
    /// </summary>
    public static class Utility
    {
        public static int parseDBInt(object value)
        {
            int result;
            return value == null || value == DBNull.Value || !int.TryParse(value.ToString(), out result) ? 0 : result;
        }

        public static string parseDBString(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        public static bool parseDBBool(object value)
        {
            if (value == null || value == DBNull.Value) return false;
            bool result;
            return bool.TryParse(value.ToString(), out result) ? result : parseDBInt(value) != 0;
        }

        public static Guid parseDBGuid(object value)
        {
            Guid result;
            return value == null || value == DBNull.Value || !Guid.TryParse(value.ToString(), out result) ? Guid.Empty : result;
        }

        public static string convertToJSONString(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// True when a door's status text says it is locked ("Locked", not "Unlocked").
        /// </summary>
        public static bool LockStatus(string description)
        {
            string d = (description ?? string.Empty).ToLowerInvariant();
            return d.Contains("lock") && !d.Contains("unlock");
        }

        /// <summary>
        /// True when a relay's status text says it is energized (not "De-energized").
        /// </summary>
        public static bool RelayStatus(string description)
        {
            string d = (description ?? string.Empty).ToLowerInvariant().Replace("-", "").Replace(" ", "");
            return d.Contains("energ") && !d.Contains("deenerg");
        }
    }
}
