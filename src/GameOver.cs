/*
 * Shows the final score from ScoreManager in the text and reloads the first build scene when the
 * button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameOver : MonoBehaviour
{
    public Button thisbtn;
    public Text source;
    void Awake()
    {
        thisbtn.onClick.AddListener(() =>
        {
            SceneManager.LoadScene(0);
        });
    }
    private void Start()
    {
        source.text = string.Format("最终得分为：{0}分", ScoreManager.score.GetScore());
    }
}
