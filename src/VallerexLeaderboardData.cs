/*
 * One leaderboard row: the game, the player's name and an integer score.
 */
using System;
using UnityEngine;

[Serializable]
public class VallerexLeaderboardData
{
    public VallerexGameType game;
    public string playerName;
    public int score;
}
