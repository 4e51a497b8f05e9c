/*
 * Recycles ball objects. GetBall pops a pooled ball and clears its motion, or instantiates one
 * from the model under par when the stack is empty. ReturnBall deactivates a ball and pushes it
 * back. A ball always leaves GetBall active with physics off, so callers enable simulation
 * themselves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallPool : MonoBehaviour
{
    [SerializeField]
    private Ball bamoder;
    [SerializeField]
    private Transform HidePar;
    public Transform par;
    private Stack<Ball> pool = new Stack<Ball>();
    public static BallPool Instance = null;
    private int count = 0;


    public void SetModel(Ball ball)
    {
        bamoder = ball;
    }

    private void Awake()
    {
        Instance = this;
    }

    public Ball GetBall()
    {
        Ball _ball;
        if (pool.Count > 0)
        {
            _ball = pool.Pop();
            // Clearing motion keeps a reused ball from carrying its old speed.
            _ball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            _ball.GetComponent<Rigidbody2D>().angularVelocity = 0;
        }
        else
        {
            _ball = GameObject.Instantiate(bamoder);
            _ball.name = count.ToString();
            _ball.transform.SetParent(par);
            count++;
        }
        _ball.GetComponent<Rigidbody2D>().simulated = false;
        _ball.gameObject.SetActive(true);
        return _ball;
    }

    public void ReturnBall(Ball target)
    {
        target.GetComponent<Rigidbody2D>().simulated = false;
        target.gameObject.SetActive(false);
        pool.Push(target);
    }
}
