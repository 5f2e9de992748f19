// Stand-in for the localization package's Language: looks keys up in the English strings file shipped with the game.
using System;
using System.Collections.Generic;
using System.IO;

public static class Language
{
    private static Dictionary<string, string> strings;

    /// <summary>
    /// Returns the English text for the key, or the key itself where the file has none.
    /// </summary>
    public static string Get(string key)
    {
        if (strings == null)
        {
            strings = Load(Path.Combine(AppContext.BaseDirectory, "Resources", "English.txt"));
        }
        string value;
        if (key != null && strings.TryGetValue(key, out value))
        {
            return value;
        }
        return key;
    }

    // One entry a line, KEY=value; the key is everything before the first '=', taken as written.
    private static Dictionary<string, string> Load(string path)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();
        foreach (string line in File.ReadAllLines(path))
        {
            int separator = line.IndexOf('=');
            if (separator > 0)
            {
                result[line.Substring(0, separator)] = line.Substring(separator + 1);
            }
        }
        return result;
    }
}
