/*
 * Drives a game-over menu with two choices, picked with the left and right arrow keys. Space or
 * Return fades in a black panel, then loads a scene asynchronously while a slider shows the
 * progress. Update works in three phases held by two flags: choosing while nextflg is false,
 * fading while fadeoutflg is false, then idle once the load has begun. Choice 0 reloads the active
 * scene and choice 1 loads the scene named SelectStage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; //UI使うには追記必須


public class Gameover : MonoBehaviour
{
    [SerializeField] GameObject selectredo;
    [SerializeField] GameObject selectstage;

    //ステージ遷移（ロード画面）
    AsyncOperation async; //読み込み状況を監視するクラスを用意
    [SerializeField] GameObject loadUI;
    [SerializeField] Slider slider; //画像のSlider

    [SerializeField] GameObject fadepanel;
    private bool fadeoutflg;    // フェードアウトフラグ
    private bool nextflg;
    private float fadval;       // フェードのA値用

    AudioSource audioSource;

    [SerializeField] AudioClip pon;
    [SerializeField] AudioClip decion;
    [SerializeField] AudioClip seleon;

    /// <summary>
    /// Current choice, kept within 0..1 by the arrow handlers in Update.
    /// </summary>
    private int select;


    // Start is called before the first frame update
    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
        // Start sets the same image states as case 0 in Update, so the first frame already matches
        // select 0.
        select = 0;

        //初期化（ステージ）
        if (selectredo.GetComponent<Image>().enabled)
        {
            selectredo.GetComponent<Image>().enabled = false;
        }
        if (!selectstage.GetComponent<Image>().enabled)
        {
            selectstage.GetComponent<Image>().enabled = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

        

        if (!nextflg)
        {
            if (Input.GetKeyUp(KeyCode.LeftArrow))
            {
                // The value moves only while a lower choice exists, so the selection sound plays
                // only when select really changes.
                if(select > 0)
                {
                    select--;
                    audioSource.PlayOneShot(seleon);
                }
                
            }

            if (Input.GetKeyUp(KeyCode.RightArrow))
            {
                if(select < 1)
                {
                    select++;
                    audioSource.PlayOneShot(seleon);
                }
                
            }

            // Confirming stops all menu input from the next frame on; the switch below still runs
            // this frame with the chosen value.
            if (Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.Return))
            {
                //フェードを開始させるためにフラグをtrue
                nextflg = true;
                audioSource.PlayOneShot(decion);
            }

            switch (select)
            {
                case 0:

                    //リドゥボタン
                    if (selectredo.GetComponent<Image>().enabled)
                    {
                        selectredo.GetComponent<Image>().enabled = false;
                    }
                    //ステージ遷移ボタン
                    if (!selectstage.GetComponent<Image>().enabled)
                    {
                        selectstage.GetComponent<Image>().enabled = true;
                    }

                    break;

                case 1:

                    //リドゥボタン
                    if (!selectredo.GetComponent<Image>().enabled)
                    {
                        selectredo.GetComponent<Image>().enabled = true;
                    }
                    //ステージ遷移ボタン
                    if (selectstage.GetComponent<Image>().enabled)
                    {
                        selectstage.GetComponent<Image>().enabled = false;
                    }

                    break;
            }

        }
        else if (!fadeoutflg)
        {
            // Alpha rises by 0.1 per frame rather than per second, so the fade takes about ten
            // frames whatever Time.timeScale is.
            fadval += 0.1f;
            fadepanel.GetComponent<Image>().color = new Color(0, 0, 0, fadval);
            if (fadval >= 1.0f)
            {
                fadepanel.GetComponent<Image>().color = new Color(0, 0, 0, 1);
                // Setting fadeoutflg makes this block run only once, so the scene load starts a
                // single time. Resetting the game stop also sets Time.timeScale back to 1, which
                // is global and carries over into the loaded scene.
                fadeoutflg = true;              

                //ポーズ画面対応  
                enddialog.SetgameStop(false); //ゲームストップ対応 

                switch (select)
                {
                    case 0:
                        //リドゥ
                        NextScene(SceneManager.GetActiveScene().name);
                        break;

                    case 1:
                        //ステージ選択画面
                        NextScene("SelectStage");
                        break;
                }
                
            }
        }

    }

    public void NextScene(string n)
    {
        loadUI.SetActive(true);
        // The coroutine is started by its name as a string, so renaming LoadData also requires
        // changing this string.
        StartCoroutine("LoadData", n);
    }

    IEnumerator LoadData(string n)
    {
        async = SceneManager.LoadSceneAsync(n);

        while (!async.isDone)
        {
            // LoadSceneAsync reports at most 0.9 until the scene activates, so dividing by 0.9
            // maps that to a full bar; for example, progress 0.45 shows 0.5.
            var progressVal = Mathf.Clamp01(async.progress / 0.9f); //プログレスバーを更新
            slider.value = progressVal; //プログレスバーの数値に合わせて設定
            yield return null;
        }

    }

}
