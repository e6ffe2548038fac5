/*
 * Shows a yes/no quit confirmation on Escape and pauses the game while it is open by setting
 * Time.timeScale to 0 and the static gamestop flag. Update still runs at time scale 0, so the
 * arrow and confirm keys keep working during the pause. Yes quits the application. No, a second
 * Escape, or the onClickNo handler hides the canvas and restores time scale 1. The static
 * GetgameStop and SetgameStop let other scripts read or set the same pause, as Gameover does
 * before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;

/*
<enddialog ver.>

終了前のダイアログ処理
*/

public class enddialog : MonoBehaviour
{

    //自分のキャンバスを登録
    [SerializeField] Canvas canvas;
    [SerializeField] GameObject selectyes;
    [SerializeField] GameObject selectno;
    [SerializeField] GameObject selectyesenclo;
    [SerializeField] GameObject selectnoenclo;

    /// <summary>
    /// True while the yes choice is selected; it is reset to true each time the dialog opens.
    /// </summary>
    private bool yes;

    public static bool gamestop; //ゲーム停止に使用

    void Start()
    {
        //初期化
        canvas.enabled = false;

        //初期化（ゲーム停止用）
        gamestop = false;

        yes = true;
    }


    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!canvas.enabled)
            {
                //ダイアログ表示
                OnApplicationQuit();
            }
            else
            {
                //ダイアログを隠す
                canvas.enabled = false;

                //ゲームストップを解除
                gamestop = false;
                Time.timeScale = 1f;
            }

        }

        if (canvas.enabled)
        {
            // GetKey fires on every frame the key is held, so these branches reapply the same
            // object states repeatedly. If both arrows are held, the left choice wins because it
            // is checked last.
            if (Input.GetKey(KeyCode.RightArrow))
            {
                yes = false;
                selectyes.SetActive(true);
                selectno.SetActive(false);
                selectyesenclo.SetActive(false);
                selectnoenclo.SetActive(true);
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                yes = true;
                selectyes.SetActive(false);
                selectno.SetActive(true);
                selectyesenclo.SetActive(true);
                selectnoenclo.SetActive(false);
            }
            if (Input.GetKeyUp(KeyCode.Space))
            {
                if (yes)
                {
                    Application.Quit();
                }
                else
                {
                    //ダイアログを隠す
                    canvas.enabled = false;

                    //ゲームストップを解除
                    gamestop = false;
                    Time.timeScale = 1f;
                }
            }
            if (Input.GetKeyUp(KeyCode.Return))
            {
                if (yes)
                {
                    Application.Quit();
                }
                else
                {
                    //ダイアログを隠す
                    canvas.enabled = false;

                    //ゲームストップを解除
                    gamestop = false;
                    Time.timeScale = 1f;
                }
            }
        }
    }

    // アプリケーション終了時
    // OnApplicationQuitではアプリケーションが
    // 一度終了するので自分自身の終了処理のみ行う
    public void OnApplicationQuit()
    {
        //ダイアログを表示する
        canvas.enabled = true;

        //ゲームストップにする
        gamestop = true;

        //初期化
        yes = true;
        // Opening always starts on yes, with the same object states the left arrow sets; Unity
        // also invokes this method by name when the application is quitting.
        selectyes.SetActive(false);
        selectno.SetActive(true);
        selectyesenclo.SetActive(true);
        selectnoenclo.SetActive(false);

        //ゲーム停止
        Time.timeScale = 0f;

    }

    //はい（終了）ボタンが押された場合
    public void onClickYes()
    {
        Application.Quit();

    }

    //いいえ（閉じる）ボタンが押された場合
    public void onClickNo()
    {
        //ダイアログを非表示にする
        canvas.enabled = false;

        //ゲームストップを解除
        gamestop = false;

        //ゲームスタート
        Time.timeScale = 1f;

    }

    //ポーズ画面参照
    public static bool GetgameStop()
    {
        return gamestop;
    }

    //ポーズ画面指定
    public static void SetgameStop(bool st)
    {
        gamestop = st;

        // Unlike the handlers above, which only restore the time scale, this sets it in both
        // directions: true pauses at 0 and false resumes at 1.
        if (!st)
        {
            Time.timeScale = 1f;
        }
        else
        {
            Time.timeScale = 0f;
        }
    }
}
