using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace VelriRex.Database
{
    /// <summary>
    /// Lists the servers of a given type that the network browse list announces (Windows NetServerEnum).
    /// </summary>
    public class SQLServerHelper
    {
        public enum SV_101_TYPES : uint
        {
            SV_TYPE_SQLSERVER = 0x00000004
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SERVER_INFO_101
        {
            public int sv101_platform_id;
            public string sv101_name;
            public int sv101_version_major;
            public int sv101_version_minor;
            public uint sv101_type;
            public string sv101_comment;
        }

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetServerEnum(string serverName, int level, out IntPtr bufPtr, int prefMaxLen,
            out int entriesRead, out int totalEntries, SV_101_TYPES serverType, string domain, IntPtr resumeHandle);

        [DllImport("netapi32.dll")]
        private static extern int NetApiBufferFree(IntPtr buffer);

        /// <summary>The SERVER_INFO_101 entries of the servers of this type; empty when the browse list can't be read.</summary>
        public ArrayList GetServerList(SV_101_TYPES serverType)
        {
            var servers = new ArrayList();
            IntPtr buffer = IntPtr.Zero;
            try
            {
                if (NetServerEnum(null, 101, out buffer, -1, out int read, out int total, serverType, null, IntPtr.Zero) != 0)
                    return servers;
                int size = Marshal.SizeOf(typeof(SERVER_INFO_101));
                for (int i = 0; i < read; i++)
                    servers.Add(Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * size), typeof(SERVER_INFO_101)));
            }
            finally
            {
                if (buffer != IntPtr.Zero) NetApiBufferFree(buffer);
            }
            return servers;
        }
    }
}
