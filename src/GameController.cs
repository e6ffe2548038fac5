using UnityEngine;

/// <summary>
/// Slow motion. SlowDown drops the time scale to 0.2 for 30 frames; Update counts them down and
/// sets it back to 1. While enddialog stops the game the time scale is left alone.
/// </summary>
public class GameController : MonoBehaviour
{
    const float SlowScale = 0.2f;
    const int SlowFrames = 30;
    static int slowcount;

    void Start()
    {
        slowcount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (slowcount > 0 && !enddialog.GetgameStop())
        {
            slowcount--;
            if (slowcount == 0)
            {
                Time.timeScale = 1f;
            }
        }
    }

    public static void SlowDown()
    {
        if (enddialog.GetgameStop())
        {
            return;
        }
        slowcount = SlowFrames;
        Time.timeScale = SlowScale;
    }
}
