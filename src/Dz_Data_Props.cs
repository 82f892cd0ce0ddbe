/*
 * Keeps an inspector-edited list of props, each with a table of per-level values and costs. It
 * answers lookups by prop type and level. Both level lookups go through the same linear type
 * search and return -1 on a miss.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class Dz_Data_Props : Mono_Singleton<Dz_Data_Props>
{
    [Header("道具数据")]
    public List<Prop_Data> list = new List<Prop_Data>(7);


    /// <summary>
    /// Returns the first entry whose type matches, so a later entry with the same type is never
    /// reached. Returns null when no entry matches.
    /// </summary>
    public Prop_Data GetPropData(EPropsType type)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].type == type)
            {
                return list[i];
            }
        }
        return null;
    }

    public int GetPropValueByLv(EPropsType type,int lv)
    {
        Prop_Data propData = GetPropData(type);
        // lv is used directly as the row index, so level 0 is the first row. An unknown type, or a
        // level at or past the row count, gives -1.
        if (propData!=null && lv< propData.lvUp_datas.Count)
        {
            return propData.lvUp_datas[lv].value;
        }
        return -1;
    }

    public int GetPropCostByLv(EPropsType type, int lv)
    {
        Prop_Data propData = GetPropData(type);
        if (propData != null && lv < propData.lvUp_datas.Count)
        {
            return propData.lvUp_datas[lv].cost;
        }
        return -1;
    }

}




[Serializable]
public class Prop_Data
{
    [GL_Name("道具名")]
    public string _name;
    [GL_Name("类型")]
    public EPropsType type;
    [Header("升级数值")]
    public List<LvUp_Data> lvUp_datas = new List<LvUp_Data>();
}

[Serializable]
public class LvUp_Data
{
    [GL_Name("等级")]
    public string _name;
    [GL_Name("数值(int)")]
    public int value;
    [GL_Name("升级花费")]
    public int cost;
}
