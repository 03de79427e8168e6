using VelriRex.Utility.Common;

namespace Telratix.AES
{
    /// <summary>
    /// AES for a panel connection, with the key cut to the panel's key size (128, 192 or 256
    /// bits): a CryptoHelper whose IV the caller sends to the panel before the first message.
    /// </summary>
    public class TelratixCryptoHelper
    {
        private readonly int _keySize;
        private CryptoHelper _crypto;

        public TelratixCryptoHelper(int keySize)
        {
            _keySize = keySize;
        }

        /// <summary>
        /// Takes a new random IV and starts both streams from it.
        /// </summary>
        public void Initialize()
        {
            _crypto = CryptoHelper.PopCryptoHelper();
            _crypto.CypherKey = _crypto.CypherKey.Substring(0, _keySize / 8);
        }

        public byte[] Iv
        {
            get { return _crypto == null ? null : _crypto.RandomNumber; }
        }

        public byte[] EncryptData(byte[] data)
        {
            return _crypto.EncryptData(data);
        }

        public byte[] DecryptData(byte[] data)
        {
            return _crypto.DecryptData(data);
        }
    }
}
