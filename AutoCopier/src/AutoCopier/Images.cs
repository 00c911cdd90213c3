using System.Drawing;

namespace AutoCopier
{
    /// <summary>
    /// The tool strip and settings icons. The artwork is missing: each is a blank 64 x 64 placeholder.
    /// </summary>
    internal static class Images
    {
        internal static Image IconSettings64 = new Bitmap(64, 64);
        internal static Image IconActivity64 = new Bitmap(64, 64);
        internal static Image IconActivityActive64 = new Bitmap(64, 64);
    }
}
