/*
 * Spawns a prop on a step: a new object named after the type, parented to the step and set as its
 * prop, which destroys any old prop. The new prop is then registered with the scene data.
 */
using UnityEngine;

public class GL_Scene_Refresh : Mono_Singleton<GL_Scene_Refresh>
{
    /// <summary>
    /// What gold mode refills rows from.
    /// </summary>
    public SResourcesData _goldModeResourcesData = new SResourcesData();

    public void StepRefreshProps(GL_Scene_Step step, EPropsType type)
    {
        GL_Scene_Props props = new GameObject(type.ToString()).AddComponent<GL_Scene_Props>();
        props._propsType = type;
        props.transform.SetParent(step.transform);
        step.SetProps(props);
        Singleton<GL_SceneData>._instance.AddProps(props);
    }
}
