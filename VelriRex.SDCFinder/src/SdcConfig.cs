/*
 * Holds one device's network, cloud and panel settings, plus a small record for a numbered
 * command. SdcConfig starts from fixed defaults, is filled when a device's configuration is
 * decoded, and IsEqual checks whether a configuration read back matches a requested one.
 * SdcCommand stamps each new instance with a process-wide sequence number that Interlocked keeps
 * unique across threads.
 */
using System;
using System.Collections.Generic;
using VelriRex.Utility.Common;


namespace VelriRex.SDCFinder
{
    class SdcConfig
    {
        public string MacAddress;
        public string Firmware;
        public string DeviceIp;
        public string SubNetmask;
        public string DNSGateway;
        public int BadudRateIndex;
        public int DhcpIndex;
        public UInt16 ServerPort;
        public int ModeIndex;
        public string CloudIPAddress;
        public UInt16 CloudPort;
        public string CloudURL;
        public int AesTypeIndex;
        public string PanelUser;
        public string PanelPwd;
        public byte[] Reserved;

        public byte[] rawDataBytes;

        /// <summary>
        /// Filled in by SdcDeviceManager.ReadPanel with the panel status read from the device.
        /// </summary>
        public PanelDevice panelDevice;

        // documentation : name in SRS , name used in software, default value in software
        public UInt16 CheckinInterval;                      // CheckIn Interval, NLM_CHECKIN_INTERVAL, default = 0
        public UInt16 ConnTimeout;                          // Connection Timeout, NLM_CONNECTION_TIMEOUT, default = 0
        public List<string> LockdownPanelIPs;               // Comma Separated List of IP Address, NLM_LOCKDOWN_PANEL_IPS, 
         
        //start with default
        public SdcConfig()
        {
            //create default static values
            BadudRateIndex = 0;
            DhcpIndex = 0;
            ModeIndex = 0; 
            // Only numeric fields get defaults; every string field and byte array stays null until
            // it is filled.
            ServerPort = 3001;           
            AesTypeIndex = 0;            
            CheckinInterval = 0;         
            ConnTimeout = 0;
            // Starts empty rather than null, so callers can add addresses without a null check.
            LockdownPanelIPs = new List<string>();
        }
        public bool IsEqual(SdcConfig config)
        {
            // Not symmetric: the other config's MAC has hyphens removed and must start with this
            // MAC, and its firmware must end with this firmware. For example "001122" matches
            // "00-11-22-33-44-55", because "001122334455" starts with "001122". Reserved,
            // rawDataBytes, panelDevice and LockdownPanelIPs are not compared, and a null
            // MacAddress or Firmware on either side throws.
            return (
                 config.MacAddress.Replace("-", "").StartsWith(MacAddress) &&
                 config.Firmware.EndsWith(Firmware) &&
                DeviceIp == config.DeviceIp &&
                SubNetmask == config.SubNetmask &&
                DNSGateway == config.DNSGateway &&
                BadudRateIndex == config.BadudRateIndex &&
                DhcpIndex == config.DhcpIndex &&
                ServerPort == config.ServerPort &&
                ModeIndex == config.ModeIndex &&
                CloudIPAddress == config.CloudIPAddress &&
                CloudPort == config.CloudPort &&
                CloudURL == config.CloudURL &&
                AesTypeIndex == config.AesTypeIndex &&
                PanelUser == config.PanelUser &&
                PanelPwd == config.PanelPwd &&  
                CheckinInterval ==config.CheckinInterval&&     
                ConnTimeout == config.ConnTimeout
             );
        }
    }

    class SdcCommand
    {
        public int CmdSeqNumber;
        private static int lastCmdSeqNumber;
        public LanDevice Device;
        public int Command;
        string UserId;
        string Password;
        bool UseEncryption;
        public SdcCommand(LanDevice device, byte command, string uid, string pwd, bool useEncryption)
        {           
            // Interlocked makes the counter update atomic, so concurrent constructors get
            // distinct, increasing numbers starting at 1.
            CmdSeqNumber = System.Threading.Interlocked.Increment(ref lastCmdSeqNumber);
            Device = device;
            Command = command;
            UserId = uid;
            Password = pwd;
            UseEncryption = useEncryption;
        }


    }
}
