using UnityEngine;

/// <summary>
/// Time limit. Counts limit seconds of game time down; at zero sets GameoverFlg once and shows the
/// game-over menu, which stays inactive until then.
/// </summary>
public class Timer : MonoBehaviour
{
    public static bool GameoverFlg;

    [SerializeField] float limit = 60f;
    [SerializeField] GameObject gameover;

    void Start()
    {
        GameoverFlg = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameoverFlg)
        {
            return;
        }
        limit -= Time.deltaTime;
        if (limit <= 0f)
        {
            limit = 0f;
            GameoverFlg = true;
            gameover.SetActive(true);
        }
    }
}
