/*
 * Extends loading: once the base records load, record 0xf7 is fetched and passed to
 * LoadConfiguration7, and any exception makes the load report false.
 */
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace Telratix.NetworkUtils
{
    public class XPortLormerioDevice : BaseLormerioDevice
    {
        protected override bool InternalLoadConfiguration() {
            if (base.InternalLoadConfiguration())
            {
                try
                {
                    LoadConfiguration7(GetConfigurationRecord(0xf7));
                    return true;
                } catch {
                    return false;
                }
            } 
            return false;
        }

        /// <summary>
        /// Does nothing here; an override receives the record 0xf7 stream, which may be null.
        /// </summary>
        protected virtual void LoadConfiguration7(Stream stream) { }

        public XPortLormerioDevice(IPAddress actualIpAddress, byte[] initData)
            : base(actualIpAddress, initData) { }
    }
}
