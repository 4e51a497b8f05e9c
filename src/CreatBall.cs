/*
 * Lets the player drag a waiting ball sideways and drop it, then spawns the next one after a
 * delay. Update moves the ball by each frame's horizontal mouse change, clamped between two
 * points. A release runs Create, which enables physics, sets isCreat to block input while curBall
 * is null, and after 0.3 seconds takes a pooled ball with a random size and colour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreatBall : MonoBehaviour
{
    public Transform creatPoint;
    public Transform LeftPoint;
    public Transform RightPoint;
    private Ball curBall;
    private Vector3 ballPosition
    {
        get
        {
            return curBall.transform.position;
        }
        set
        {
            // Past either bound the ball snaps to that point's whole position, not just its x.
            if (value.x < LeftPoint.position.x)
            {
                curBall.transform.position = LeftPoint.position;
                return;
            }
            if (value.x > RightPoint.position.x)
            {
                curBall.transform.position = RightPoint.position;
                return;
            }
            curBall.transform.position = value;
        }
    }
    private float mousePos = 0;
    private float curMousePos = 0;
    private bool isCreat;
    private int creatNum;
    private int colourBias = 50;

    // Start is called before the first frame update
    void Start()
    {
        curBall = BallPool.Instance.GetBall();
        curBall.transform.position = creatPoint.position;
        curBall.SetValue(SizeOfType.n);

    }

    // Update is called once per frame
    void Update()
    {
        if (isCreat) return;

        if (Input.GetMouseButtonDown(0))
        {
            // Since GetMouseButton is also true on the press frame, the first drag step moves by
            // zero.
            curMousePos = Input.mousePosition.x * transform.lossyScale.x;
        }
        if (Input.GetMouseButton(0))
        {
            mousePos = Input.mousePosition.x * transform.lossyScale.x;
            ballPosition = new Vector3(mousePos - curMousePos + ballPosition.x, ballPosition.y, ballPosition.z);
            curMousePos = mousePos;
        }
        if (Input.GetMouseButtonUp(0))
        {

            // Create checks isCreat itself, so a second release before it sets the flag starts no
            // second drop.
            StartCoroutine(Create());
        }


    }

    private IEnumerator Create()
    {
        if (isCreat) yield break;

        isCreat = true;
        curBall.GetComponent<Rigidbody2D>().simulated = true;

        curBall = null;

        yield return new WaitForSeconds(0.3f);

        // colourBias shifts by 10 toward the colour not just picked, pushing the two colours toward
        // balance.
        bool types = Random.Range(0, 100) > colourBias;
        int size = 1;
        // Random.Range excludes its upper int bound, so the first 21 spawns give n or np, then up
        // to npp, and from creatNum 41 up to nppp.
        if (creatNum > 20) size = 2;
        if (creatNum > 40) size = 3;
        colourBias += types ? 10 : -10;
        curBall = BallPool.Instance.GetBall();
        curBall.transform.position = creatPoint.position;
        curBall.SetValue((SizeOfType)Random.Range(0, size + 1), types);
        isCreat = false;
        creatNum++;
    }
}
