/*
 * Carries a device and a Boolean Tcp flag to event handlers; both are set once in the constructor
 * and exposed only through getters.
 */
using System;
using EventArgs = System.EventArgs;

namespace Telratix.NetworkUtils
{
    public class DeviceFoundEventArgs : EventArgs
    {
        #region Members

        private readonly BaseLormerioDevice _device;
        /// <summary>
        /// Stays false unless a caller passes true to the two-argument constructor.
        /// </summary>
        private readonly Boolean _tcp;

        #endregion


        #region Construction and Finalization

        public DeviceFoundEventArgs(BaseLormerioDevice device, Boolean tcp)
        {
            _device = device;
            _tcp = tcp;
        }

        /// <summary>
        /// Chains to the main constructor with the Tcp flag set to false.
        /// </summary>
        public DeviceFoundEventArgs(BaseLormerioDevice device) :
            this(device, false)
        {
        }

        #endregion


        #region Public Methods And Operators

        public BaseLormerioDevice Device
        {
            get
            {
                return _device;
            }
        }

        public Boolean Tcp
        {
            get
            {
                return _tcp;
            }
        }

        #endregion
    }
}
