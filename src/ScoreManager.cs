using System;
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager score;
    private int scoreValue = 0;
    public event Action<int> onScoreChange;

    private void Awake()
    {
        score = this;
    }
    /// <summary>
    /// Every change raises onScoreChange with the new total, not the amount added.
    /// </summary>
    public void AddScore(int value)
    {
        scoreValue += value;
        onScoreChange?.Invoke(scoreValue);
    }

    public int GetScore()
    {
        return scoreValue;
    }


}
