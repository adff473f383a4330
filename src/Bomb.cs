/*
 * Tracks balls inside a bomb's trigger area and highlights or unhighlights them. Trigger enter and
 * exit keep bombAreaBalls in step with overlapping layer-8 balls, adding only balls that are not
 * dead, while AddBombArea adds a ball outside that flow and highlights it at once. InitBomb clears
 * the list, moves the bomb onto the ball it follows and activates it; ClearBallList unhighlights
 * every listed ball, empties the list and deactivates the bomb.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bomb : MonoBehaviour {
    
    private Ball ball;
    public Ball syncBomb;
    public bool isShowBombArea = false;
    /// <summary>
    /// The Contains check before each Add keeps this list free of duplicates.
    /// </summary>
    public List<Ball> bombAreaBalls = new List<Ball>();

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.layer == 8)
        {
            ball = col.gameObject.GetComponent<Ball>();

            if (ball && !ball.IsDead && !bombAreaBalls.Contains(ball))
            {
                bombAreaBalls.Add(ball);
            }
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.layer == 8)
        {
            ball = col.gameObject.GetComponent<Ball>();

            if (ball && bombAreaBalls.Contains(ball))
            {
                // Calls HideGlowEffect(false) on a ball as it leaves the trigger, before dropping
                // it from the list.
                ball.HideGlowEffect(false);
                bombAreaBalls.Remove(ball);
            }
        }
    }

    public void ClearBallList()
    {
        // Unhighlighting before clearing matters, since cleared balls would otherwise keep their
        // highlight with nothing left to reach them.
        HideBombArea();
        bombAreaBalls.Clear();
        gameObject.SetActive(false);
    }

    //Ánh sáng vùng nổ bóng
    public void ShowBombArea()
    {
        // An empty list leaves the flag as it was rather than setting it false.
        if (bombAreaBalls.Count > 0)
        {
            isShowBombArea = true;
        }

        for (int i = 0; i < bombAreaBalls.Count; i++)
        {
            bombAreaBalls[i].ShowBombArea();
        }
    }

    public void AddBombArea(Ball ball)
    {
        if (ball && !bombAreaBalls.Contains(ball))
        {
            bombAreaBalls.Add(ball);
            ball.ShowBombArea();
        }
    }

  
    public void HideBombArea()
    {
        for (int i = 0; i < bombAreaBalls.Count; i++)
        {
            bombAreaBalls[i].HideBombArea();
        }

        isShowBombArea = false;
    }
    

    public void InitBomb(Ball ball)
    {
        // Clearing first stops balls from an earlier use of this bomb carrying over.
        bombAreaBalls.Clear();
        syncBomb = ball;
        transform.position = syncBomb.transform.position;
        gameObject.SetActive(true);
        isShowBombArea = false;
    }

    public Ball[] GetBombAreaBalls()
    {
        // Returns a separate array, so callers can iterate it while trigger events add or remove
        // entries in the list.
        Ball[] array = new Ball[bombAreaBalls.Count];
        bombAreaBalls.CopyTo(array);

        return array;
    }
    
    public int GetBombAreaBallsCount()
    {
        return bombAreaBalls.Count;
    }

    public Ball GetSyncBall()
    {
        return syncBomb;
    }

}
