/*
 * Stores content collections as JSON strings in PlayerPrefs, under the name of the DbKey. Saving
 * serializes with JsonUtility and then calls PlayerPrefs.Save to write to disk. Loading fills an
 * existing object in place with FromJsonOverwrite, because JsonUtility.FromJson cannot create
 * ScriptableObjects.
 */
using UnityEngine;


public static class DbUtility 
{
    public static bool DbExist(DbKey key)
    {
        return PlayerPrefs.HasKey(key.ToString());
    }

    private static string VallerexBricksContentToJson(VallerexBricksSerializable content)
    {
        return JsonUtility.ToJson(content);
    }

    public static void LoadVallerexBricksContent(VallerexBricksSerializable loadTo, DbKey key)
    {
        // GetString returns an empty string for a missing key, so callers check DbExist first.
        var contentAsJson = PlayerPrefs.GetString(key.ToString());
        Debug.Log("LOAD" + contentAsJson);
        JsonUtility.FromJsonOverwrite(contentAsJson, loadTo);
    }

    public static void SaveVallerexBricksContent(VallerexBricksSerializable forSave, DbKey key)
    {
        var json = VallerexBricksContentToJson(forSave);
        Debug.Log("SAVE" + json);
        SaveJsonDataToDb(json, key);
    }

    private static void SaveJsonDataToDb(string dataAsJson, DbKey key)
    {
        PlayerPrefs.SetString(key.ToString(), dataAsJson);
        PlayerPrefs.Save();
    }
}
