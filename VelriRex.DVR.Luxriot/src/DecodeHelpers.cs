using System;
using System.Runtime.InteropServices;

namespace VelriRex.DVR.Luxriot
{
    /// <summary>
    /// Entry points of the native decoder library DecodeHelpers.dll (stream receiver, H.264/H.265
    /// decoder, media buffers and a steady clock), which is installed beside the program. It is
    /// not part of this source; where it is missing, a call throws DllNotFoundException.
    /// </summary>
    public static class DecodeHelpers
    {
        private const string LibName = "DecodeHelpers.dll";

        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern void AllocationCleanup_();
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr CreateReceiver_(DecodeMediaType type);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern void DestroyReceiver_(IntPtr receiver);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr SetReceiverCallback_(IntPtr receiver, IntPtr cb);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr SetReceiverCodecCallback_(IntPtr receiver, IntPtr cbc);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr AppendBuffer_(IntPtr receiver, IntPtr buffer, uint size);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr CreateDecoder_(DecodeMediaType type);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern void DestroyDecoder_(IntPtr decoder);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern uint Decode_(IntPtr decoder, IntPtr buffer, uint buffer_size, ref uint ProcessedDataSize, IntPtr decoded_buffer);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern void DestroyDecodedSample_(IntPtr sample);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr GetEncodedSampleData2_(IntPtr encoded_sample);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern uint GetEncodedSampleSize2_(IntPtr encoded_sample);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern ulong GetEncodedSampleDuration_(IntPtr encoded_sample);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern int GetEncodedSampleKeyframe_(IntPtr encoded_sample);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern void GetEncodedSampleDimensions_(IntPtr encoded_sample, ref uint width, ref uint height);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr CreateMediaBuffer_(uint size);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern void DestroyMediaBuffer_(IntPtr buffer);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr GetMediaBufferData_(IntPtr buffer, uint offset);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern void GetMediaBufferDimensions_(IntPtr buffer, ref int width, ref int height);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern void GetTime_(IntPtr time, ref uint size);
        [DllImport(LibName, CallingConvention = CallingConvention.Cdecl)] public static extern long GetTimeDiff_(IntPtr time1, IntPtr time2);
    }
}
