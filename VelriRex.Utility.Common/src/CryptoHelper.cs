/*
 * Keeps a process-wide stack of reusable helpers, each wrapping an AES.clsAESClass instance, a
 * 16-byte IV and a key string. Callers take a helper with PopCryptoHelper, which either reuses a
 * pooled helper after loading a new IV into it or builds a fresh one, and they return it with
 * PushCryptoHelper. The wrapped instance is created lazily on first use of Aes, which seeds it
 * with RandomNumber through RndKey and then with CypherKey; each of those is also filled lazily.
 * EncryptData passes data to SendEData in 64-byte slices, while DecryptData passes the whole array
 * to GetData in a single call.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace VelriRex.Utility.Common
{
    public class CryptoHelper
    {
        /// <summary>
        /// IV size in bytes. The constructor rejects a non-null IV of any other length, and the
        /// RandomNumber setter silently ignores one.
        /// </summary>
        public const int IV_Length = 16;
        /// <summary>
        /// Shared pool of returned helpers. Every access locks the stack itself, so concurrent pops
        /// and pushes cannot corrupt it.
        /// </summary>
        static Stack<CryptoHelper> _stack = new Stack<CryptoHelper>();
        /// <summary>
        /// Created on first read of Aes, and reset to null by Clear so that the next read builds a
        /// new instance.
        /// </summary>
        AES.clsAESClass _Aes;
        string _CypherKey;
        byte[] _RandomNumber;

        public static CryptoHelper PopCryptoHelper()
        {
            return PopCryptoHelper(Get16RandomNumbers());
        }

        /// <summary>
        /// Only the pop runs under the lock; construction and IV setup happen outside it. Only the
        /// new-helper path checks the IV length, through the constructor. A pooled helper takes the
        /// IV as given and pushes it into its AES instance straight away.
        /// </summary>
        public static CryptoHelper PopCryptoHelper(byte[] iv)
        {
            CryptoHelper helper = null;
            lock (_stack)
            {
                if (_stack.Count > 0)
                    helper = _stack.Pop();
            }
            if (helper == null)
                helper = new CryptoHelper(iv);
            else
                helper.SetupIV(iv);
            return helper;
        }

        /// <summary>
        /// A null helper is ignored. Nothing is reset on push, so the helper keeps its AES instance
        /// and key until the next pop replaces its IV.
        /// </summary>
        public static void PushCryptoHelper(CryptoHelper helper)
        {
            if (helper == null)
                return;
            lock (_stack)
            {
                _stack.Push(helper);
            }
        }

        //private constructor
        CryptoHelper() : this(null) { }

        /// <summary>
        /// A null IV is allowed; RandomNumber then generates one on first read. Clear runs before
        /// the assignment because Clear itself nulls _RandomNumber.
        /// </summary>
        CryptoHelper(byte[] iv)
        {
            if (iv != null && iv.Length != IV_Length)
            {
                throw new ArgumentOutOfRangeException();
            }
            Clear();
            _RandomNumber = iv;
        }

        /// <summary>
        /// Stores the IV, then forwards it to RndKey. If no AES instance exists yet, the Aes getter
        /// creates one and already seeds it with this IV, so RndKey receives the IV twice.
        /// </summary>
        public void SetupIV(byte[] iv)
        {
            _RandomNumber = iv;
            // RndKey takes a ref parameter of type Array, so the byte array is passed through a
            // local of that type.
            var rV = iv as System.Array;
            Aes.RndKey(ref rV);
        }

        /// <summary>
        /// After this call, the next Aes read builds a new instance, CypherKey reloads from GetKey,
        /// and RandomNumber generates a fresh random IV.
        /// </summary>
        public void Clear()
        {
            _Aes = null;
            _CypherKey = string.Empty;
            _RandomNumber = null;
        }

        /// <summary>
        /// Any failure while constructing the instance is replaced by a general Exception with a
        /// fixed message. A new instance is seeded with the IV first and the key second.
        /// </summary>
        public AES.clsAESClass Aes
        {
            get
            {
                if (_Aes == null)
                {
                    try
                    {
                        _Aes = new AES.clsAESClass();
                    }
                    catch
                    {
                        throw new Exception("DLL (AES.dll) Missing or Not Registered. Please Re-Install the Application");
                    }
                    var rV = RandomNumber as System.Array;
                    _Aes.RndKey(ref rV);
                    _Aes.sCypherKey = CypherKey;
                }
                return _Aes;
            }
        }

        /// <summary>
        /// A null or empty key makes the next read call GetKey. Setting the key to empty therefore
        /// restores GetKey's value. A non-empty value is also copied into a live AES instance
        /// immediately.
        /// </summary>
        public string CypherKey
        {
            get
            {
                if (string.IsNullOrEmpty(_CypherKey))
                {
                    _CypherKey = GetKey();
                }
                return _CypherKey;
            }
            set
            {
                _CypherKey = value;
                if (_Aes != null)
                    _Aes.sCypherKey = value;
            }
        }

        /// <summary>
        /// The getter generates a random IV when none is set. The setter only takes effect when no
        /// IV is set yet and the value is exactly 16 bytes.
        /// </summary>
        public byte[] RandomNumber
        {
            get
            {
                if (_RandomNumber == null)
                {
                    _RandomNumber = Get16RandomNumbers();
                }
                return _RandomNumber;
            }
            set
            {
                if (_RandomNumber == null && value != null && value.Length == IV_Length)
                    _RandomNumber = value;
            }
        }

        /// <summary>
        /// Fills the IV from the platform's cryptographic random number generator.
        /// </summary>
        private static byte[] Get16RandomNumbers()
        {
            byte[] random = new byte[IV_Length];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(random);
            }
            return random;
        }

        /// <summary>
        /// Returns a fixed string; MAX_KEY only presizes the builder.
        /// </summary>
        string GetKey()
        {
            const int MAX_KEY = 32;
            var key = new System.Text.StringBuilder(MAX_KEY);
            key.Append("YOUR_32_HEX_CHAR_CYPHER_KEY_HERE");
            return key.ToString();
        }

        /// <summary>
        /// Wraps the byte in a one-element array, so the one-byte tail path of EncryptData handles
        /// it.
        /// </summary>
        public byte EncryptData(byte data)
        {
            byte[] encryptedData = EncryptData(new byte[] { data });
            return encryptedData[0];
        }

        /// <summary>
        /// The output has the same length as the input. For example, 150 bytes are processed as
        /// 64-byte slices at offsets 0 and 64, then a 22-byte tail at offset 128. An empty array
        /// returns an empty result without touching Aes.
        /// </summary>
        public byte[] EncryptData(byte[] data)
        {
            const int MaxBytes = 64;
            var encryptedData = new byte[data.Length];
            int savingBytes = data.Length;
            int dataStart, i = 0;
            byte[] tempData = null;

            while (savingBytes >= MaxBytes)
            {
                // One 64-byte buffer is reused for every full slice; only the tail gets a buffer
                // of its own size.
                if (tempData == null)
                    tempData = new byte[MaxBytes];
                dataStart = i * MaxBytes;
                Array.Copy(data, dataStart, tempData, 0, MaxBytes);
                // SendEData takes the array by ref and may replace it, so the result is copied
                // from rV rather than from tempData.
                var rV = tempData as System.Array; 
                Aes.SendEData(ref rV);
                Array.Copy(rV, 0, encryptedData, dataStart, MaxBytes);
                savingBytes -= MaxBytes;
                i++;
            }
            if (savingBytes != 0)
            {
                tempData = new byte[savingBytes];
                Array.Copy(data, i * MaxBytes, tempData, 0, savingBytes);
                var rV = tempData as System.Array;
                Aes.SendEData(ref rV);
                Array.Copy(rV, 0, encryptedData, i * MaxBytes, savingBytes);
            }

            return encryptedData;
        }

        /// <summary>
        /// A null array or a count of zero or less returns null. The whole-array case skips the
        /// copy; otherwise Array.Copy throws if offset and count go past the array.
        /// </summary>
        public byte[] EncryptData(byte[] data, int offset, int count)
        {
            if (data == null || count <= 0)
                return null;

            if (offset == 0 && data.Length == count)
                return EncryptData(data);

            var dt = new byte[count];
            Array.Copy(data, offset, dt, 0, count);
            return EncryptData(dt);
        }

        public byte DecryptData(byte data)
        {
            byte[] decryptedData = DecryptData(new byte[] { data });
            return decryptedData[0];
        }

        /// <summary>
        /// Unlike encryption, the whole input goes to GetData in one call with no 64-byte slicing.
        /// The result is a copy of the first data.Length bytes of what GetData leaves in rV.
        /// </summary>
        public byte[] DecryptData(byte[] data)
        {
            var rV = data as System.Array;
            Aes.GetData(ref rV); 
            var decryptedData = new byte[data.Length];
            Array.Copy(rV,decryptedData, decryptedData.Length);
            return decryptedData;
        }

        /// <summary>
        /// Same null, count and whole-array rules as the ranged EncryptData.
        /// </summary>
        public byte[] DecryptData(byte[] data, int offset, int count)
        {
            if (data == null || count <= 0)
                return null;

            if (offset == 0 && data.Length == count)
                return DecryptData(data);

            var dt = new byte[count];
            Array.Copy(data, offset, dt, 0, count);
            return DecryptData(dt);
        }
    }
}
