using System;
using System.IO;
using System.Linq;
using Greyman;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh on its own empty PlayerPrefs file, with the example's scenes.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    protected readonly StringWriter said = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Environment.SetEnvironmentVariable("ANDROID_INSTALLED_PACKAGES", null);
        Engine.Out = said;
        Scenes.Register();
        Engine.Reset();
    }

    public void Dispose() => File.Delete(prefsFile);

    /// <summary>A new start of the program on the same PlayerPrefs file.</summary>
    protected static void Start(string scene)
    {
        Engine.Reset();
        Engine.LoadScene(scene);
    }

    protected static GameObject Obj(string name) => Scenes.Named(name);

    protected static bool On(string name) => Obj(name).activeSelf;

    protected static T Get<T>() where T : Component => Scenes.Find<T>();

    protected static string[] Arrows => Get<OffScreenIndicator>().targets.Select(t => t.name).ToArray();
}
