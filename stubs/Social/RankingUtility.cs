// Stand-in for the game's Game Center sign-in helper (RankingUtility): prints that sign-in was asked.
using UnityEngine;

public static class RankingUtility
{
    public static void Auth()
    {
        Engine.Print("[leaderboard] auth");
    }
}
