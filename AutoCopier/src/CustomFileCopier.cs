using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Copies one file in chunks, raising OnProgressChanged after each chunk. A handler that sets
/// Cancel stops the copy; the partly written destination is left for the OnComplete handler.
/// A destination that already exists is not overwritten: Copy throws an IOException.
/// </summary>
public class CustomFileCopier
{
    public event ProgressChangeDelegate OnProgressChanged;
    public event Completedelegate OnComplete;

    public string SourceFilePath = string.Empty;
    public string DestFilePath = string.Empty;

    private const int ChunkSize = 1024 * 1024;

    /// <summary>
    /// vMoveOnly is only handed on to OnComplete; the source is always left in place.
    /// </summary>
    public void Copy(string vSourceFilePath, string vDestFilePath, bool vMoveOnly)
    {
        SourceFilePath = vSourceFilePath;
        DestFilePath = vDestFilePath;

        byte[] buffer = new byte[ChunkSize];
        bool cancel = false;
        Stopwatch watch = Stopwatch.StartNew();

        using (FileStream source = new FileStream(vSourceFilePath, FileMode.Open, FileAccess.Read))
        using (FileStream destination = new FileStream(vDestFilePath, FileMode.CreateNew, FileAccess.Write))
        {
            long total = source.Length;
            long transferred = 0;
            int read;

            while (!cancel && (read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, read);
                transferred += read;

                if (OnProgressChanged != null)
                {
                    OnProgressChanged(transferred * 100.0 / total, ref cancel, transferred, total,
                        (float)(transferred / Math.Max(watch.Elapsed.TotalSeconds, 0.001)));
                }
            }
        }

        if (OnComplete != null)
            OnComplete(vMoveOnly);
    }

    public void Dispose()
    {
        OnProgressChanged = null;
        OnComplete = null;
    }
}
