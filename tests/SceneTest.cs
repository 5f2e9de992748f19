/*
 * Gives each test its own temp folder, passed to EngineHost.Reset on construction and deleted with
 * its contents on Dispose, which xUnit calls after each test; tests run one at a time, as they
 * share static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a clean scene with a fresh prefs folder, as the host starts the game.</summary>
public abstract class SceneTest : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected SceneTest() { EngineHost.Reset(folder); }

    public void Dispose() { if (Directory.Exists(folder)) Directory.Delete(folder, true); }

    protected static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    protected static GameObject Hidden(string name, GameObject parent = null) { var go = Make(name, parent); go.SetActive(false); return go; }

    /// <summary>
    /// Sends OnClick through UICamera.Notify, as a real tap would, so nothing happens when the
    /// button's object is inactive.
    /// </summary>
    protected static void Tap(Component button) => UICamera.Notify(button.gameObject, "OnClick", null);
}
