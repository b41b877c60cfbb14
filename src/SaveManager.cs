using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The Switch save store. Values are kept in a SaveData in memory, and Save writes them to a file
/// under Application.persistentDataPath. The first read or write loads that file if it exists.
/// A null key is the empty key, as PlayerPrefs takes it (SaveGame writes the empty slots of savedItems).
/// </summary>
public static class SaveManager
{
    private const string FileName = "SaveData.json";
    private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };
    private static SaveData _data;

    /// <summary>
    /// Returns 0 for a missing key.
    /// </summary>
    public static int GetInt(string key)
    {
        return GetInt(key, 0);
    }

    public static int GetInt(string key, int defaultValue)
    {
        int value;
        return Data.SavedInt.TryGetValue(key ?? "", out value) ? value : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        Data.SavedInt[key ?? ""] = value;
    }

    public static float GetFloat(string key, float defaultValue)
    {
        float value;
        return Data.SavedFloat.TryGetValue(key ?? "", out value) ? value : defaultValue;
    }

    public static void SetFloat(string key, float value)
    {
        Data.SavedFloat[key ?? ""] = value;
    }

    public static string GetString(string key, string defaultValue)
    {
        string value;
        return Data.SavedString.TryGetValue(key ?? "", out value) ? value : defaultValue;
    }

    public static void SetString(string key, string value)
    {
        Data.SavedString[key ?? ""] = value;
    }

    /// <summary>
    /// Empties the store in memory. The file keeps the old values until the next Save.
    /// </summary>
    public static void DeleteAll()
    {
        _data = new SaveData();
    }

    /// <summary>
    /// Writes every value to the file, replacing what it held.
    /// </summary>
    public static void Save()
    {
        string path = FilePath();
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        File.WriteAllText(path, JsonSerializer.Serialize(Data, Options));
    }

    /// <summary>
    /// Drops the values in memory without saving, so the next read or write loads the file again,
    /// as a new start of the game would.
    /// </summary>
    public static void Unload()
    {
        _data = null;
    }

    private static SaveData Data
    {
        get
        {
            if (_data == null)
            {
                _data = Load();
            }
            return _data;
        }
    }

    private static string FilePath()
    {
        return Path.Combine(Application.persistentDataPath, FileName);
    }

    /// <summary>
    /// A missing file gives an empty store.
    /// </summary>
    private static SaveData Load()
    {
        string path = FilePath();
        if (!File.Exists(path))
        {
            return new SaveData();
        }
        return JsonSerializer.Deserialize<SaveData>(File.ReadAllText(path), Options);
    }
}
