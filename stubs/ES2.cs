// Stand-in for Easy Save 2 (ES2): each key is one file in the default folder,
// Application.persistentDataPath, holding its value as invariant text.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class ES2
{
    private static string Path(string key)
    {
        return System.IO.Path.Combine(Application.persistentDataPath, key);
    }

    public static void Save<T>(T value, string key)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path(key), Convert.ToString(value, CultureInfo.InvariantCulture));
    }

    public static T Load<T>(string key)
    {
        return (T)Convert.ChangeType(File.ReadAllText(Path(key)), typeof(T), CultureInfo.InvariantCulture);
    }

    public static bool Exists(string key) { return File.Exists(Path(key)); }

    public static void Delete(string key) { if (Exists(key)) File.Delete(Path(key)); }

    public static void DeleteDefaultFolder()
    {
        if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
    }
}
