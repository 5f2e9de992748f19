// Stand-in for the platform cloud save (Google Play saved games / iCloud key-value store): the saved
// game is kept in cloud.json under Application.persistentDataPath.
using System.IO;
using UnityEngine;

public static class CloudStore
{
    static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "cloud.json"); }
    }

    /// <summary>
    /// Replaces the saved game with the given data.
    /// </summary>
    public static void Write(string data)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, data);
    }

    /// <summary>
    /// The saved game, or an empty string when none was written yet.
    /// </summary>
    public static string Read()
    {
        return File.Exists(FilePath) ? File.ReadAllText(FilePath) : "";
    }
}
