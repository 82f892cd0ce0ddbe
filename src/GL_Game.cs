/*
 * Reads the saved character, sets up the boxes from its box list, sets up the scene, and marks the
 * game Playing. Each frame it steps input, then scene data, then boxes, with the frame time. The
 * read must come first, or the boxes would load from the empty default list.
 */
using UnityEngine;

public enum EGameState { None, Playing }

/// <summary>
/// The game's start, and each frame's update of its systems.
/// </summary>
public class GL_Game : Mono_Singleton<GL_Game>
{
    public EGameState GameState;

    void Start()
    {
        GL_CoreData coreData = Singleton<GL_CoreData>._instance;
        coreData.ReadData_Character();
        Mono_Singleton<GL_BoxSystem>._instance.Init();
        Mono_Singleton<GL_BoxSystem>._instance.LoadBoxSimpleData(coreData._archivedData_Character._boxList);
        Singleton<GL_SceneData>._instance.Init();
        Singleton<GL_SceneData>._instance.RefreshActivateRow(true);
        GameState = EGameState.Playing;
    }

    void Update()
    {
        GetComponent<GL_Input>().DoUpdate();
        Singleton<GL_SceneData>._instance.DoUpdate(Time.deltaTime);
        Mono_Singleton<GL_BoxSystem>._instance.DoUpdate(Time.deltaTime);
    }
}
