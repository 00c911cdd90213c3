/// <summary>
/// Callback signatures: transfer progress with a by-reference cancel flag and byte counts, plus
/// parameterless completion.
/// </summary>
public delegate void ProgressChangeDelegate(double Percentage, ref bool Cancel, long bytesTransferred, long bytesTotal, float TransferRateBytes);

namespace AutoCopier
{
    public delegate void PlayThreadCompletedelegate();
}
