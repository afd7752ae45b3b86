// Stand-in for the game's leaderboard bridge to Google Play Games / Game Center: not signed in until Connect(),
// keeps the best submitted score per board and prints what a leaderboard would show.
using System.Collections.Generic;
using UnityEngine;

public class GameCenterManagerCustom
{
    public enum LEADERBOARD_TYPE
    {
        ENDLESS
    }

    public static GameCenterManagerCustom instance = new GameCenterManagerCustom();

    bool connected;
    readonly Dictionary<int, int> best = new Dictionary<int, int>();

    public bool IsConnect()
    {
        return connected;
    }

    public void Connect()
    {
        connected = true;
        Engine.Print("[leaderboard] connected");
    }

    public void SubmitLeaderBoard(LEADERBOARD_TYPE type, int score)
    {
        int board = (int)type;
        int old;
        if (!best.TryGetValue(board, out old) || score > old)
        {
            best[board] = score;
        }
    }

    public void ShowLeaderBoard(int board)
    {
        int score;
        Engine.Print("[leaderboard] board " + board + ": " + (best.TryGetValue(board, out score) ? score.ToString() : "no scores"));
    }
}
