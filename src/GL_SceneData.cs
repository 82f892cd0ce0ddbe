/*
 * Scene registry singleton: modules grouped by area, props and barriers grouped by type, plus tip
 * objects. AddModule gives each module its index within its area, and GetRowByNumber maps row
 * numbers to areas by hundreds. While playing, DoUpdate ticks a sliding window of activated rows
 * around the current row, plus the ocean. ClearData destroys tips, props and barriers and empties
 * those collections and the modules. The activated-row window is left for RefreshActivateRow(true)
 * to reset.
 */
using System.Collections.Generic;
using UnityEngine;

public class GL_SceneData : Singleton<GL_SceneData>
{

    public Dz_Scene_ControlMode _controlMode;   
    public Dictionary<int, List<GL_Scene_Module>> _sceneModuleDic = new Dictionary<int, List<GL_Scene_Module>>();
    public Dictionary<EPropsType, List<GL_Scene_Props>> _scenePropsDic = new Dictionary<EPropsType, List<GL_Scene_Props>>();
    public Dictionary<EBarrierType, List<GL_Scene_Barrier>> _sceneBarrierDic = new Dictionary<EBarrierType, List<GL_Scene_Barrier>>();

    /// <summary>
    /// Rows that receive DoUpdate, oldest first; RefreshActivateRow appends at the end and trims
    /// from the front.
    /// </summary>
    List<GL_Scene_Row> _curActivateRow = new List<GL_Scene_Row>();

    //提示
    public List<GL_ObjectBase> _tipsList = new List<GL_ObjectBase>();

    public List<Dz_RankTip> _rankTipsList = new List<Dz_RankTip>();


    public void Init()
    {
        // The ocean's BeforeInit runs before the control-mode lookup. If no object is tagged
        // "controlMode", _controlMode keeps its previous value.
        Mono_Singleton<Dz_Scene_Ocean>._instance.BeforeInit();
        var obj = GameObject.FindGameObjectWithTag("controlMode");
        if (obj != null)
        {
            _controlMode = obj.GetComponent<Dz_Scene_ControlMode>();
            _controlMode.Refresh();
        }
    }

    public void ClearData()
    {
     
        // Each module gets ClearData before the module dictionary itself is emptied below.
        foreach (var modules in _sceneModuleDic.Values)
        {
            foreach (var module in modules)
            {
                module.ClearData();
            }
        }
        foreach (var tips in _tipsList)
        {
            tips.Resource_Destory();
        }
        _tipsList.Clear();

        foreach (var tips in _rankTipsList)
        {
            tips.Resource_Destory();
        }
        _rankTipsList.Clear();
        _sceneModuleDic.Clear();
        ClearPropsAndBarrier();
    }

    public void ClearPropsAndBarrier()
    {
        foreach (var list in _scenePropsDic.Values)
        {
            foreach (var props in list)
            {
                props.Resource_Destory();
            }
        }
        _scenePropsDic.Clear();

        foreach (var list in _sceneBarrierDic.Values)
        {
            foreach (var barrier in list)
            {
                barrier.Resource_Destory();
            }
        }
        _sceneBarrierDic.Clear();
    }

    /// <summary>
    /// A null list stored under an area is replaced with a new one.
    /// </summary>
    public void AddModule(int area, int rowNum, GL_Scene_Module module)
    {
        if (_sceneModuleDic.ContainsKey(area))
        {
            List<GL_Scene_Module> list = _sceneModuleDic[area];
            if (list == null)
            {
                list = new List<GL_Scene_Module>();
            }
            list.Add(module);
            _sceneModuleDic[area] = list;
        }
        else
        {
            List<GL_Scene_Module> list = new List<GL_Scene_Module>();
            list.Add(module);
            _sceneModuleDic.Add(area, list);
        }
        // The index passed to module.Init is the module's position in its area list, so the third
        // module added to area 2 gets index 2.
        module.Init(rowNum, area, _sceneModuleDic[area].Count - 1);
    }

    public void RefreshGoldModule()
    {
        // Stops at the first key above 3 in the dictionary's enumeration order, so no area after
        // that key is visited.
        foreach (var area in _sceneModuleDic.Keys)
        {
            if (area > 3)
                break;
            foreach (var module in _sceneModuleDic[area])
            {
                foreach (var row_info in module._rowInfos)
                {
                    // Each row's barrier is destroyed and cleared, and its resources are refreshed
                    // with the gold-mode data. Every non-null step has its props cleared and then
                    // refreshed as Gem.
                    if (row_info._barrier)
                    {
                        row_info._barrier.Resource_Destory();
                    }
                    row_info._barrier = null;
                    row_info.RefreshResources(Mono_Singleton<GL_Scene_Refresh>._instance._goldModeResourcesData);
                    foreach (var step_info in row_info._stepInfos)
                    {
                        if (step_info == null)
                            continue;
                        step_info.SetProps(null);
                        Mono_Singleton<GL_Scene_Refresh>._instance.StepRefreshProps(step_info, EPropsType.Gem);
                    }
                }

            }
        }
    }

    public void AddProps(GL_Scene_Props props)
    {
        // Groups props by their type, replacing a null list if one is stored.
        if (_scenePropsDic.ContainsKey(props._propsType))
        {
            List<GL_Scene_Props> list = _scenePropsDic[props._propsType];
            if (list == null)
            {
                list = new List<GL_Scene_Props>();
            }

            list.Add(props);
            _scenePropsDic[props._propsType] = list;
        }
        else
        {
            List<GL_Scene_Props> list = new List<GL_Scene_Props>();
            list.Add(props);
            _scenePropsDic.Add(props._propsType, list);
        }
    }

    public void AddBarrier(GL_Scene_Barrier barrier)
    {
        // Groups barriers by their type, replacing a null list if one is stored.
        if (_sceneBarrierDic.ContainsKey(barrier._barrierType))
        {
            List<GL_Scene_Barrier> list = _sceneBarrierDic[barrier._barrierType];
            if (list == null)
            {
                list = new List<GL_Scene_Barrier>();
            }
            list.Add(barrier);
            _sceneBarrierDic[barrier._barrierType] = list;
        }
        else
        {
            List<GL_Scene_Barrier> list = new List<GL_Scene_Barrier>();
            list.Add(barrier);
            _sceneBarrierDic.Add(barrier._barrierType, list);
        }
    }

    /// <summary>
    /// 刷新激活的行（初始化场景使用）
    /// </summary>

    public void RefreshActivateRow(bool isFirst = false)
    {
        // The first call rebuilds the window. With current row 20 it activates rows 17 through 27,
        // skipping numbers of 1 or below and rows not found. Later calls slide the window by one.
        if (isFirst)
        {
            if (_curActivateRow.Count != 0)
            {
                foreach (var item in _curActivateRow)
                {
                    item.ActivateRow(false);
                }
                _curActivateRow.Clear();
            }
            int rownum = Singleton<GL_CoreData>._instance._curGameData._rowNum;
            int LowRow = rownum - 3;
            int HighRow = rownum + 7;
            for (int i = LowRow; i <= HighRow; i++)
            {
                if (i > 1) {
                    GL_Scene_Row row = GetRowByNumber(i);
                    if (null != row)
                    {
                        row.ActivateRow(true);
                        _curActivateRow.Add(row);
                    }
                }
            }

        }
        else
        {
            // When more than 10 rows are held, the oldest is deactivated and removed, then row
            // current+7 is appended; current 21 appends 28.
            if (_curActivateRow.Count > 10)
            {
                _curActivateRow[0].ActivateRow(false);
                _curActivateRow.RemoveAt(0);
            }
            int rownum = Singleton<GL_CoreData>._instance._curGameData._rowNum + 7;
            GL_Scene_Row row = GetRowByNumber(rownum);
            if (null != row)
            {
                row.ActivateRow(true);
                _curActivateRow.Add(row);
            }
        }
    }

    public void DoUpdate(float dt)
    {
        // Rows and the ocean are ticked only while the game state is Playing.
        if (Mono_Singleton<GL_Game>._instance.GameState == EGameState.Playing)
        {
            foreach (var item in _curActivateRow)
            {
                if (item != null)
                {
                    item.DoUpdate(dt);
                }
            }
            Mono_Singleton<Dz_Scene_Ocean>._instance.DoUpdate(dt);
        }
    }

    public GL_Scene_Row GetRowByNumber(int rowNum)
    {
        GL_Scene_Row row = null;
        // The area is the row number divided by 100, so row 250 is in area 2. The modules of the
        // preceding area are searched next, so a row held by an area-1 module is still found.
        int area = rowNum / 100;
       
        if (_sceneModuleDic.ContainsKey(area))
        {
            foreach (var module in _sceneModuleDic[area])
            {
                row = module.GetRowInfoByRowNum(rowNum);
                if (row != null)
                    break;
            }
        }


        if (row == null && _sceneModuleDic.ContainsKey(area-1))
        {
            foreach (var module in _sceneModuleDic[area-1])
            {
                row = module.GetRowInfoByRowNum(rowNum);
                if (row != null)
                    break;
            }
        }
        return row;
    }
}
