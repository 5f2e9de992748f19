// Stand-in for the NativeShare plugin: no share sheet opens; it records what was shared.
public static class NativeShare
{
    // Text of the last share, null until something is shared.
    public static string LastSharedText;

    public static void ShareScreenshotWithText(string text)
    {
        LastSharedText = text;
    }
}
