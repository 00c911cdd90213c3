// Stand-in for TvdbLib (TheTVDB.com client): the exceptions AutoCopier's TVDBManager catches.
// Written from the callers in this repository only.
using System;

namespace TvdbLib.Exceptions
{
    /// <summary>
    /// Caught by TVDBManager.LoadSeries. The stand-in makes no key check, so nothing raises it.
    /// </summary>
    public class TvdbInvalidApiKeyException : Exception
    {
    }

    /// <summary>
    /// Raised by TvdbHandler.GetSeries when no series file in the cache folder has the id.
    /// </summary>
    public class TvdbNotAvailableException : Exception
    {
        public TvdbNotAvailableException(string vMessage) : base(vMessage)
        {
        }
    }
}
