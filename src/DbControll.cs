/*
 * Holds the runtime content: games and legos indexed by type, and a list of leaderboard entries.
 * Initialize builds these from a content collection and then raises DbInitialized; any lookup
 * before that meets null collections. Callers read and set IsOpen and Count directly on the
 * objects taken from the collection, since these are reference types. SaveLeaderboard writes a
 * trimmed leaderboard back into a collection so that it can be serialized.
 */
using System.Collections.Generic;
using System.Linq;


public class DbControll : Singleton<DbControll>
{
    private Dictionary<VallerexGameType, VallerexGame> _games;
    private Dictionary<VallerexLegoType, VallerexLego> _legos;
    private List<VallerexLeaderboardData> _leaderboardEntries;

    public bool IsInited { get; private set; } = false;

    public delegate void DbInitialize();

    public event DbInitialize DbInitialized;

    public void Initialize(VallerexBricksContentCollection content)
    {

        _games = new Dictionary<VallerexGameType, VallerexGame>(content.Games.Length);
        // Add throws ArgumentException if two games share a GameType, so each type must appear
        // only once in the content.
        foreach (var game in content.Games)
        {
            _games.Add(game.GameType, game);

        }
        _legos = new Dictionary<VallerexLegoType, VallerexLego>(content.Legos.Length);
        // Lego types must also be unique, for the same reason as games.
        foreach (var lego in content.Legos)
        {
            _legos.Add(lego.LegoType, lego);
        }
        // Copies the stored entries into a growable list; new scores are appended here unsorted
        // and untrimmed until SaveLeaderboard runs.
        _leaderboardEntries = new List<VallerexLeaderboardData>(content.Leaderboards);
        OnDbInitialized();
    }

    private void OnDbInitialized()
    {
        // IsInited is set before the event fires, so handlers already see it as true.
        IsInited = true;
        if(DbInitialized != null)
        {
            DbInitialized();
        }
    }

    /// <summary>
    /// The change lands on the shared VallerexLego instance, so it is persisted with the content.
    /// </summary>
    public void IncreaseLegoCount(VallerexLegoType legoType)
    {
        var lego = GetLego(legoType);
        lego.Count++;
    }

    public bool GameIsOpen(VallerexGameType gameType)
    {
        var game = GetGame(gameType);
        return game.IsOpen;
    }

    public bool LegoIsOpen(VallerexLegoType legoType)
    {
        var lego = GetLego(legoType);
        return lego.IsOpen;
    }

    public void OpenLego(VallerexLegoType legoType)
    {
        var lego = GetLego(legoType);
        lego.IsOpen = true;
    }

    public void OpenGame(VallerexGameType gameType)
    {
        var game = GetGame(gameType);
        game.IsOpen = true;
    }

    public VallerexGame GetGame(VallerexGameType gameType)
    {
        // The indexer throws KeyNotFoundException for a type that the content does not contain.
        return _games[gameType];
    }

    public VallerexLego GetLego(VallerexLegoType legoType)
    {
        return _legos[legoType];
    }

    public List<VallerexLeaderboardData> GetLeaderboard(VallerexGameType gameType)
    {
        // Labyrinth ranks lowest score first; every other game ranks highest score first.
        if (gameType == VallerexGameType.Labyrinth)
        {
            return _leaderboardEntries.Where(entry => entry.game == gameType).OrderBy(entry => entry.score).ToList();
        }
        return _leaderboardEntries.Where(entry => entry.game == gameType).OrderByDescending(entry => entry.score).ToList();
    }
    public void NewEntryToLeaderboardList(VallerexLeaderboardData entry)
    {
        _leaderboardEntries.Add(entry);
    }

    public void SaveLeaderboard(VallerexBricksContentCollection content)
    {
        // Groups entries by game and keeps the best five of each, using the same ordering as
        // GetLeaderboard; for example, seven Labyrinth scores of 40, 50 … 100 keep 40 through 80.
        System.Func<VallerexLeaderboardData, int> scoreSelector = data => data.score;
        content.Leaderboards = _leaderboardEntries
            .GroupBy(data => data.game)
            .Select(grouped =>
            {
                if (grouped.Key == VallerexGameType.Labyrinth)
                {
                    return grouped.OrderBy(scoreSelector).Take(5);
                }
                return grouped.OrderByDescending(scoreSelector).Take(5);
            })
            .Aggregate(Enumerable.Empty<VallerexLeaderboardData>(), Enumerable.Concat)
            .ToArray();
    }
}
