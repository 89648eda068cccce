/*
 * A ScriptableObject that holds an array of leaderboard entries as a serializable content type.
 */
using UnityEngine;

public class VallerexLeaderboard : VallerexBricksSerializable
{
    public VallerexLeaderboardData[] LeaderboardData;
}
