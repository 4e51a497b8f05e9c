/*
 * Drives the scene that Program.Scene builds, one 0.02 s frame at a time through Program.Play. It
 * checks aiming and dropping the held ball, a merge of two touching balls of one size and colour,
 * and the end size ending the game until its panel's button restarts it. Place puts pool balls
 * straight into play, so the stub's contact check sees them in the next frame.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the scripts keep static singletons, so these tests must not run in parallel.
public class GameTests
{
    /// <summary>
    /// Reloading clears only the engine's object list and rebuilds the scene, so Engine.time and
    /// Input keep their values from earlier tests.
    /// </summary>
    public GameTests()
    {
        SceneManager.builds = new Action[] { Program.Scene };
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Sets simulated so Engine.Frame counts the ball as a body, and puts it at y 0 so x alone
    /// decides the distance between placed balls.
    /// </summary>
    private static Ball Place(SizeOfType size, bool types, float x)
    {
        Ball ball = BallPool.Instance.GetBall();
        ball.SetValue(size, types);
        ball.transform.position = new Vector3(x, 0, 0);
        ball.GetComponent<Rigidbody2D>().simulated = true;
        return ball;
    }

    [Fact]
    public void AimAndDrop()
    {
        Program.Play(0, false);
        Ball held = Program.Balls().Single();
        Assert.Equal((SizeOfType.n, 0f, 4f, false), (held.size, held.transform.position.x, held.transform.position.y, held.GetComponent<Rigidbody2D>().simulated));
        Program.Play(0, true);
        Program.Play(100, true);
        Assert.Equal(1f, held.transform.position.x);
        Program.Play(-1000, true);
        Assert.Equal(-3f, held.transform.position.x);
        for (int i = 0; i < 16; i++) Program.Play(-1000, false);
        Assert.True(held.GetComponent<Rigidbody2D>().simulated);
        Ball next = Program.Balls().Single(b => b != held);
        Assert.True(next.size <= SizeOfType.np);
        Assert.Equal((0f, 4f, false), (next.transform.position.x, next.transform.position.y, next.GetComponent<Rigidbody2D>().simulated));
    }

    [Fact]
    public void TouchingBallsOfOneSizeAndColourMerge()
    {
        int score = 0;
        ScoreManager.score.onScoreChange += value => score = value;
        // other differs in colour, so it is expected to stay np while left and right merge.
        Ball left = Place(SizeOfType.np, true, 0);
        Ball right = Place(SizeOfType.np, true, 0.6f);
        Ball other = Place(SizeOfType.np, false, 1.2f);
        right.GetComponent<Rigidbody2D>().angularVelocity = 1;
        Program.Play(0, false);
        Assert.Equal((SizeOfType.npp, SizeDataConfig.Config.sizeOf[2].size), (left.size, left.transform.localScale.x));
        Assert.False(right.gameObject.activeSelf);
        Assert.Equal((right, 0f), (BallPool.Instance.GetBall(), right.GetComponent<Rigidbody2D>().angularVelocity));
        Assert.Equal((SizeOfType.np, 14), (other.size, score));
    }

    [Fact]
    public void ReachingEndEndsTheGameAndItsButtonRestarts()
    {
        Ball left = Place(SizeOfType.nppppp, true, 0);
        Place(SizeOfType.nppppp, true, 1);
        Place(SizeOfType.end, true, -1.5f);
        Program.Play(0, false);
        Assert.Equal((SizeOfType.end, true), (left.size, BallManager.manage.Wins));
        // The panel was switched on during the first frame's contact checks, so its scripts first
        // get Start and Update in this second frame, when the final text is checked.
        Program.Play(0, false);
        Assert.Equal("最终得分为：18分", Program.gameOver.source.text);
        Program.gameOver.thisbtn.onClick.Invoke();
        Assert.Equal((0, false), (ScoreManager.score.GetScore(), Program.gameOver.gameObject.activeSelf));
    }
}
