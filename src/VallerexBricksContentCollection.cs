/*
 * A ScriptableObject asset that lists games, legos and saved leaderboard entries and is serialized
 * to JSON as a whole; Leaderboards is hidden from the inspector.
 */
using System;
using UnityEngine;

[Serializable]
[CreateAssetMenu()]
public class VallerexBricksContentCollection : VallerexBricksSerializable
{
    public VallerexGame[] Games;
    public VallerexLego[] Legos;

    [HideInInspector]
    public VallerexLeaderboardData[] Leaderboards;
}
