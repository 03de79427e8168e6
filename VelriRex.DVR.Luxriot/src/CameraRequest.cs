using System;
using System.Linq;

namespace VelriRex.DVR.Luxriot
{
   /// <summary>
   /// Splits a chunked transfer body into chunks and hands each chunk's payload to
   /// GetCameraResponseHandler as it completes.
   /// </summary>
   public class CameraRequest : HttpRequestBase
   {
      public Action<byte[]> GetCameraResponseHandler;

      public CameraRequest(string user, string password, Uri uri) : base(user, password, uri) { }

      bool chunkedMode;

      protected override bool ProcessHttpResponseData(byte[] data)
      {
         // The first call still has the response header at the front of rcvBuffer; it is stripped
         // once and later calls see only chunk bytes.
         if (!chunkedMode)
         {
            RemoveHeaderFromReceiveBuffer();
            chunkedMode = true;
         }

         // One receive can hold several whole chunks and a partial one, so whole chunks are taken
         // off until the rest is incomplete.
         while (true)
         {
            var buf = rcvBuffer.ToArray();
            var sizeInHexIndex = IndexOf(buf, new[] { (byte)13, (byte)10 });
            if (sizeInHexIndex < 0) // not found, we need more data
            {
               break;
            }

            // read chunk size converted from hex. Chunk size is a hex number followed by -NEWLINE-
            var chunkDataSize = uint.Parse(System.Text.Encoding.ASCII.GetString(buf, 0, sizeInHexIndex), System.Globalization.
               NumberStyles.AllowHexSpecifier);

            // Keeps size line, both NEWLINEs and data within int range, so the casts to int below
            // cannot overflow.
            if (chunkDataSize > (uint)(int.MaxValue - sizeInHexIndex - NEWLINE.Length - NEWLINE.Length))
            {
               throw new FormatException("Chunk size out of range");
            }

            var bufLength = buf.Length;

            // chunk consists of: chunk size in hex + NEWLINE + chunk data + NEWLINE
            var remainingBytes = sizeInHexIndex + NEWLINE.Length + chunkDataSize + NEWLINE.Length;

            // An incomplete chunk stays in rcvBuffer and is parsed again from its size line when
            // more bytes arrive.
            if (bufLength < remainingBytes)
            {
               break;
            }

            // raising handler using the data
            GetCameraResponseHandler?.Invoke(buf.Skip(sizeInHexIndex + NEWLINE.Length).Take((int)chunkDataSize).ToArray());

            // removing current chunk from receive buffer
            rcvBuffer.RemoveRange(0, (int)remainingBytes);
         }

         // True keeps the receive loop running; this stream never signals _event.
         return true;
      }
   }
}
