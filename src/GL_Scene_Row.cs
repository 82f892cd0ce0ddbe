/*
 * A row of track that can be shown or hidden. Each frame it steps its barrier and its steps'
 * props, and it can be given a random barrier from a resources list.
 */
using System.Collections.Generic;
using UnityEngine;

public class GL_Scene_Row : GL_ObjectBase
{
    public int _rowNum;
    public GL_Scene_Barrier _barrier;
    public List<GL_Scene_Step> _stepInfos = new List<GL_Scene_Step>();

    public void ActivateRow(bool isActivate)
    {
        gameObject.SetActive(isActivate);
    }

    public override bool DoUpdate(float dt)
    {
        if (_barrier)
        {
            _barrier.DoUpdate(dt);
        }
        foreach (var step in _stepInfos)
        {
            if (step != null && step._props)
            {
                step._props.DoUpdate(dt);
            }
        }
        // Always reports true, as the base class does.
        return true;
    }

    /// <summary>
    /// Puts a barrier of one of the types the data lists on the row, or none when it lists none.
    /// </summary>
    public void RefreshResources(SResourcesData data)
    {
        // An empty list leaves any barrier already on the row as it is.
        if (data._barrierTypes.Count == 0)
        {
            return;
        }
        _barrier = new GameObject("Barrier").AddComponent<GL_Scene_Barrier>();
        // Random.Range excludes its upper bound, so every listed type can be picked: with two
        // types, the index is 0 or 1.
        _barrier._barrierType = data._barrierTypes[Random.Range(0, data._barrierTypes.Count)];
        _barrier.transform.SetParent(transform);
        Singleton<GL_SceneData>._instance.AddBarrier(_barrier);
    }
}

public class SResourcesData
{
    public List<EBarrierType> _barrierTypes = new List<EBarrierType>();
}
