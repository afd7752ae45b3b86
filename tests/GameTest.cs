// The base of every test: a fresh engine, an empty PlayerPrefs file of the test's own, the printed output
// captured, and the scene loaded through the host's own builders. The tests share static engine state, so
// they run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Each test gets its own file under a new GUID, so saves never carry over. Dispose deletes it.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), "chalkdash-test-" + Guid.NewGuid().ToString("N") + ".txt");
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.FilePath = prefs;
        Engine.Out = output;
        // A fixed seed makes random choices such as sky, tips and goal characters repeat from run
        // to run.
        UnityEngine.Random.InitState(1);
    }

    protected void Load(string scene) { Host.Start(scene); }
    protected void Run(params string[] commands) { foreach (string c in commands) Host.Run(c); }
    protected string Output { get { return output.ToString(); } }

    protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    public void Dispose()
    {
        // A test also fails if the engine logged any error. This runs before Reset clears the
        // list.
        Assert.Empty(Engine.Errors);
        Engine.Reset();
        Engine.Out = Console.Out;
        File.Delete(prefs);
    }
}
