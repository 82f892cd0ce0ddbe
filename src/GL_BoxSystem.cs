/*
 * Manages reward boxes from parsed table data to settlement. Table rows become per-quality
 * weighted reward lists and refresh rules, saved boxes are rebuilt on load, and game settlement
 * creates new boxes. Each GL_Box wraps a saved record and moves from Opening to CanOpen by a
 * countdown. The countdown is built from the saved start time and the table open time. The UI_
 * methods let the UI start, ad-skip, open and settle a box. Opening rolls a weighted reward;
 * settling grants it or pays compensation, then deletes the box. Box state changes save character
 * data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GL_Box
{
    /// <summary>
    /// All of the box's state lives here. The BoxState and BoxType properties read and write it
    /// directly.
    /// </summary>
    public SBoxSimpleData _boxSimpleData;
    /// <summary>
    /// Open duration in seconds: the table _openTime times 60, so 5 gives 300. It stays 0 for a
    /// first box that starts as CanOpen.
    /// </summary>
    double _openTotalTime;
    /// <summary>
    /// Seconds left, recomputed by DoUpdate while Opening and floored at 0.
    /// </summary>
    public int _uiShowTime;
    //宝箱奖励信息
    public SBoxRewardData _boxReward;

    public int _boxName;
    public int _boxDescription;

    /// <summary>
    /// _boxSimpleData must be assigned before the BoxType and BoxState setters run, because they
    /// dereference it. The first box ever from game settlement starts as CanOpen and clears the
    /// flag. Any other box starts Opening, and that setter stamps the start time and saves.
    /// </summary>
    public void CreateInit(SBoxSimpleData data, ERewardSource source)
    {
        _boxSimpleData = data;
        BoxType = data._boxType;
        STableBoxSimpleData boxData = Mono_Singleton<GL_BoxSystem>._instance.GetBoxData(BoxType);

        if (Singleton<GL_CoreData>._instance._archivedData_Character._isFirstBox && source == ERewardSource.GameSettlement)
        {
            BoxState = EBoxState.CanOpen;
            Singleton<GL_CoreData>._instance._archivedData_Character._isFirstBox = false;
        }
        else
        {
            BoxState = EBoxState.Opening;
            _openTotalTime = boxData._openTime*60;
        }

        
        // Name and description are kept as the ints from the box table, keyed by the quality cast
        // to int.
        var dic = DataModule.DataModuleManager._instance.TableBoxData_Dictionary;
        _boxName = dic[(int)(BoxType)].Name;
        _boxDescription = dic[(int)(BoxType)].Description;

    }

    /// <summary>
    /// Restores a saved box. The state assigned is the saved one, so the BoxState setter sees no
    /// change and neither restamps the start time nor saves. The duration is always recomputed from
    /// the table.
    /// </summary>
    public void ReadDataInit(SBoxSimpleData data)
    {
        _boxSimpleData = data;
        BoxType = data._boxType;
        STableBoxSimpleData boxData = Mono_Singleton<GL_BoxSystem>._instance.GetBoxData(BoxType);
        BoxState = data._boxState;
        _openTotalTime = boxData._openTime * 60;

        var dic = DataModule.DataModuleManager._instance.TableBoxData_Dictionary;
        _boxName = dic[(int)(BoxType)].Name;
        _boxDescription = dic[(int)(BoxType)].Description;
    }

    /// <summary>
    /// Time left = saved start + duration − now. For example, start 1000, duration 300 and now 1250
    /// give 50. The int cast truncates, so a remainder under one second already reads 0; the box
    /// then becomes CanOpen, which saves.
    /// </summary>
    public bool DoUpdate(float dt)
    {
        if (BoxState == EBoxState.Opening)
        {
            var t = Singleton<GL_Time>._instance.CalculateSeconds();
            _uiShowTime = (int)((_boxSimpleData._openTime + _openTotalTime) - t);
            if (_uiShowTime <= 0)
            {
                _uiShowTime = 0;
                BoxState = EBoxState.CanOpen;
            }
        }
        return true;
    }

    /// <summary>
    /// Writes only when the value changes. Entering Opening records the current GL_Time seconds as
    /// the start, and every change saves character data.
    /// </summary>
    public EBoxState BoxState
    {
        set
        {
            if (value != _boxSimpleData._boxState)
            {
                _boxSimpleData._boxState = value;
                if (value == EBoxState.Opening)
                {
                    _boxSimpleData._openTime = Singleton<GL_Time>._instance.CalculateSeconds();
                }
                Singleton<GL_CoreData>._instance.SaveData_Character();
            }
        }
        get
        {
            return _boxSimpleData._boxState;

        }
    }

    /// <summary>
    /// Writes through on change without saving.
    /// </summary>
    public EItemQuality BoxType
    {
        set
        {
            if (value != _boxSimpleData._boxType)
            {
                _boxSimpleData._boxType = value;
            }
        }
        get
        {
            return _boxSimpleData._boxType;
        }
    }
}

public class GL_BoxSystem : Mono_Singleton<GL_BoxSystem>
{
    /// <summary>
    /// Box remembered by UI_AD_UnlockBox for CB_UnlockBox to finish; it is not cleared afterwards.
    /// </summary>
    GL_Box _curADUnlockBox;

    /// <summary>
    /// Capacity read only by GetBoxMaxNumber.
    /// </summary>
    [GL_Name("宝箱携带最大数量")]
    public int _boxMaxNumber = 5;
    public List<GL_Box> _boxList = new List<GL_Box>();

    /// <summary>
    /// Indexed by EItemQuality cast to int. Init stores at most three rows in table enumeration
    /// order, so that order decides which row each quality gets.
    /// </summary>
    List<STableBoxSimpleData> _boxDataList = new List<STableBoxSimpleData>();
    /// <summary>
    /// Refresh rules, each padded or cut to four floats; at most six rows are kept.
    /// </summary>
    List<List<float>> _boxRefreshDataList = new List<List<float>>();

    SBoxFloatingIcon _boxFloatingIcon = new SBoxFloatingIcon();

    public void Init()
    {
        foreach (var item in DataModule.DataModuleManager._instance.TableBoxData_Dictionary.Values)
        {
            STableBoxSimpleData boxData = new STableBoxSimpleData();
            boxData._openTime = item.OpenTime;
            // Rewards are split on ';' into entries, each "type,value,weight" as ints, and empty
            // entries such as after a trailing ';' are skipped. For example, "1,5,10;2,7,30;"
            // gives types [1,2], values [5,7] and weights [10,30].
            string[] strArr1 = item.Rewards.Split(';');
            foreach (var reward in strArr1)
            {
                if(string.Empty == reward)
                {
                    continue;
                }
                string[] strArr2 = reward.Split(',');
                boxData._randomResultTypeList.Add(int.Parse(strArr2[0]));
                boxData._randomResultValueList.Add(int.Parse(strArr2[1]));
                boxData._randomWeightList.Add(int.Parse(strArr2[2]));
            }
            _boxDataList.Add(boxData);
            if (_boxDataList.Count == 3)
            {
                break;
            }
        }

        foreach (var item in DataModule.DataModuleManager._instance.TableBoxRefreshData_Dictionary.Values)
        {
            string[] strArr = item.RefreshRules.Split(',');
            List<float> refreshData = new List<float>();

            // Each rule always yields exactly four values. "1,2.5" becomes [1, 2.5, 0, 0], and
            // values past the fourth are dropped.
            for (int i = 0; i < 4; ++i)
            {
                if(i < strArr.Length)
                {
                    refreshData.Add(float.Parse(strArr[i]));
                }
                else
                {
                    refreshData.Add(0);
                }
            }
            _boxRefreshDataList.Add(refreshData);
            if(_boxRefreshDataList.Count == 6)
            {
                break;
            }
        }


    }
    /// <summary>
    /// Null or empty input leaves the list unchanged. ReadDataInit is used, so loading neither
    /// restamps nor saves.
    /// </summary>
    public void LoadBoxSimpleData(List<SBoxSimpleData> list)
    {
        if (null == list || list.Count == 0)
            return;

        foreach (var item in list)
        {
            GL_Box box = new GL_Box();
            box.ReadDataInit(item);
            _boxList.Add(box);
        }
    }
    
    public void DoUpdate(float dt)
    {
        for (int i = _boxList.Count - 1; i >= 0; --i)
        {
            _boxList[i].DoUpdate(dt);
        }
    }

    /// <summary>
    /// 游戏结算时才应该调用
    /// </summary>
    public void GameSettlement(int boxWoodenNum, int boxSilverNum, int boxGoldNum, ERewardSource source = ERewardSource.GameSettlement)
    {
        // Boxes are created gold first, then silver, then wooden, and each is recorded through
        // ChangeBoxData. The one box that can open immediately (the first from settlement) is
        // therefore a gold box whenever boxGoldNum is above zero.
        GL_Box box = null;
        {
            for (var i = 0; i < boxGoldNum; ++i)
            {
                box = CreateBoxData(EItemQuality.Gold, source);
                if (null == box)
                    return;

                ChangeBoxData(box);
            }

            for (var i = 0; i < boxSilverNum; ++i)
            {
                box = CreateBoxData(EItemQuality.Silver, source);
                if (null == box)
                    return;

                ChangeBoxData(box);
            }

            for (var i = 0; i < boxWoodenNum; ++i)
            {
                box = CreateBoxData(EItemQuality.Wooden, source);
                if (null == box)
                    return;

                ChangeBoxData(box);
            }
        }
    }
    
    /// <summary>
    /// Wraps a fresh save record holding only the quality; CreateInit then sets its state and start
    /// time.
    /// </summary>
    GL_Box CreateBoxData(EItemQuality type, ERewardSource source)
    {
        GL_Box box = new GL_Box();
        SBoxSimpleData boxData = new SBoxSimpleData();
        boxData._boxType = type;
        box.CreateInit(boxData, source);
        return box;
    }

    /// <summary>
    /// Keeps GL_CoreData's record and the local list in step: add on create, remove on delete.
    /// </summary>
    void ChangeBoxData(GL_Box box, bool isDelete=false)
    {
        Singleton<GL_CoreData>._instance.ChangeBoxData(box, isDelete);
        if (!isDelete)
        {
            _boxList.Add(box);
        }
        else
        {
            _boxList.Remove(box);
        }
    }


    /// <summary>
    /// 表数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public STableBoxSimpleData GetBoxData(EItemQuality type)
    {
        // The quality's int value is the list index; an index past the end gives null.
        int index = (int)type;
        if (_boxDataList.Count <= index)
        {
            return null;
        }
        return _boxDataList[index];
    }

    /// <summary>
    /// 表数据
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public List<float> GetBoxRefreshData(int index)
    {
        if (_boxRefreshDataList.Count <= index)
        {
            return null;
        }
        return _boxRefreshDataList[index];
    }

    /// <summary>
    /// Free slots: max 5 with 3 boxes gives 2, and it gives 0 when full or over.
    /// </summary>
    public int GetBoxMaxNumber()
    {
        if (_boxList.Count >= _boxMaxNumber)
        {
            return 0;
        }
        return _boxMaxNumber - _boxList.Count;
    }
    
    /// <summary>
    /// 计算宝箱奖励
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    SBoxRewardData CalculateBoxReward(EItemQuality quality)
    {
        STableBoxSimpleData boxSimpleData = _boxDataList[(int)quality];
        int totalWeight = 0;

        foreach (var item in boxSimpleData._randomWeightList)
        {
            totalWeight += item;
        }

        // The int overload of Random.Range excludes its upper bound, so the roll r runs from 0 to
        // total−1. Walking the weights, the first index where r < weight wins, and each weight
        // passed is subtracted. With weights [10,30,60] and r 45: 45≥10 leaves 35, 35≥30 leaves 5,
        // and 5<60 picks index 2. totalWeight is reused as the chosen index.
        totalWeight = UnityEngine.Random.Range(0, totalWeight);
        for (int i = 0; i < boxSimpleData._randomWeightList.Count; ++i)
        {
            if(totalWeight < boxSimpleData._randomWeightList[i])
            {
                totalWeight = i;
                break;
            }
            totalWeight -= boxSimpleData._randomWeightList[i];
        }


        SBoxRewardData reward = new SBoxRewardData();
        reward._rewardType = (ERewardType)boxSimpleData._randomResultTypeList[totalWeight];
        reward._value = boxSimpleData._randomResultValueList[totalWeight];
        // Trailer, decorate and hero rewards fetch their sprite. A skin that is already unlocked
        // sets compensation 1000, which settlement pays as money instead.
        SSkinData skinData = null;
        if (reward._rewardType == ERewardType.SkinTrailer)
        {
            skinData = Singleton<GL_SkinManager>._instance.GetTrailData(reward._value);
            
        }
        else if(reward._rewardType == ERewardType.SkinDecorate)
        {
            skinData = Singleton<GL_SkinManager>._instance.GetDecorateData(reward._value);
        }
        else if (reward._rewardType == ERewardType.Hero)
        {
            skinData = Singleton<GL_SkinManager>._instance.GetHeroData(reward._value);
        }
        
        if(skinData != null)
        {
            reward._sprite = skinData._sprite;
            if (skinData._isUnlock)
            {
                reward._rewardCompensation = 1000;
            }
        }
        return reward;
    }

    /// <summary>
    /// Only a remembered box still Opening is moved to CanOpen, and that setter saves. The EditRole
    /// UI, if open, is then told to OpenADBox.
    /// </summary>
    public void CB_UnlockBox()
    {
        if(_curADUnlockBox != null && _curADUnlockBox.BoxState == EBoxState.Opening)
        {
            _curADUnlockBox.BoxState = EBoxState.CanOpen;
        }
        UI_Interface_EditRole ui_editRole = SUIFW.UIManager.GetInstance().GetUI("EditRole") as UI_Interface_EditRole;
        if(ui_editRole != null)
        {
            ui_editRole.OpenADBox();
        }
    }

    /// <summary>
    /// Starts the countdown of a NotOpen box. An out-of-range index or any other state does
    /// nothing.
    /// </summary>
    public void UI_UnlockBox(int index)
    {
        if(index>=0 && index < _boxList.Count)
        {
            GL_Box box = _boxList[index];
            if (box.BoxState == EBoxState.NotOpen)
            {
                box.BoxState = EBoxState.Opening;
            }
        }
    }

    /// <summary>
    /// Only a CanOpen box gets a reward, and each call rerolls it and reports an OpenBox task. The
    /// box stays listed until UI_BoxRewardSettlement. Any other case returns null.
    /// </summary>
    public SBoxRewardData UI_OpenBox(int index)
    {
        if (index >= 0 && index < _boxList.Count)
        {
            GL_Box box = _boxList[index];
            if (box.BoxState == EBoxState.CanOpen)
            {
                box._boxReward = CalculateBoxReward(box.BoxType);
                //检查
                Singleton<GL_TaskSystem>._instance.CheckTask(1, ETaskType.OpenBox);
                return box._boxReward;
            }
        }
        return null;
    }

    /// <summary>
    /// Remembers the box and plays the ad; the state change is left to CB_UnlockBox.
    /// </summary>
    public void UI_AD_UnlockBox(int index)
    {
        if(index>=0 && index < _boxList.Count)
        {
            GL_Box box = _boxList[index];
            _curADUnlockBox = box;
            Singleton<GL_AD_Logic>._instance.PlayAD("UnlockSkin");
        }
    }

    /// <summary>
    /// Needs _boxReward from UI_OpenBox. With compensation 0, the trailer, decorate or hero is
    /// unlocked, and other reward types grant nothing here. Otherwise the compensation is added as
    /// money. Either way the box is deleted and character data saved.
    /// </summary>
    public void UI_BoxRewardSettlement(GL_Box box)
    {
        if(box._boxReward._rewardCompensation == 0)
        {
            if (box._boxReward._rewardType == ERewardType.SkinTrailer)
            {
                Singleton<GL_SkinManager>._instance.UnlockTrail(box._boxReward._value, true);
            }
            else if (box._boxReward._rewardType == ERewardType.SkinDecorate)
            {
                Singleton<GL_SkinManager>._instance.UnlockDecorate(box._boxReward._value, true);
            }
            else if (box._boxReward._rewardType == ERewardType.Hero)
            {
                Singleton<GL_SkinManager>._instance.UnlockHero(box._boxReward._value, true);
            }
        }
        else
        {
            Singleton<GL_CoreData>._instance.AddMoney(
                box._boxReward._rewardCompensation);
        }

        ChangeBoxData(box, true);
        Singleton<GL_CoreData>._instance.SaveData_Character();
    }
    
    /// <summary>
    /// Picks one icon state by priority: None with no boxes, then CanOpen if any box can open, then
    /// the Opening box with the least time left, then NotOpen. It returns null if nothing matches.
    /// The same instance is mutated and returned each time.
    /// </summary>
    public SBoxFloatingIcon UI_BoxFloatingIcon()
    {
        if (_boxList.Count == 0)
        {
            _boxFloatingIcon._boxState = EBoxState.None;
            return _boxFloatingIcon;
        }

        foreach (var item in _boxList)
        {
            if(item.BoxState == EBoxState.CanOpen)
            {
                _boxFloatingIcon._boxState = EBoxState.CanOpen;
                return _boxFloatingIcon;
            }
        }

        _boxFloatingIcon._box = null;
        foreach (var item in _boxList)
        {
            if (item.BoxState == EBoxState.Opening)
            {
                _boxFloatingIcon._boxState = EBoxState.Opening;
                if (_boxFloatingIcon._box == null)
                {
                    _boxFloatingIcon._box = item;
                }
                else if(_boxFloatingIcon._box._uiShowTime > item._uiShowTime)
                {
                    _boxFloatingIcon._box = item;
                }
            }
        }
        if(_boxFloatingIcon._box != null)
        {
            return _boxFloatingIcon;
        }

        foreach (var item in _boxList)
        {
            if (item.BoxState == EBoxState.NotOpen)
            {
                _boxFloatingIcon._boxState = EBoxState.NotOpen;
                return _boxFloatingIcon;
            }
        }
        return null;
    }
}


/// <summary>
/// Serializable per-box record; _openTime is the GL_Time seconds stamp taken when Opening began.
/// </summary>
[Serializable]
public class SBoxSimpleData
{
    public EItemQuality _boxType;
    public EBoxState _boxState;
    public double _openTime;
}

/// <summary>
/// One parsed table row; the three lists are parallel, one entry per reward option.
/// </summary>
public class STableBoxSimpleData
{
    
    public float _openTime;
    public List<int> _randomResultTypeList = new List<int>();
    public List<int> _randomResultValueList = new List<int>();
    public List<int> _randomWeightList = new List<int>();
}

public class SBoxRewardData
{
    public ERewardType _rewardType;
    public int _value;

    public EItemQuality _boxType;
    public GL_Box _box;

    public Sprite _sprite;
    /// <summary>
    /// 0 means grant the reward itself; nonzero is money paid instead.
    /// </summary>
    public int _rewardCompensation;
}

public class SBoxFloatingIcon
{
    public EBoxState _boxState;
    /// <summary>
    /// Assigned only on the Opening path of UI_BoxFloatingIcon.
    /// </summary>
    public GL_Box _box;
}
