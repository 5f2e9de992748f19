// Stand-in for the NativeShare plugin: no share sheet opens; it records what was shared: the text and the
// screenshot the game saved for it under Application.persistentDataPath (the newest PNG there).
using System.IO;
using System.Linq;
using UnityEngine;

public static class NativeShare
{
    // Text of the last share, null until something is shared.
    public static string LastSharedText;
    // File of the last share, null where no screenshot was saved.
    public static string LastSharedPath;

    public static void ShareScreenshotWithText(string text)
    {
        LastSharedText = text;
        LastSharedPath = Directory.GetFiles(Application.persistentDataPath, "*.png").OrderBy(File.GetLastWriteTimeUtc).LastOrDefault();
    }
}
