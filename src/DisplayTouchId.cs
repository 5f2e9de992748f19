/// <summary>
/// Which touch drags the camera: the camera takes a new id from the touch count when a control
/// button or the display itself is released.
/// </summary>
public static class DisplayTouchId
{
    public static int id;
    public static bool needUpdateId;
    public static bool displayPressed;
}
