using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Gives each test a fresh engine stand-in: no objects, time at 0 and its own persistent data folder.
/// Tests that touch the engine share one collection so they never run at the same time.
/// </summary>
[Collection("Engine")]
public abstract class EngineTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "program-tests-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        Host.Reset();
        Host.PersistentDataPath = dataPath;
    }

    public virtual void Dispose()
    {
        Host.Reset();
        if (!Directory.Exists(dataPath)) return;
        try
        {
            Directory.Delete(dataPath, true);
        }
        catch (IOException)
        {
            // A save still running on one of the game's worker threads wrote into the folder.
            System.Threading.Thread.Sleep(500);
            Directory.Delete(dataPath, true);
        }
    }
}

[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }
