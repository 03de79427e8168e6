/*
 * Pings a host up to retry times with a one-second timeout each and returns true at the first
 * successful reply. Any exception from the ping is swallowed and reported as false.
 */
using System.Net.NetworkInformation;

namespace VelriRex.WirelessLocks.Core
{
    public class PingCommand
    {
        public bool pingDevice(string IP, bool message = true, int retry = 1)
        {
            try
            {
                using (Ping pingSender = new Ping())
                {
                    // A retry of zero or less sends no ping and returns false.
                    while (retry-- > 0)
                    {
                        if (pingSender.Send(IP, 1000).Status == IPStatus.Success)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }

            return false;
        }

    }
}
