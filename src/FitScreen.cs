/*
 * Once at Start, stretches this sprite to the main orthographic camera's visible area multiplied
 * by sx and sy, then centres it on the camera at z 0.
 */
using UnityEngine;
using UnityEngine.UI; 

public class FitScreen : MonoBehaviour
{
    int sx = 0;
    int sy = 0;

    // Use this for initialization
    void Start()
    {
        sx = 190;
        sy = 190;

            FillScreen();
    }

    // Update is called once per frame
    void Update()
    {

    }
   
    void FillScreen()
    {
        RectTransform rt = GetComponent<RectTransform>();

        // 画面の縦のサイズをワールド座標に変換
        float h = Camera.main.orthographicSize * 2f;

        // 画面の横のサイズをワールド座標に変換
        float w = h / Screen.height * Screen.width;

        // 画像サイズを取得
        SpriteRenderer r = GetComponent<SpriteRenderer>();
        // With orthographicSize 5 on a 1920x1080 screen, h=10 and w≈17.78. A 2x1 sprite then gets
        // a scale of about (1688.9, 1900).
        float spriteW = r.sprite.bounds.size.x;
        float spriteH = r.sprite.bounds.size.y;


       // 引き伸ばす
        transform.localScale = new Vector3(w / spriteW * sx, h / spriteH * sy);


       
        // 整形した画像を中央に
        Vector3 p = Camera.main.transform.position;
        p.z = 0;
        transform.position = p;
    }
}
