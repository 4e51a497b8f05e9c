using UnityEngine;

public class BallManager : MonoBehaviour
{
    public static BallManager manage;
    public GameObject gameOverPanel;
    private bool wins;

    /// <summary>
    /// The winning colour; setting it ends the game and shows the game-over panel.
    /// </summary>
    public bool Wins
    {
        get
        {
            return wins;
        }
        set
        {
            wins = value;
            VoiceManager.instance.StopMain();
            gameOverPanel.SetActive(true);
        }
    }

    private void Awake()
    {
        manage = this;
    }
}
