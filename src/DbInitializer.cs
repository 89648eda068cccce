/*
 * Loads and saves the database. On Start it keeps its object alive across scene loads. If a save
 * exists, it overwrites the default content asset in place with the saved JSON, then initializes
 * the assigned DbControll with that same object. On quit and pause, it trims the leaderboard into
 * the content and writes it back to PlayerPrefs.
 */
using UnityEngine;

public class DbInitializer : MonoBehaviour
{
    [SerializeField] private DbControll _dbControll;
    [SerializeField] private VallerexBricksContentCollection _defaultContent;

    private VallerexBricksContentCollection _usingContent;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        if (DbUtility.DbExist(DbKey.VallerexDB))
        {
            DbUtility.LoadVallerexBricksContent(_defaultContent, DbKey.VallerexDB);
        }
        _usingContent = _defaultContent;
        _dbControll.Initialize(_usingContent);
    }

    private void OnApplicationQuit()
    {
        _dbControll.SaveLeaderboard(_usingContent);
        DbUtility.SaveVallerexBricksContent(_usingContent, DbKey.VallerexDB);
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // Skips saving while Start has not yet assigned the content.
        if(_usingContent != null)
        {
            _dbControll.SaveLeaderboard(_usingContent);
            DbUtility.SaveVallerexBricksContent(_usingContent, DbKey.VallerexDB);
        }
    }

}
