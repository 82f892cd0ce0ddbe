/*
 * Holds the player's saved character and the current run's data in one shared instance, and keeps
 * the character as JSON in Character.json under the persistent data path. ReadData_Character must
 * run before the saved lists are used. Each change made through ChangeBoxData or AddMoney rewrites
 * the whole file straight away.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public class GL_CoreData : Singleton<GL_CoreData>
{
    public CONTROLMODE _inputType = CONTROLMODE.Touch;
    public SCurGameData _curGameData = new SCurGameData();
    public SArchivedData_Character _archivedData_Character = new SArchivedData_Character();

    string CharacterPath
    {
        get { return Path.Combine(Application.persistentDataPath, "Character.json"); }
    }

    /// <summary>
    /// Restores the saved character, or starts a new player when there is no save file.
    /// </summary>
    public void ReadData_Character()
    {
        // With no file, a fresh character is made: _isFirstBox true, no money, empty lists.
        _archivedData_Character = File.Exists(CharacterPath)
            ? JsonConvert.DeserializeObject<SArchivedData_Character>(File.ReadAllText(CharacterPath))
            : new SArchivedData_Character();
    }

    public void SaveData_Character()
    {
        File.WriteAllText(CharacterPath, JsonConvert.SerializeObject(_archivedData_Character));
    }

    public void ChangeBoxData(GL_Box box, bool isDelete)
    {
        if (isDelete)
        {
            // Remove drops the first matching entry and does nothing when none matches; the file
            // is rewritten either way.
            _archivedData_Character._boxList.Remove(box._boxSimpleData);
        }
        else
        {
            _archivedData_Character._boxList.Add(box._boxSimpleData);
        }
        SaveData_Character();
    }

    public void AddMoney(int num)
    {
        _archivedData_Character._money += num;
        SaveData_Character();
    }
}

public class SArchivedData_Character
{
    /// <summary>
    /// A new character starts with this true; on load, the saved value replaces it.
    /// </summary>
    public bool _isFirstBox = true;
    public int _money;
    public List<SBoxSimpleData> _boxList = new List<SBoxSimpleData>();
    public List<int> _unlockTrails = new List<int>();
    public List<int> _unlockDecorates = new List<int>();
    public List<int> _unlockHeroes = new List<int>();
}

public class SCurGameData
{
    /// <summary>
    /// The row the player is on.
    /// </summary>
    public int _rowNum;
}
