// Stand-in for the Android vibration plugin: the device has a vibrator; it records the last vibration asked for.
public static class VibrationManager
{
    // Length in milliseconds of the last vibration, 0 until one is asked for.
    public static int LastVibrationMilliseconds;

    public static bool HasVibrator()
    {
        return true;
    }

    public static void Vibrate(int milliseconds)
    {
        LastVibrationMilliseconds = milliseconds;
    }
}
