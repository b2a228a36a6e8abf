using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, from a fresh save folder.
/// </summary>
public abstract class Play : IDisposable
{
    readonly string saveFolder = Path.Combine(Path.GetTempPath(), "claw-tests", Guid.NewGuid().ToString("N"));

    protected Play()
    {
        Engine.Reset();
        Application.persistentDataPath = saveFolder;
        Host.Start();
    }

    /// <summary>Quits and launches again on the same save folder.</summary>
    protected static void Restart()
    {
        Engine.Reset();
        Host.Start();
    }

    public void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
    }

    protected static T Get<T>(string path) => Host.Find(path).GetComponent<T>();
    protected static string TextOf(string path) => Get<Text>(path).text;
    protected static bool Shown(string path) => Host.Find(path).activeInHierarchy;
    protected static int Saved(string key) => ES2.Exists(key) ? ES2.Load<int>(key) : 0;
}
