/*
 * Builds a DbControll on hand-made content and checks its rules: leaderboards ordered per game
 * (Labyrinth lowest first), saving only the best five rows of each game, and opening a brick. Each
 * test reads results back through the Db's getters or straight from the content it was given.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DbRulesTests
    {
        /// <summary>
        /// The player name is just the score's text, so rows are told apart by score alone.
        /// </summary>
        private static VallerexLeaderboardData Row(VallerexGameType game, int score)
            => new VallerexLeaderboardData { game = game, score = score, playerName = score.ToString() };

        private static DbControll Db(VallerexBricksContentCollection content)
        {
            var db = new GameObject("Db").AddComponent<DbControll>();
            db.Initialize(content);
            return db;
        }

        private static VallerexBricksContentCollection Content(params VallerexLeaderboardData[] rows)
        {
            var content = ScriptableObject.CreateInstance<VallerexBricksContentCollection>();
            content.Games = new VallerexGame[0];
            content.Legos = new[] { new VallerexLego { LegoType = VallerexLegoType.Cash } };
            content.Leaderboards = rows;
            return content;
        }

        [Fact]
        public void LeaderboardsAreOrderedPerGameLabyrinthAscending()
        {
            var db = Db(Content(Row(VallerexGameType.Darts, 10), Row(VallerexGameType.Labyrinth, 75), Row(VallerexGameType.Darts, 30),
                Row(VallerexGameType.Labyrinth, 40)));
            Assert.Equal(new[] { 30, 10 }, db.GetLeaderboard(VallerexGameType.Darts).Select(r => r.score));
            Assert.Equal(new[] { 40, 75 }, db.GetLeaderboard(VallerexGameType.Labyrinth).Select(r => r.score));
        }

        [Fact]
        public void SaveKeepsTheBestFiveOfEachGame()
        {
            // This makes fourteen rows, scores 1 to 7 for each of Tower and Labyrinth.
            var rows = Enumerable.Range(1, 7).SelectMany(i => new[] { Row(VallerexGameType.Tower, i), Row(VallerexGameType.Labyrinth, i) });
            var content = Content(rows.ToArray());
            var db = Db(content);
            db.SaveLeaderboard(content);
            Assert.Equal(new[] { 7, 6, 5, 4, 3 }, content.Leaderboards.Where(r => r.game == VallerexGameType.Tower).Select(r => r.score));
            // For ascending Labyrinth the best five are the lowest, 1 to 5.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, content.Leaderboards.Where(r => r.game == VallerexGameType.Labyrinth).Select(r => r.score));
            // Saving trims only the content it writes to, and the Db's own Tower list keeps all
            // seven rows.
            Assert.Equal(7, db.GetLeaderboard(VallerexGameType.Tower).Count);
        }

        [Fact]
        public void OnlyTheFirstOpeningOfABrickSetsItsCountToOne()
        {
            var content = Content();
            var db = Db(content);
            // The first opening sets the count to 1, and IncreaseLegoCount raises it to 2. The
            // second opening leaves it at 2. That 2 is read from the content's own array, so the
            // Db changed those entries.
            db.OpenLego(VallerexLegoType.Cash);
            Assert.Equal(1, db.GetLego(VallerexLegoType.Cash).Count);
            db.IncreaseLegoCount(VallerexLegoType.Cash);
            db.OpenLego(VallerexLegoType.Cash);
            Assert.Equal(2, content.Legos[0].Count);
        }
    }
}
