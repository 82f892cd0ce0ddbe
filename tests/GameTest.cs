using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The game's singletons are shared: tests run one at a time, each from a clean state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Restart();
        EventSystem.current._pointerOver = null;
    }

    /// <summary>A new run of the game on the same save folder: an empty scene and new systems.</summary>
    protected static void Restart()
    {
        foreach (var go in GameObject._scene.ToArray())
        {
            Object.Destroy(go);
        }
        Singleton<GL_CoreData>._instance = new GL_CoreData();
        Singleton<GL_SceneData>._instance = new GL_SceneData();
        Singleton<GL_TaskSystem>._instance = new GL_TaskSystem();
    }

    /// <summary>Starts the scene as the example host does: the first frame runs Start.</summary>
    protected static void StartGame()
    {
        Host.Build();
        Host.Frame("");
    }

    protected static GL_BoxSystem Boxes => Mono_Singleton<GL_BoxSystem>._instance;

    protected static SArchivedData_Character Character => Singleton<GL_CoreData>._instance._archivedData_Character;
}
