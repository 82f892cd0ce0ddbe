/*
 * Gives skin data for trails, decorations and heroes by id. Each result is a sprite loaded from a
 * Skin/ path built from the kind and id, plus whether the saved character owns that id. Unlocking
 * adds the id to the matching list in the shared character data, and writes the save file only
 * when asked, so a caller can unlock several ids and save once.
 */
using System.Collections.Generic;
using UnityEngine;

public class SSkinData
{
    public Sprite _sprite;
    public bool _isUnlock;
}

/// <summary>
/// Skins, owned as the saved character records them.
/// </summary>
public class GL_SkinManager : Singleton<GL_SkinManager>
{
    SArchivedData_Character Character
    {
        get { return Singleton<GL_CoreData>._instance._archivedData_Character; }
    }

    public SSkinData GetTrailData(int id)
    {
        // Example: id 3 loads Skin/Trail_3 and is marked unlocked only if 3 is in _unlockTrails.
        return GetSkinData("Skin/Trail_" + id, Character._unlockTrails.Contains(id));
    }

    public SSkinData GetDecorateData(int id)
    {
        return GetSkinData("Skin/Decorate_" + id, Character._unlockDecorates.Contains(id));
    }

    public SSkinData GetHeroData(int id)
    {
        return GetSkinData("Skin/Hero_" + id, Character._unlockHeroes.Contains(id));
    }

    public void UnlockTrail(int id, bool isSave)
    {
        Unlock(Character._unlockTrails, id, isSave);
    }

    public void UnlockDecorate(int id, bool isSave)
    {
        Unlock(Character._unlockDecorates, id, isSave);
    }

    public void UnlockHero(int id, bool isSave)
    {
        Unlock(Character._unlockHeroes, id, isSave);
    }

    SSkinData GetSkinData(string spritePath, bool isUnlock)
    {
        SSkinData data = new SSkinData();
        data._sprite = Resources.Load<Sprite>(spritePath);
        data._isUnlock = isUnlock;
        return data;
    }

    void Unlock(List<int> owned, int id, bool isSave)
    {
        // The check keeps each id once, so unlocking an id already owned changes nothing but the
        // optional save.
        if (!owned.Contains(id))
        {
            owned.Add(id);
        }
        if (isSave)
        {
            Singleton<GL_CoreData>._instance.SaveData_Character();
        }
    }
}
