using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace DataModule
{
    /// <summary>
    /// The game's tables, read once from the data files under Resources/Data.
    /// </summary>
    public class DataModuleManager : Singleton<DataModuleManager>
    {
        public Dictionary<int, TableBoxData> TableBoxData_Dictionary = Load<TableBoxData>("TableBoxData");
        public Dictionary<int, TableBoxRefreshData> TableBoxRefreshData_Dictionary = Load<TableBoxRefreshData>("TableBoxRefreshData");

        static Dictionary<int, T> Load<T>(string name)
        {
            return JsonConvert.DeserializeObject<Dictionary<int, T>>(Resources.Load<TextAsset>("Data/" + name).text);
        }
    }

    public class TableBoxData
    {
        /// <summary>
        /// Text ids of the box's name and description.
        /// </summary>
        public int Name;
        public int Description;
        /// <summary>
        /// Minutes.
        /// </summary>
        public float OpenTime;
        /// <summary>
        /// "type,value,weight;" for each reward.
        /// </summary>
        public string Rewards;
    }

    public class TableBoxRefreshData
    {
        public string RefreshRules;
    }
}
