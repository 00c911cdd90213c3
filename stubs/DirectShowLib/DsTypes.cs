// Stand-in for DirectShowLib's DsError, DsUtils, MediaType, AMMediaType and VideoInfoHeader (Windows
// DirectShow types), with only the members VLCLauncher.VLCMetaInfo.GetDuration uses.
using System;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    public static class DsError
    {
        /// <summary>
        /// Throws the exception matching a failed HRESULT; a success code does nothing.
        /// </summary>
        public static void ThrowExceptionForHR(int vHR)
        {
            if (vHR < 0)
            {
                Marshal.ThrowExceptionForHR(vHR);
            }
        }
    }

    public static class DsUtils
    {
        /// <summary>
        /// Frees the format block that IMediaDet.get_StreamMediaType allocated.
        /// </summary>
        public static void FreeAMMediaType(AMMediaType vMediaType)
        {
            if (vMediaType.formatPtr != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(vMediaType.formatPtr);
                vMediaType.formatPtr = IntPtr.Zero;
            }
        }
    }

    public static class MediaType
    {
        // MEDIATYPE_Video
        public static readonly Guid Video = new Guid("73646976-0000-0010-8000-00AA00389B71");
    }

    public class AMMediaType
    {
        public IntPtr formatPtr;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct VideoInfoHeader
    {
        public BitmapInfoHeader BmiHeader;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BitmapInfoHeader
    {
        public int Width;
        public int Height;
    }
}
