using System;

namespace VelriRex.KnownObjects
{
    /// <summary>Conversions of the values that data rows hold.</summary>
    public static class Extensions
    {
        /// <summary>The value as an integer; null and DBNull give 0.</summary>
        public static int GetInteger(object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }
    }
}
