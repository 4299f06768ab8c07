// Stand-in of the device's native share sheet. No device stands behind it: it keeps what it was
// given, for a host to read.
using System.Collections.Generic;

public static class MobileNativeShare
{
    /// <summary>Each share: the text, and the file path shared with it (empty for text alone).</summary>
    public static readonly List<(string text, string path)> Shared = new List<(string, string)>();

    public static void ShareText(string text, string path)
    {
        Shared.Add((text, path));
    }
}
