using UnityEngine;

/// <summary>
/// The level's saved state: the records of its level objects, kept under "World" and the level
/// number.
/// </summary>
public class World {

    public void SaveLvl()
    {
        string data = string.Empty;
        foreach (LevelObject obj in Object.FindObjectsOfType<LevelObject>())
        {
            data += obj.Serialize();
        }
        PlayerPrefs.SetString("World" + GameManager.LvlNumber, data);
        PlayerPrefs.Save();
    }
}
