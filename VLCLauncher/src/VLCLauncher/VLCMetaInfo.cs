/*
 * Holds one playback record: the file, start and finish times, a moved flag and the total length.
 * It stores the record as an XML DataSet in metainfo.txt under the AutoCopier application data
 * folder. WriteInfo and GetCurrentMetaInfo write and read the same Setting/Value table, with
 * nullDate marking times that are not set. GetDuration opens a media file through DirectShow's
 * MediaDet to get its length in seconds.
 */
using System;
using System.IO;
using System.Data;
using System.Runtime.InteropServices;
using DirectShowLib.DES;
using DirectShowLib;

namespace VLCLauncher
{
    /// <summary>
    /// Summary description for VLCMetaInfo.
    /// </summary>
    public class VLCMetaInfo
    {
        /// <summary>
        /// Variables
        /// </summary>
        public string Filename;
        public DateTime Started;
        public DateTime Finished;
        public bool Moved;
        public int TotalPlayLengthSeconds;

        /// <summary>
        /// Sentinel for a time that is not set. The constructor assigns it, and SecondsPlayed and
        /// Main rely on it.
        /// </summary>
        public static DateTime nullDate = DateTime.Parse("1/1/1980");

        /// <summary>
        /// Read-Only Properties
        /// </summary>
        public Int32 SecondsPlayed
        {
            get
            {
                // Returns the whole seconds between Started and Finished, truncated, or 0 while
                // either is still nullDate. For example, 10:00:00 to 10:01:30.5 gives 90.
                if (this.Finished != nullDate
                    && this.Started != nullDate)
                {
                    return (Int32)Finished.Subtract(Started).TotalSeconds;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public VLCMetaInfo()
		{
            this.Filename = string.Empty;
            this.Started = nullDate;
            this.Finished = nullDate;
            this.Moved = false;
            this.TotalPlayLengthSeconds =0;
		}

        /// <summary>
        /// If the file is missing, a default record is written first so ReadXml has a file to read.
        /// Each row is matched by its Setting name. Settings that are absent keep the constructor
        /// defaults, and unknown settings are ignored.
        /// </summary>
        public static VLCMetaInfo GetCurrentMetaInfo()
        {
            VLCMetaInfo vmInfo = new VLCMetaInfo();
            string filepath = GetMetaInfoPath();
            DataSet metaInfoDataSet = new DataSet();

            if (!File.Exists(filepath))
            {
                WriteInfo(new VLCMetaInfo());
            }
            metaInfoDataSet.ReadXml(filepath, XmlReadMode.ReadSchema);
            foreach (DataRow row in metaInfoDataSet.Tables["CurrentMetaInfo"].Rows)
            {
                if (row["Setting"].ToString() == "Filename")
                {
                    vmInfo.Filename = row["Value"].ToString();
                }
                if (row["Setting"].ToString() == "Started")
                {
                    // Dates are stored as text in the string Value column and read back with
                    // DateTime.Parse, so the stored text must be in a form that Parse accepts.
                    vmInfo.Started = DateTime.Parse(row["Value"].ToString());
                }
                if (row["Setting"].ToString() == "Finished")
                {
                    vmInfo.Finished = DateTime.Parse(row["Value"].ToString());
                }
                if (row["Setting"].ToString() == "Moved")
                {
                    vmInfo.Moved = Boolean.Parse(row["Value"].ToString());
                }
                if (row["Setting"].ToString() == "TotalPlayLengthSeconds")
                {
                    vmInfo.TotalPlayLengthSeconds = Int32.Parse(row["Value"].ToString());
                }
            }
            return vmInfo;
        }

        /// <summary>
        /// Writes the same Setting/Value layout as LaunchVLC.WriteInfo to the same path, replacing
        /// the previous record.
        /// </summary>
        public static void WriteInfo(VLCMetaInfo vItem)
        {
            DataSet ds = new System.Data.DataSet();
            DataTable dt = new DataTable();

            dt.TableName = "CurrentMetaInfo";    
            dt.Columns.Add("Setting", System.Type.GetType("System.String"));
            dt.Columns.Add("Value", System.Type.GetType("System.String"));
            
            dt.Rows.Add(new object[] { "Filename", vItem.Filename});
            dt.Rows.Add(new object[] { "Started", vItem.Started });
            dt.Rows.Add(new object[] { "Finished", vItem.Finished });
            dt.Rows.Add(new object[] { "Moved", vItem.Moved.ToString()});
            dt.Rows.Add(new object[] { "TotalPlayLengthSeconds", vItem.TotalPlayLengthSeconds.ToString() });

            ds.Tables.Add(dt);

            string filepath = GetMetaInfoPath();
            ds.WriteXml(filepath, XmlWriteMode.WriteSchema);

            ds.Dispose();            
        }

        /// <summary>
        /// Creates the AutoCopier folder if it does not exist. The file holds XML with its schema
        /// despite the .txt extension.
        /// </summary>
        public static string GetMetaInfoPath()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            path += @"\AutoCopier";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            path += @"\metainfo.txt";
            return path;
        }

        public static string GetAppPath()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            path += @"\AutoCopier";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// Returns the length in seconds that MediaDet reports. Opening the file throws through
        /// DsError on failure. The loop stops at the first stream whose type is video, trying
        /// indices 0 to 999. The length is read from whichever stream is current once the loop
        /// ends, and Main truncates it to whole seconds.
        /// </summary>
        public static float GetDuration(string fileName)
        {
            DirectShowLib.DES.IMediaDet mediaDet = (DirectShowLib.DES.IMediaDet)new DirectShowLib.DES.MediaDet();
            Guid mediaType = Guid.Empty;

            int streamIndex = 0;
            DsError.ThrowExceptionForHR(mediaDet.put_Filename(fileName));

            for (streamIndex = 0; streamIndex < 1000; streamIndex ++)
            {
                mediaType = Guid.Empty;
                mediaDet.put_CurrentStream(streamIndex);
                mediaDet.get_StreamType(out mediaType);
                if (mediaType == MediaType.Video)
                {
                    break;
                }
            }
            double numerator;
            mediaDet.get_FrameRate(out numerator);
            AMMediaType mediaStreamType = new AMMediaType();
            VideoInfoHeader header = new VideoInfoHeader();
            // Only a video stream has a VideoInfoHeader format block. The struct is copied out
            // before FreeAMMediaType releases the native memory.
            if (mediaType == MediaType.Video)
            {
                mediaDet.get_StreamMediaType(mediaStreamType);
                header = (VideoInfoHeader)Marshal.PtrToStructure(mediaStreamType.formatPtr, typeof(VideoInfoHeader));
                DsUtils.FreeAMMediaType(mediaStreamType);
            }
            int frameWidth = header.BmiHeader.Width;
            int frameHeight = header.BmiHeader.Height;
            double mediaLength;
            mediaDet.get_StreamLength(out mediaLength);
            mediaDet = null;
            float length = (float)mediaLength;
            return length;
        }
    }
}
