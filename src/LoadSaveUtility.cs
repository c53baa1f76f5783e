using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Keeps the one GameSave as a BinaryFormatter file in the persistent data folder.
/// </summary>
public static class LoadSaveUtility
{
    private const string saveFileName = "gamesave.dat";

    private static string savePath
    {
        get { return Path.Combine(Application.persistentDataPath, saveFileName); }
    }

    public static void Save(GameSave saveToWrite)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        using (FileStream file = File.Create(savePath))
        {
            formatter.Serialize(file, saveToWrite);
        }
    }

    /// <summary>
    /// Returns null when there is no save yet.
    /// </summary>
    public static GameSave Load()
    {
        if (!File.Exists(savePath))
        {
            return null;
        }
        BinaryFormatter formatter = new BinaryFormatter();
        using (FileStream file = File.OpenRead(savePath))
        {
            return (GameSave)formatter.Deserialize(file);
        }
    }

    public static void DeleteSave()
    {
        File.Delete(savePath);
    }
}
