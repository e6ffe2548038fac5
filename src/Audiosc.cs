using UnityEngine;
public class Audiosc : MonoBehaviour
{

    /// <summary>サウンドを管理するオーディオソース </summary>
    AudioSource audioSource;
    /// <summary>再生したいＢＧＭのオーディオクリップ </summary>
    [SerializeField]AudioClip MainBGM;

    [SerializeField]AudioClip GameOver;

    bool oneflg;
    // Use this for initialization
    void Start()
    {
      
        // The game-over clip must start only once. Calling Play every frame would restart it.
        oneflg = false;
        /// Unityゲーム内のオーディオソースを取得
        audioSource = gameObject.GetComponent<AudioSource>();
        /// オーディオクリップをセット
        audioSource.clip = MainBGM;
        ///オーディオクリップを再生させる
        audioSource.loop = true;
        audioSource.Play();
    }
    // Update is called once per frame
    void Update()
    {
        //タイムオーバーになったとき
        if(Timer.GameoverFlg == true && !oneflg)
        {
            ///オーディオクリップを再生させる
            
            audioSource.loop = false;
            audioSource.clip = GameOver;
            audioSource.Play();
            oneflg = true;
        }



    }
}
