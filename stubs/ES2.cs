// Stand-in for Easy Save 2 (ES2): a small working store. Each key's value (int, bool, string) is
// kept as a text file in the folder ES2 under Application.persistentDataPath, so a restart finds it.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class ES2
{
    static string Folder => Path.Combine(Application.persistentDataPath, "ES2");

    static string PathOf(string identifier) => Path.Combine(Folder, identifier);

    public static void Save<T>(T data, string identifier)
    {
        Directory.CreateDirectory(Folder);
        File.WriteAllText(PathOf(identifier), Convert.ToString(data, CultureInfo.InvariantCulture));
    }

    public static T Load<T>(string identifier) =>
        (T)Convert.ChangeType(File.ReadAllText(PathOf(identifier)), typeof(T), CultureInfo.InvariantCulture);

    public static bool Exists(string identifier) => File.Exists(PathOf(identifier));

    public static void DeleteDefaultFolder()
    {
        if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
    }
}
