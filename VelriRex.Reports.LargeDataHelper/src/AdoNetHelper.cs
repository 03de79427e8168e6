namespace VelriRex.Reports.LargeDataHelper
{
    using System.Data;
    using System.IO;
    using System.IO.Compression;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// A DataSet travels as bytes to save bandwidth: binary-serialized, then GZip-compressed.
    /// </summary>
    public static class AdoNetHelper
    {
        public static byte[] SerializeDataSet(DataSet ds)
        {
            if (ds == null)
                return null;
            ds.RemotingFormat = SerializationFormat.Binary;
            using (var buffer = new MemoryStream())
            {
                using (var zip = new GZipStream(buffer, CompressionMode.Compress))
                    new BinaryFormatter().Serialize(zip, ds);
                return buffer.ToArray();
            }
        }

        /// <summary>
        /// No bytes (a failed call) give no DataSet.
        /// </summary>
        public static DataSet DeserializeDataSet(byte[] bytes)
        {
            if (bytes == null)
                return null;
            using (var zip = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
                return (DataSet)new BinaryFormatter().Deserialize(zip);
        }
    }
}
