/*
 * Owns a native media buffer handle from DecodeHelpers and gives out its instance pointer, data
 * pointer and dimensions. PreventDispose sets a pin that makes Dispose do nothing until
 * AllowDispose, after which Dispose releases the handle once. Every accessor throws after
 * disposal.
 */
using System;

namespace VelriRex.DVR.Luxriot
{
   public class MediaBuffer : IDisposable
   {
      private bool _disposed;
      private bool _pin;

      private IntPtr mediaBufferPtr;

      public long Timestamp { get; set; }

      /// <param name="size">1920x1080x24bpp is 6220800 bytes</param>
      /// <exception cref="Exception"></exception>
      public MediaBuffer(uint size)
      {
         // A zero size throws; a failed native creation is only logged, which leaves the handle at
         // IntPtr.Zero.
         if (size == 0)
         {
            throw new Exception();
         }

         try
         {
            mediaBufferPtr = DecodeHelpers.CreateMediaBuffer_(size);
         }
         catch (Exception e)
         {
            LuxriotDVR.LogError(e, nameof(MediaBuffer), "Couldn't create media buffer");
         }
      }

      /// <summary>
      /// The finalizer only clears the field; only Dispose releases the native buffer.
      /// </summary>
      ~MediaBuffer()
      {
         if (!_disposed)
         {
            mediaBufferPtr = IntPtr.Zero;
         }
      }


      public IntPtr GetInstancePtr() => Ensure(mediaBufferPtr);

      // y=0 is top row
      public IntPtr GetDataPtr(uint offset = 0) => DecodeHelpers.GetMediaBufferData_(Ensure(mediaBufferPtr), offset);

      public void GetBufferDimensions(out int width, out int height)
      {
         // The locals start at 0 because an out parameter cannot be passed by ref before it is
         // assigned.
         int _width = 0, _height = 0;

         DecodeHelpers.GetMediaBufferDimensions_(Ensure(mediaBufferPtr), ref _width, ref _height);

         width = _width;
         height = _height;
      }

      /// <summary>
      /// Ignores its argument and returns the field; what it adds is the throw after disposal.
      /// </summary>
      private IntPtr Ensure(IntPtr instance)
      {
         if (_disposed)
         {
            throw new Exception();
         }

         return mediaBufferPtr;
      }

      public void PreventDispose()
      {
         _pin = true;
      }

      public void AllowDispose()
      {
         _pin = false;
      }

      public void Dispose()
      {
         if (_disposed)
         {
            return;
         }

         // A pinned buffer is not flagged as disposed, so a Dispose after AllowDispose still
         // releases it.
         if (_pin)
         {
            return;
         }

         _disposed = true;

         DecodeHelpers.DestroyMediaBuffer_(mediaBufferPtr);
         mediaBufferPtr = IntPtr.Zero;
      }
   }
}
