/*
 * Base for device discovery. It holds a message event that PostMessage raises, a Cancel flag, and
 * a CryptoHelper taken from the shared pool when the manager is constructed. Both FindDevices
 * overloads return null unless a subclass overrides them.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;


namespace VelriRex.Utility.Common
{
    public class DeviceManager
    {
        public event MessageEvent OnMessage;

        public delegate void MessageEvent(object sender, string msg);

        public void PostMessage(string message)
        {
            if (OnMessage != null)
                OnMessage(this, message);
        }

        public CryptoHelper crypto = null;

        public DeviceManager()
        {
            if (crypto == null)
                crypto = CryptoHelper.PopCryptoHelper();
        }

        /// <summary>
        /// Read by subclasses inside their receive loops to stop waiting early.
        /// </summary>
        public bool Cancel = false;

        public virtual List<LanDevice> FindDevices(NetworkInterface netInterface, IPAddress remoteAddress) { return null; }
        public virtual List<LanDevice> FindDevices() { return null; }
    }
}
