/*
 * Exercises the scene data singleton. It covers registering modules by area and start row, finding
 * rows by their global number, the moving window of active rows, frame updates, clearing, and the
 * gold-mode refill. Modules are built by hand in the shape of a prefab. RefreshActivateRow reads
 * the current row number from GL_CoreData to decide which rows are shown. GL_Game's state controls
 * whether DoUpdate reaches props, and the ocean and refresh systems are reached through
 * Mono_Singleton.
 */
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
    /// <summary>
    /// Read again on each access, so it follows the instance that Restart replaces before each
    /// test.
    /// </summary>
    GL_SceneData Scene => Singleton<GL_SceneData>._instance;

    /// <summary>Counts the time it is updated with, standing on a step.</summary>
    class ProbeProps : GL_Scene_Props
    {
        public float _time;
        public override bool DoUpdate(float dt)
        {
            // Adding up every dt lets a test see whether the scene updated this prop, and by how
            // much.
            _time += dt;
            return true;
        }
    }

    /// <summary>A module as its prefab would hold it: rows of two steps and an empty step entry.</summary>
    static GL_Scene_Module Module(int rows)
    {
        GL_Scene_Module module = new GameObject("Module").AddComponent<GL_Scene_Module>();
        for (int i = 0; i < rows; ++i)
        {
            GL_Scene_Row row = new GameObject("Row").AddComponent<GL_Scene_Row>();
            row.transform.SetParent(module.transform);
            // Rows start inactive, so only RefreshActivateRow decides which rows are shown.
            row.ActivateRow(false);
            for (int j = 0; j < 2; ++j)
            {
                GL_Scene_Step step = new GameObject("Step").AddComponent<GL_Scene_Step>();
                step.transform.SetParent(row.transform);
                row._stepInfos.Add(step);
            }
            // The trailing null stands for the empty step slot the prefab holds, so code that
            // walks the steps has to tolerate it.
            row._stepInfos.Add(null);
            module._rowInfos.Add(row);
        }
        return module;
    }

    /// <summary>
    /// Resource data naming a single barrier type, used with RefreshResources or as the gold-mode
    /// data.
    /// </summary>
    static SResourcesData Barriers(EBarrierType type)
    {
        SResourcesData data = new SResourcesData();
        data._barrierTypes.Add(type);
        return data;
    }

    [Fact]
    public void Modules_GetIndexAndRowNumbers_RowsFoundInOwnAreaThenTheAreaBelow()
    {
        GL_Scene_Module first = Module(10), second = Module(10), upper = Module(10);
        // The arguments are area, first row number and module. Here second covers rows 10 to 19,
        // and upper covers rows 195 to 204.
        Scene.AddModule(0, 0, first);
        Scene.AddModule(0, 10, second);
        Scene.AddModule(1, 195, upper);
        // The second module added gets index 1.
        Assert.Equal(1, second._index);
        // Row 15 minus second's start of 10 gives its row 5. For upper, 197 − 195 = 2 and 203 −
        // 195 = 8. No area 0 module covers row 20, so that lookup is null.
        Assert.Same(second._rowInfos[5], Scene.GetRowByNumber(15));
        Assert.Same(upper._rowInfos[2], Scene.GetRowByNumber(197));
        Assert.Same(upper._rowInfos[8], Scene.GetRowByNumber(203));
        Assert.Null(Scene.GetRowByNumber(20));
    }

    [Fact]
    public void ActiveRows_FirstWindowAboveRowOne_ThenDropOldestPastTen()
    {
        GL_Scene_Module module = Module(20);
        Scene.AddModule(0, 0, module);
        Singleton<GL_CoreData>._instance._curGameData._rowNum = 4;
        // With the current row at 4, the forced refresh turns on rows 2 to 11 and leaves the
        // others off.
        Scene.RefreshActivateRow(true);
        for (int i = 0; i < 20; ++i)
        {
            Assert.Equal(i >= 2 && i <= 11, module._rowInfos[i].gameObject.activeSelf);
        }

        Singleton<GL_CoreData>._instance._curGameData._rowNum = 5;
        // Moving to row 5 adds row 12 and keeps row 2. Moving to row 6 adds row 13 and drops row
        // 2.
        Scene.RefreshActivateRow();
        Assert.True(module._rowInfos[2].gameObject.activeSelf);
        Assert.True(module._rowInfos[12].gameObject.activeSelf);
        Singleton<GL_CoreData>._instance._curGameData._rowNum = 6;
        Scene.RefreshActivateRow();
        Assert.False(module._rowInfos[2].gameObject.activeSelf);
        Assert.True(module._rowInfos[13].gameObject.activeSelf);
    }

    [Fact]
    public void DoUpdate_ReachesActiveRowsAndOcean_OnlyWhilePlaying()
    {
        GL_Scene_Module module = Module(20);
        Scene.AddModule(0, 0, module);
        ProbeProps active = new GameObject("Probe").AddComponent<ProbeProps>();
        ProbeProps inactive = new GameObject("Probe").AddComponent<ProbeProps>();
        module._rowInfos[5]._stepInfos[0].SetProps(active);
        module._rowInfos[15]._stepInfos[0].SetProps(inactive);
        Scene.RefreshActivateRow(true);

        // The game is not yet Playing, so the update does not reach the prop.
        Scene.DoUpdate(1);
        Assert.Equal(0, active._time);
        Mono_Singleton<GL_Game>._instance.GameState = EGameState.Playing;
        Scene.DoUpdate(1);
        // Once Playing, a 1-second update reaches the prop in active row 5 but not the one in row
        // 15, which is off. It also moves the ocean's wave offset by the same dt.
        Assert.Equal(1, active._time);
        Assert.Equal(0, inactive._time);
        Assert.Equal(1, Mono_Singleton<Dz_Scene_Ocean>._instance._waveOffset);
    }

    [Fact]
    public void ClearData_LeavesNoModuleTipPropOrBarrier()
    {
        GL_Scene_Module module = Module(3);
        Scene.AddModule(0, 0, module);
        // Each registry gets an entry: a barrier through a row, a prop through the refresh system,
        // and a loose prop, loose barrier and both kinds of tip added directly.
        module._rowInfos[0].RefreshResources(Barriers(EBarrierType.Reef));
        Mono_Singleton<GL_Scene_Refresh>._instance.StepRefreshProps(module._rowInfos[1]._stepInfos[1], EPropsType.Gem);
        Scene.AddProps(new GameObject("Loose").AddComponent<GL_Scene_Props>());
        Scene.AddBarrier(new GameObject("Loose").AddComponent<GL_Scene_Barrier>());
        Scene._tipsList.Add(new GameObject("Tip").AddComponent<Dz_RowNumTip>());
        Scene._rankTipsList.Add(new GameObject("Rank").AddComponent<Dz_RankTip>());

        Scene.ClearData();
        // After ClearData, no GameObject with a GL_ObjectBase component is left in the scene, and
        // every registry is empty.
        Assert.DoesNotContain(GameObject._scene, go => go.GetComponent<GL_ObjectBase>() != null);
        Assert.Empty(Scene._sceneModuleDic);
        Assert.Empty(Scene._scenePropsDic);
        Assert.Empty(Scene._sceneBarrierDic);
        Assert.Empty(Scene._tipsList);
        Assert.Empty(Scene._rankTipsList);
    }

    [Fact]
    public void GoldMode_RefillsRowsOfAreasUpToThree_WithGemsOnEveryStep()
    {
        // Only the area 0 module is refilled. The area 5 module is skipped, and so is the area 2
        // module, which was added after it.
        GL_Scene_Module gold = Module(2), skippedHigh = Module(2), skippedAfter = Module(2);
        Scene.AddModule(0, 0, gold);
        Scene.AddModule(5, 500, skippedHigh);
        Scene.AddModule(2, 200, skippedAfter);
        foreach (var module in new[] { gold, skippedHigh, skippedAfter })
        {
            module._rowInfos[0].RefreshResources(Barriers(EBarrierType.Reef));
        }
        GL_Scene_Barrier oldBarrier = gold._rowInfos[0]._barrier;
        // The gold-mode data names Buoy, so every refilled row should end up with a Buoy barrier.
        Mono_Singleton<GL_Scene_Refresh>._instance._goldModeResourcesData = Barriers(EBarrierType.Buoy);

        Scene.RefreshGoldModule();
        // Unity's Object converts to false once it has been destroyed, so this shows the old Reef
        // barrier was removed rather than reused.
        Assert.False(oldBarrier);
        foreach (var row in gold._rowInfos)
        {
            Assert.Equal(EBarrierType.Buoy, row._barrier._barrierType);
            Assert.Equal(EPropsType.Gem, row._stepInfos[0]._props._propsType);
            Assert.Equal(EPropsType.Gem, row._stepInfos[1]._props._propsType);
        }
        // Two rows with two steps each give four gems. The null step entry adds none.
        Assert.Equal(4, Scene._scenePropsDic[EPropsType.Gem].Count);
        Assert.Equal(EBarrierType.Reef, skippedAfter._rowInfos[0]._barrier._barrierType);
        Assert.Null(skippedAfter._rowInfos[1]._stepInfos[0]._props);
        Assert.Null(skippedHigh._rowInfos[1]._stepInfos[0]._props);
    }
}
