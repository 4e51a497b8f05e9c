// The host's part: builds scene 0 as its scene file would, and plays it from typed lines.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Kept static so Main and Print can see whether the panel is shown and press its button, and
    /// so the tests can read its text and button.
    /// </summary>
    public static GameOver gameOver;

    /// <summary>
    /// Builds every object of scene 0 by hand. Managers is active, so in this engine each
    /// AddComponent on it runs that script's Awake at once. That Awake runs before the fields set
    /// on later lines, such as the pool's par and model, are filled in.
    /// </summary>
    public static void Scene()
    {
        GameObject managers = new GameObject("Managers");
        managers.AddComponent<AudioSource>();
        managers.AddComponent<ScoreManager>().onScoreChange += score => Console.WriteLine("score " + score);
        managers.AddComponent<VoiceManager>().clips = new[] { new AudioClip { name = "merge" } };
        GameObject model = new GameObject("Ball");
        // Inactive, so the model is left out of Balls(), the frame loop and the contact checks.
        // Awake of its scripts waits until it, or a copy of it, is switched on.
        model.SetActive(false);
        Ball ball = model.AddComponent<Ball>();
        ball.img = model.AddComponent<Image>();
        model.AddComponent<Rigidbody2D>();
        BallPool pool = managers.AddComponent<BallPool>();
        pool.par = new GameObject("Balls").transform;
        pool.SetModel(ball);
        GameObject panel = new GameObject("GameOver");
        // Hidden until BallManager.Wins is set, and GameOver's Awake waits for that too.
        panel.SetActive(false);
        gameOver = panel.AddComponent<GameOver>();
        gameOver.thisbtn = panel.AddComponent<Button>();
        gameOver.source = panel.AddComponent<Text>();
        managers.AddComponent<BallManager>().gameOverPanel = panel;
        GameObject creator = new GameObject("CreatBall");
        creator.transform.localScale = Vector3.one * 0.01f;
        CreatBall creatBall = creator.AddComponent<CreatBall>();
        creatBall.creatPoint = Point(0, 4);
        creatBall.LeftPoint = Point(-3, 4);
        creatBall.RightPoint = Point(3, 4);
    }

    private static Transform Point(float x, float y)
    {
        Transform point = new GameObject("Point").transform;
        point.position = new Vector3(x, y, 0);
        return point;
    }

    // One frame of 0.02 s with the mouse at x pixels; a press and a release each show for a frame.
    public static void Play(float x, bool pressed)
    {
        Input.mousePosition = new Vector3(x, 0, 0);
        Input.buttonDown = pressed && !Input.button;
        Input.buttonUp = !pressed && Input.button;
        // Set last, because the two lines above compare the new state with the previous frame's.
        Input.button = pressed;
        Engine.Frame(0.02f);
    }

    // The active balls; the held one is not simulated.
    public static Ball[] Balls() => Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Ball>()).Where(b => b).ToArray();

    public static void Main()
    {
        SceneManager.builds = new Action[] { Scene };
        SceneManager.LoadScene(0);
        Play(0, false);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (float.TryParse(line, out float x))
            {
                // A number x is one drop: a press at mouse 0, a move to x, then 26 released
                // frames. For 2.5 that is 28 frames, or 0.56 s.
                Play(0, true);
                Play(x, true);
                for (int i = 0; i < 26; i++) Play(x, false);
            }
            else
            {
                // Any other line, including an empty one, presses the game-over button only while
                // the panel is shown, then plays one idle frame.
                if (gameOver.gameObject.activeSelf) gameOver.thisbtn.onClick.Invoke();
                Play(0, false);
            }
            Print();
        }
    }

    private static void Print()
    {
        foreach (Ball ball in Balls())
        {
            // x is shown to at most two decimals, so 1.236 prints as 1.24 and 3 prints as 3.
            Console.WriteLine("{0} {1} {2:0.##}{3}", ball.size, ball.img.sprite.name, ball.transform.position.x, ball.GetComponent<Rigidbody2D>().simulated ? "" : " (held)");
        }
        if (gameOver.gameObject.activeSelf) Console.WriteLine(gameOver.source.text);
        Console.WriteLine();
    }
}
