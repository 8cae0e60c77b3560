/*
 * A lazily created shared instance holds a game-over flag. Assigning true raises IsGameOver for
 * its subscribers, while assigning false only stores the value.
 */
using System;

public class GameEvent   {
    bool gameOver;

    public static GameEvent gameEvent = null;

    public static GameEvent inst()
    {
        if (gameEvent == null)
        {
            gameEvent = new GameEvent();
        }
        return gameEvent;
    }
    /// <summary>
    /// 是否游戏结束
    /// </summary>
    public bool GameOver
    {
        get
        {
            return gameOver;
        }
        set
        {
            gameOver = value;
            // Subscribers run on every assignment of true, even when the flag was already true.
            if (gameOver&&IsGameOver!=null)
            {
                IsGameOver();
            }
        }
    }
    public event Action IsGameOver;
}
