/*
 * Forwards the start and end of 2D collisions with Drop-type balls on layer index 8 to GameMaster.
 * With isTopWall set, neither event is forwarded.
 */
using UnityEngine;

public class DropCollisionManager : MonoBehaviour
{
    Ball ball;
    public bool isTopWall;

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.layer == 8)
        {
            ball = coll.gameObject.GetComponent<Ball>();
            // The exit handler repeats the same checks, so enter and exit events are forwarded
            // under identical conditions.
            if (ball && ball.BallType == DataMaster.BallType.Drop && !isTopWall)
            {
                GameMaster.getInstance.OnColEnterDropBall(ball);
            }
        }
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.layer == 8)
        {
            ball = coll.gameObject.GetComponent<Ball>();
            if (ball && ball.BallType == DataMaster.BallType.Drop && !isTopWall)
            {
                GameMaster.getInstance.OnColExitDropBall(ball);
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }
}
