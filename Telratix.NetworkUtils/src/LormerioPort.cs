using System.Collections.Generic;
using System.IO;

namespace Telratix.NetworkUtils
{
    /// <summary>
    /// One serial port of a device. Its configuration is the port's fixed 48-byte slot of
    /// configuration record 0, kept as read so that a save writes it back unchanged.
    /// </summary>
    public class LormerioPort
    {
        public const int ConfigurationSize = 48;

        private readonly BaseLormerioDevice _device;
        private readonly int _index;
        private byte[] _configuration = new byte[ConfigurationSize];

        public LormerioPort(BaseLormerioDevice device, int index)
        {
            _device = device;
            _index = index;
        }

        public void SaveConfiguration(Stream stream)
        {
            stream.Write(_configuration, 0, ConfigurationSize);
        }

        public void LoadConfiguration(Stream stream)
        {
            _configuration = new BinaryReader(stream).ReadBytes(ConfigurationSize);
        }
    }

    public class LormerioPortList : List<LormerioPort>
    {
    }
}
