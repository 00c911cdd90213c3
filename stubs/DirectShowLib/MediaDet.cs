// Stand-in for DirectShowLib's DES media detector (IMediaDet / MediaDet, Windows DirectShow Editing
// Services), with only the members VLCLauncher.VLCMetaInfo.GetDuration calls. The file is read by
// TagLibSharp instead of DirectShow.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace DirectShowLib.DES
{
    /// <summary>
    /// The media detector's calls; each returns an HRESULT (negative on failure).
    /// </summary>
    public interface IMediaDet
    {
        int put_Filename(string vFilename);
        int put_CurrentStream(int vStream);
        int get_StreamType(out Guid rType);
        int get_FrameRate(out double rFrameRate);
        int get_StreamMediaType(AMMediaType vMediaType);
        int get_StreamLength(out double rLength);
    }

    /// <summary>
    /// Reads a media file with TagLibSharp; its streams are the codecs TagLib reports, in file order.
    /// </summary>
    public class MediaDet : IMediaDet
    {
        private const int S_OK = 0;
        private const int E_INVALIDARG = unchecked((int)0x80070057);
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        private List<TagLib.ICodec> streams = new List<TagLib.ICodec>();
        private int currentStream = 0;
        private double length = 0;

        public int put_Filename(string vFilename)
        {
            try
            {
                using (TagLib.File file = TagLib.File.Create(vFilename))
                {
                    streams = file.Properties.Codecs.Where(c => c != null).ToList();
                    length = file.Properties.Duration.TotalSeconds;
                }
                currentStream = 0;
                return S_OK;
            }
            catch (Exception ex)
            {
                // A missing file gives 0x80070002, a file TagLib cannot read its exception's HRESULT.
                return Marshal.GetHRForException(ex);
            }
        }

        public int put_CurrentStream(int vStream)
        {
            if (vStream < 0 || vStream >= streams.Count)
            {
                return E_INVALIDARG;
            }
            currentStream = vStream;
            return S_OK;
        }

        public int get_StreamType(out Guid rType)
        {
            rType = Guid.Empty;
            if (currentStream >= streams.Count)
            {
                return E_INVALIDARG;
            }
            if ((streams[currentStream].MediaTypes & TagLib.MediaTypes.Video) != 0)
            {
                rType = MediaType.Video;
            }
            return S_OK;
        }

        public int get_FrameRate(out double rFrameRate)
        {
            // TagLib does not report a frame rate.
            rFrameRate = 0;
            return E_NOTIMPL;
        }

        /// <summary>
        /// Fills formatPtr with a VideoInfoHeader in native memory; DsUtils.FreeAMMediaType frees it.
        /// </summary>
        public int get_StreamMediaType(AMMediaType vMediaType)
        {
            if (currentStream >= streams.Count)
            {
                return E_INVALIDARG;
            }
            VideoInfoHeader header = new VideoInfoHeader();
            TagLib.IVideoCodec video = streams[currentStream] as TagLib.IVideoCodec;
            if (video != null)
            {
                header.BmiHeader.Width = video.VideoWidth;
                header.BmiHeader.Height = video.VideoHeight;
            }
            vMediaType.formatPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(VideoInfoHeader)));
            Marshal.StructureToPtr(header, vMediaType.formatPtr, false);
            return S_OK;
        }

        public int get_StreamLength(out double rLength)
        {
            // TagLib gives the length of the whole file, which is the length of its streams.
            rLength = length;
            return S_OK;
        }
    }
}
