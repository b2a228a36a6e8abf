using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, from a fresh save folder, and presses what the
/// player presses through the example's own commands.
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
        UnityPurchasing.AnswerPaid(false);
        Application.platform = RuntimePlatform.Android;
        if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
    }

    protected static void Click(string path, string method, string arg = null) => Host.Click(path, method, arg);
    protected static void Catch(string path) => Host.Catch(path);
    protected static void Frames(int count) => Engine.Frames(count);

    /// <summary>Buys a heart pack (0 to 4) with the billing stand-in set to paid by this test.</summary>
    protected static void BuyHearts(int pack)
    {
        UnityPurchasing.AnswerPaid(true);
        Click("GAMEMANAGER", "Purchase", pack.ToString());
        UnityPurchasing.AnswerPaid(false);
    }

    protected static void StartFunland()
    {
        Click("MenuCanvas/ChooseScreen", "Pressed");
        for (int i = 0; i < 3; i++) Click("GAMEMANAGER", "ShowNextTutorial");
    }

    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static GameObject Find(string path) => Host.Find(path);
    protected static T Get<T>(string path) => Host.Find(path).GetComponent<T>();
    protected static string TextOf(string path) => Get<Text>(path).text;
    protected static bool Shown(string path) => Host.Find(path).activeInHierarchy;
    protected static int Saved(string key) => ES2.Exists(key) ? ES2.Load<int>(key) : 0;
    protected static int Hearts => Get<CreditScript>("GAMEMANAGER").GetHearts();
}
