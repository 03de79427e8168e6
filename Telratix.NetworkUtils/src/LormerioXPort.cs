using System;
using System.Collections.Generic;
using System.IO;

namespace Telratix.NetworkUtils
{
	/// <summary>
	/// This class is responsible for all the nitty-gritty details on how to program
	/// Lormerio WiPort module
	/// </summary>
	public class WiPortLormerioDevice : XPortLormerioDevice
	{
		#region Enumerations and properties

		/// <summary>
		/// Available Authentication Modes
		/// </summary>
		public enum WiPortAuthMethod
		{
			/// <summary>
			/// The order fixes the stored codes: None is 0 and SharedPSK is 1.
			/// </summary>
			None = 0,

			/// <summary>
			/// Software requires you to use passphrase
			/// </summary>
			SharedPSK,
		}

		/// <summary>
		/// Available Transmit Data Rate
		/// </summary>
		public enum WiPortDataRate
		{
			Tx1Mb = 0,
			Tx2Mb,
			Tx5_5Mb,
			Tx11Mb,
			Tx18Mb,
			Tx24Mb,
			Tx36Mb,
			Tx54Mb,
		}


		/// <summary>
		/// Available Individual/Group Cipher
		/// </summary>
		public enum WiPortEncryptionMethod
		{
			/// <summary>
			/// Codes here follow the pairwise cipher field of record 8: None 0 through CCMP 4.
			/// </summary>
			None = 0,
			WEP64,
			WEP128,
			TKIP,
			CCMP,
		}

		/// <summary>
		/// Available Key Types
		/// </summary>
		public enum WiPortKeyType
		{
			Hex = 0,

			/// <summary>
			/// Must use passphrase for software
			/// </summary>
			PassPhrase,
		}

		/// <summary>
		/// Available Pin Active Levels
		/// </summary>
		public enum WiPortPinActiveLevel
		{
			LowActive = 0,
			HighActive,
		}

		/// <summary>
		/// All available features that can be programmed to wPoort's pins
		/// </summary>
		public enum WiPortPinFunction
		{
			GeneralInput = 0,
			GeneralOutput,
			ModemCtrlInput0,
			ModemCtrlOutput0,
			ModemCtrlInput1,
			ModemCtrlOutput1,
			StatusLed0,
			StatusLed1,
			DiagnosticsLed,
			RS485Selection,
			RS485_2Wire, // Not listed in document PUBLISH LIB 13/25 NS PDF
			GeneralTriggerInput,
			ResetToDefaults_Wireless,
			RS485_4Wire,
			ResetToDefaults_Wired
		}

		/// <summary>
		/// Available Security Suite Mode
		/// </summary>
		public enum WiPortSecuritySuite
		{
			None = 0,
			WEP,

			/// <summary>
			/// Must use passphrase for software
			/// </summary>
			WPA,
			WPA2,
		}

		/// <summary>
		/// Available Transmit Power Levels
		/// </summary>
		public enum WiPortTxPowerLevel
		{
			Tx0db = 0,
			Tx6db,
			Tx12db,
			Tx18db,
		}

		/// <summary>
		/// Gets configurations of the wPort's pins. It's an 11 items array. Each item corresponds to a pin (pin 11 to 1)
		/// </summary>
		public WiPortPinFunction[] Pins
		{
			get{ return _wiPortPins; }
		}
		/// <summary>
		/// Fixed at eleven entries, one per pin; LoadConfiguration7 fills every entry.
		/// </summary>
		private WiPortPinFunction[] _wiPortPins = new WiPortPinFunction[11];

		/// <summary>
		/// Gets Pin Active Levels. It's an 11 items array. Each item corresponds to a pin (pin 11 to 1)
		/// </summary>
		public WiPortPinActiveLevel[] PinActiveLevel
		{
			get { return _wiPortPinActiveLevel; }
		}
		private WiPortPinActiveLevel[] _wiPortPinActiveLevel = new WiPortPinActiveLevel[11];

		private bool _wiFiEnabled;
		/// <summary>
		/// Gets or sets if WiFi should be enabled
		/// </summary>
		public bool WiFiEnabled
		{
			get{ return _wiFiEnabled; }
			set
			{
				if (_wiFiEnabled != value)
				{
					_wiFiEnabled = value;
					// Change tracking uses record number 8 for every setting here except the key,
					// which marks record 9; a setter flags a record only when the value actually
					// differs.
					this.SetRecordChanged(8);
				}
			}
		}

		private WiPortTxPowerLevel _txPowerLevel;
		/// <summary>
		/// Gets or sets transmit power level
		/// </summary>
		public WiPortTxPowerLevel TxPowerLevel
		{
			get{ return _txPowerLevel; }
			set
			{
				if (_txPowerLevel != value)
				{
					_txPowerLevel = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private WiPortDataRate _dataRate;
		/// <summary>
		/// Gets or sets data rate. A side effect of setting this property is that it will only work when AutoDataRate property is set to False!
		/// </summary>
		public WiPortDataRate WiFiDataRate
		{
			get{ return _dataRate; }
			set
			{
				if (_dataRate != value)
				{
					_dataRate = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private bool _autoDataRate;
		/// <summary>
		/// Gets or sets if data rate is determined automatically by the equipment.
		/// If set to True, ignore WiFiDataRate property.
		/// </summary>
		public bool AutoDataRate
		{
			get{ return _autoDataRate; }
			set
			{
				if (_autoDataRate != value)
				{
					_autoDataRate = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private bool _powerManagementEnable;
		/// <summary>
		/// Gets or sets if power management should be enabled. (<para>power save mode</para>)
		/// </summary>
		public bool PowerManagementEnabled
		{
			get{ return _powerManagementEnable; }
			set
			{
				if (_powerManagementEnable != value)
				{
					_powerManagementEnable = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private bool _adHocNetwork;
		/// <summary>
		/// Gets or sets if calling-back feature should be enabled and of which function mode (Access Point Mode or Ad Hoc)
		/// </summary>
		public bool AdHockNetwork
		{
			get{ return _adHocNetwork; }
			set
			{
				if (_adHocNetwork != value)
				{
					_adHocNetwork = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private string _adHocNetworkName;
		/// <summary>
		/// Gets or sets the SSID of the ad-hoc network.
		/// Note that the two SSIDs are unique - setting AdHocNetworkName will 
		/// not change the "Network Name" or "Network ID"
		/// </summary>
		public string AdHocNetworkName
		{
			get{ return _adHocNetworkName; }
			set
			{
				if (_adHocNetworkName != value)
				{
					_adHocNetworkName = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private byte _adHocChannel;
		/// <summary>
		/// Gets or sets the channel on which to start the ad-hoc network. (Not applicable in Access Point Mode)
		/// </summary>
		public byte AdHocChannel
		{
			get{ return _adHocChannel; }
			set
			{
				if (_adHocChannel != value)
				{
					_adHocChannel = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private WiPortSecuritySuite _securitySuite;
		/// <summary>
		/// Gets or sets the Security Suite mode
		/// </summary>
		public WiPortSecuritySuite SecuritySuite
		{
			get{ return _securitySuite; }
			set
			{
				if (_securitySuite != value)
				{
					_securitySuite = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private WiPortAuthMethod _authMethod;
		/// <summary>
		/// Gets or sets the Authentication method
		/// </summary>
		public WiPortAuthMethod AuthMethod
		{
			get{ return _authMethod; }
			set
			{
				if (_authMethod != value)
				{
					_authMethod = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private WiPortEncryptionMethod _pairWiseEncryption;
		/// <summary>
		/// Gets or sets the individual encryption method for unicast packets.
		/// Ignore this property if SecuritySuite property is set to None.
		/// </summary>
		public WiPortEncryptionMethod PairWiseEncryption
		{
			get{ return _pairWiseEncryption; }
			set
			{
				if (_pairWiseEncryption != value)
				{
					_pairWiseEncryption = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private string _networkName;
		/// <summary>
		/// Gets or sets the SSID of the network
		/// </summary>
		public string NetworkName
		{
			get{ return _networkName; }
			set
			{
				if (_networkName != value)
				{
					_networkName = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private WiPortEncryptionMethod _groupEncryptionMethod;
		/// <summary>
		/// Gets or sets cipher for multicast packets
		/// </summary>
		public WiPortEncryptionMethod GroupEncryptionMethod
		{
			get{ return _groupEncryptionMethod; }
			set
			{
				if (_groupEncryptionMethod != value)
				{
					_groupEncryptionMethod = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private byte _keyLength;
		/// <summary>
		/// Gets or sets key length. (64/128)
		/// </summary>
		public byte KeyLength
		{
			get{ return _keyLength; }
			set
			{
				if (_keyLength != value)
				{
					_keyLength = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private WiPortKeyType _keyType;
		/// <summary>
		/// Gets or sets the key type
		/// </summary>
		public WiPortKeyType KeyType
		{
			get{ return _keyType; }
			set
			{
				if (_keyType != value)
				{
					_keyType = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private byte _txKeyIndex;
		/// <summary>
		/// Gets or sets transmit key index
		/// </summary>
		public byte TxKeyIndex
		{
			get{ return _txKeyIndex; }
			set
			{
				if (_txKeyIndex != value)
				{
					_txKeyIndex = value;
					this.SetRecordChanged(8);
				}
			}
		}

		private string _encryptionKeyOrPassphrase;
		/// <summary>
		/// Gets or sets encryption key or passphrase
		/// </summary>
		public string EncryptionKeyOrPassphrase
		{
			get{ return _encryptionKeyOrPassphrase; }
			set
			{
				if (_encryptionKeyOrPassphrase != value)
				{
					_encryptionKeyOrPassphrase = value;
					// The key or passphrase lives in record 9, so only that record is flagged.
					this.SetRecordChanged(9);
				}
			}
		}

		private byte[] _Rec8Reserved1;
		private byte[] _Rec9Reserved1;
		private byte[] _Rec9Reserved2;
		#endregion

		public WiPortLormerioDevice(System.Net.IPAddress actualIpAddress, byte[] initData)
			: base(actualIpAddress, initData)
		{
		}

		protected override void LoadConfiguration7(Stream stream)
		{
			//Refer to document PUBLISH LIB 13/25 NS PDF
			BinaryReader br = new BinaryReader(stream);
			byte temp;
			// Eleven pin bytes; index 0 is pin 11 and index 10 is pin 1, matching the Pins array.
			for (int i = 0; i < 11; i++)
			{
				temp = br.ReadByte();
				// The low seven bits choose the function. Codes above 14 fall back to
				// GeneralInput, so saving after such a load writes GeneralInput rather than the
				// original code.
				switch (temp & 0x7F)
				{
					case 0:
						_wiPortPins[i] = WiPortPinFunction.GeneralInput;
						break;
					case 1:
						_wiPortPins[i] = WiPortPinFunction.GeneralOutput;
						break;
					case 2:
						_wiPortPins[i] = WiPortPinFunction.ModemCtrlInput0;
						break;
					case 3:
						_wiPortPins[i] = WiPortPinFunction.ModemCtrlOutput0;
						break;
					case 4:
						_wiPortPins[i] = WiPortPinFunction.ModemCtrlInput1;
						break;
					case 5:
						_wiPortPins[i] = WiPortPinFunction.ModemCtrlOutput1;
						break;
					case 6:
						_wiPortPins[i] = WiPortPinFunction.StatusLed0;
						break;
					case 7:
						_wiPortPins[i] = WiPortPinFunction.StatusLed1;
						break;
					case 8:
						_wiPortPins[i] = WiPortPinFunction.DiagnosticsLed;
						break;
					case 9:
						_wiPortPins[i] = WiPortPinFunction.RS485Selection;
						break;
					case 10:
						_wiPortPins[i] = WiPortPinFunction.RS485_2Wire;
						break;
					case 11:
						_wiPortPins[i] = WiPortPinFunction.GeneralTriggerInput;
						break;
					case 12:
						_wiPortPins[i] = WiPortPinFunction.ResetToDefaults_Wireless;
						break;
					case 13:
						_wiPortPins[i] = WiPortPinFunction.RS485_4Wire;
						break;
					case 14:
						_wiPortPins[i] = WiPortPinFunction.ResetToDefaults_Wired;
						break;
					default:
						_wiPortPins[i] = WiPortPinFunction.GeneralInput;
						break;
				}
				// Bit 7 of the same byte is the active level: 0x86 is StatusLed0, high active.
				if ((temp & 0x80) == 0x80) _wiPortPinActiveLevel[i] = WiPortPinActiveLevel.HighActive;
				else _wiPortPinActiveLevel[i] = WiPortPinActiveLevel.LowActive;
			}

		}

		/// <summary>
		/// Record 8 is read as three packed flag bytes, two 33-byte names, four single bytes and 53
		/// reserved bytes, 126 bytes in all, and SaveConfiguration8 must write the same order and
		/// sizes.
		/// </summary>
		private void LoadConfiguration8(Stream stream)
		{
			//Refer to document PUBLISH LIB 13/25 NS PDF
			BinaryReader br = new BinaryReader(stream);
			// First byte layout: bit 0 WiFi, bits 1-2 power, bits 3-5 data rate, bit 6 auto rate,
			// bit 7 power save. For example, 0x5B gives WiFi on, Tx6db, Tx11Mb and auto rate on.
			byte temp = br.ReadByte();
			_wiFiEnabled = (temp & 0x01) == 0x01;
			switch ((temp >> 1) & 0x03)
			{
				case 1: _txPowerLevel = WiPortTxPowerLevel.Tx6db; break;
				case 2: _txPowerLevel = WiPortTxPowerLevel.Tx12db; break;
				case 3: _txPowerLevel = WiPortTxPowerLevel.Tx18db; break;
				default: _txPowerLevel = WiPortTxPowerLevel.Tx0db; break;
			}
			switch ((temp >> 3) & 0x07)
			{
				case 1: _dataRate = WiPortDataRate.Tx2Mb; break;
				case 2: _dataRate = WiPortDataRate.Tx5_5Mb; break;
				case 3: _dataRate = WiPortDataRate.Tx11Mb; break;
				case 4: _dataRate = WiPortDataRate.Tx18Mb; break;
				case 5: _dataRate = WiPortDataRate.Tx24Mb; break;
				case 6: _dataRate = WiPortDataRate.Tx36Mb; break;
				case 7: _dataRate = WiPortDataRate.Tx54Mb; break;
				default: _dataRate = WiPortDataRate.Tx1Mb; break;
			}
			_autoDataRate = (temp & 0x40) == 0x40;
			_powerManagementEnable = (temp & 0x80) == 0x80;

			temp = br.ReadByte();
			_adHocNetwork = (temp & 0x01) == 0x01;
			// Only the high nibble holds the channel, so only channels 0 to 15 survive a load; the
			// low bits other than bit 0 are dropped.
			_adHocChannel = (byte)((temp & 0xF0) >> 4);

			temp = br.ReadByte();
			switch (temp & 0x03)
			{
				case 1: _securitySuite = WiPortSecuritySuite.WEP; break;
				case 2: _securitySuite = WiPortSecuritySuite.WPA; break;
				case 3: _securitySuite = WiPortSecuritySuite.WPA2; break;
				default: _securitySuite = WiPortSecuritySuite.None; break;
			}
			// The field is three bits wide, but only code 1 maps to SharedPSK; every other code
			// reads back as None.
			switch ((temp >> 2) & 0x07)
			{
				case 1: _authMethod = WiPortAuthMethod.SharedPSK; break;
				default: _authMethod = WiPortAuthMethod.None; break;
			}
			switch ((temp >> 5) & 0x07)
			{
				case 1: _pairWiseEncryption = WiPortEncryptionMethod.WEP64; break;
				case 2: _pairWiseEncryption = WiPortEncryptionMethod.WEP128; break;
				case 3: _pairWiseEncryption = WiPortEncryptionMethod.TKIP; break;
				case 4: _pairWiseEncryption = WiPortEncryptionMethod.CCMP; break;
				default: _pairWiseEncryption = WiPortEncryptionMethod.None; break;
			}
			// Both names take 33 bytes each, whatever their length.
			_networkName = LormerioUtil.ReadString(stream, 33);
			_adHocNetworkName = LormerioUtil.ReadString(stream, 33);
			temp = br.ReadByte();
			// Code 1 always loads as WEP128 and code 2 loads as None, so a WEP64 group cipher,
			// saved as 1, comes back as WEP128.
			switch (temp)
			{
				case 1: _groupEncryptionMethod = WiPortEncryptionMethod.WEP128; break;
				case 3: _groupEncryptionMethod = WiPortEncryptionMethod.TKIP; break;
				case 4: _groupEncryptionMethod = WiPortEncryptionMethod.CCMP; break;
				default: _groupEncryptionMethod = WiPortEncryptionMethod.None; break;
			}
			_keyLength = br.ReadByte();
			temp = br.ReadByte();
			switch (temp)
			{
				case 1: _keyType = WiPortKeyType.PassPhrase; break;
				default: _keyType = WiPortKeyType.Hex; break;
			}
			_txKeyIndex = br.ReadByte();

			// The reserved bytes are kept so that a save writes them back unchanged.
			_Rec8Reserved1 = br.ReadBytes(53);
		}

		private void LoadConfiguration9(Stream stream)
		{
			//Refer to document PUBLISH LIB 13/25 NS PDF
			BinaryReader br = new BinaryReader(stream);
			// Record 9 is 7 reserved bytes, a 64-byte key or passphrase and 55 reserved bytes, 126
			// bytes in all; the reserved parts are written back as loaded.
			_Rec9Reserved1 = br.ReadBytes(7);
			_encryptionKeyOrPassphrase = LormerioUtil.ReadString(stream, 64);
			_Rec9Reserved2 = br.ReadBytes(55);
		}

		private void SaveConfiguration8()
		{
			//Refer to document PUBLISH LIB 13/25 NS PDF
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			byte temp = _wiFiEnabled ? (byte)0x01 : (byte)0x00;
			switch (_txPowerLevel)
			{
				case WiPortTxPowerLevel.Tx6db:
					temp = AddValueToByte(temp, 0x01, 1);
					break;
				case WiPortTxPowerLevel.Tx12db:
					temp = AddValueToByte(temp, 0x02, 1);
					break;
				case WiPortTxPowerLevel.Tx18db:
					temp = AddValueToByte(temp, 0x03, 1);
					break;
			}
			// The enum value is written as is, so WiPortDataRate must keep its order: Tx1Mb as 0
			// up to Tx54Mb as 7, the same codes the load maps.
			temp = AddValueToByte(temp, (byte)_dataRate, 3);
			if (_autoDataRate) temp = AddValueToByte(temp, 0x01, 6);
			if (_powerManagementEnable) temp = AddValueToByte(temp, 0x01, 7);
			bw.Write(temp);

			temp = _adHocNetwork ? (byte)0x01 : (byte)0x00;
			// The channel goes into the high nibble, the same place the load reads it from.
			temp = AddValueToByte(temp, _adHocChannel, 4);
			bw.Write(temp);

			switch (_securitySuite)
			{
				case WiPortSecuritySuite.None:
					temp = 0x00;
					break;
				case WiPortSecuritySuite.WEP:
					temp = 0x01;
					break;
				case WiPortSecuritySuite.WPA:
					temp = 0x02;
					break;
				case WiPortSecuritySuite.WPA2:
					temp = 0x03;
					break;
				default:
					temp = 0x00;
					break;
			}
			// Only SharedPSK sets a bit here; None leaves the three auth bits at zero.
			temp = _authMethod == WiPortAuthMethod.SharedPSK ? AddValueToByte(temp, 0x01, 2) : temp;
			switch (_pairWiseEncryption)
			{
				case WiPortEncryptionMethod.WEP64:
					temp = AddValueToByte(temp, 0x01, 5);
					break;
				case WiPortEncryptionMethod.WEP128:
					temp = AddValueToByte(temp, 0x02, 5);
					break;
				case WiPortEncryptionMethod.TKIP:
					temp = AddValueToByte(temp, 0x03, 5);
					break;
				case WiPortEncryptionMethod.CCMP:
					temp = AddValueToByte(temp, 0x04, 5);
					break;
			}
			bw.Write(temp);

			LormerioUtil.WriteString(ms, _networkName, 33);
			LormerioUtil.WriteString(ms, _adHocNetworkName, 33);

			switch (_groupEncryptionMethod)
			{
				// WEP64 and WEP128 share code 1 here, which the load maps back to WEP128 only.
				case WiPortEncryptionMethod.WEP64:
				case WiPortEncryptionMethod.WEP128:
					temp = 0x01;
					break;
				case WiPortEncryptionMethod.TKIP:
					temp = 0x03;
					break;
				case WiPortEncryptionMethod.CCMP:
					temp = 0x04;
					break;
				default:
					temp = 0x00;
					break;
			}
			bw.Write(temp);

			bw.Write(_keyLength);
			bw.Write(_keyType == WiPortKeyType.PassPhrase ? (byte)0x01 : (byte)0x00);
			bw.Write(_txKeyIndex);
			// The reserved bytes come from the last load of record 8.
			bw.Write(_Rec8Reserved1);

			this.SetConfigurationRecord(200, ms, true);
		}

		private void SaveConfiguration9()
		{
			//Refer to document PUBLISH LIB 13/25 NS PDF
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			bw.Write(_Rec9Reserved1);
			LormerioUtil.WriteString(ms, _encryptionKeyOrPassphrase, 64);
			bw.Write(_Rec9Reserved2);

			this.SetConfigurationRecord(201, ms, true);
		}

		protected override bool InternalLoadConfiguration()
		{
			// The base records load first; records 248 and 249 are read only when that succeeds.
			if (base.InternalLoadConfiguration())
			{
				try
				{
					LoadConfiguration8(GetConfigurationRecord(248));
					LoadConfiguration9(GetConfigurationRecord(249));
					return true;
				}
				catch
				{
					return false;
				}
			}
			else
				return false;
		}

		protected override void InternalSaveConfiguration()
		{
			// Exceptions from any step are caught, so a failing record leaves _changesSaved as it
			// was, and records after the failure are not written.
			try
			{
				base.InternalSaveConfiguration();
				// Each record is rebuilt and written only when one of its settings was changed.
				if (IsRecordChanged(8))
				{
					SaveConfiguration8();
					_changesSaved = true;
				}
				if (IsRecordChanged(9))
				{
					SaveConfiguration9();
					_changesSaved = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The WiPort reports two ports by default.
		/// </summary>
		internal override int DefaultPortCount
		{
			get { return 2; }
		}
	}
	public class LormerioDeviceList : List<BaseLormerioDevice>
	{
		public LormerioDeviceList() : base() { }

		/// <summary>
		/// Returns the first device with a matching MAC address, or null when none matches; devices
		/// with no MAC address are skipped.
		/// </summary>
		public BaseLormerioDevice this[System.Net.NetworkInformation.PhysicalAddress macAddress]
		{
			get
			{
				foreach (BaseLormerioDevice device in this)
				{
					if (device.MacAddress != null && device.MacAddress.Equals(macAddress))
						return device;
				}
				return null;
			}
		}

		/// <summary>
		/// Matches either the hardware address text or the IP address text, ignoring case; the
		/// first match wins and null means none found.
		/// </summary>
		public BaseLormerioDevice this[string addr]
		{
			get
			{
				foreach (BaseLormerioDevice device in this)
				{
					if (device.HardwareAddress.Equals(addr, StringComparison.InvariantCultureIgnoreCase) || device.ActualIpAddress.ToString().Equals(addr, StringComparison.InvariantCultureIgnoreCase))
					{
						return device;
					}
				}
				return null;
			}
		}
	}
	public class GordianDevice : BaseLormerioDevice
	{
		public GordianDevice(System.Net.IPAddress actualIpAddress, byte[] initData)
			:base(actualIpAddress, initData)
		{
		}
		public GordianDevice(System.Net.IPAddress actualIpAddress)
			: base(actualIpAddress)
		{
		}
	}
}
