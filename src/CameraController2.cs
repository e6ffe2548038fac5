/*
 * Drives a camera rig whose pivot is this object. Each LateUpdate, unless the game is stopped or
 * over, the pivot jumps to the player, applies arrow-key orbiting and Z/X zoom on MainCamera, and
 * then faces the player again. After game over the pivot stops following, and MainCamera aims at a
 * point one unit above the player instead.
 */
using UnityEngine;

public class CameraController2 : MonoBehaviour
{
    /// <summary>プレイヤーの座標 </summary>
    public GameObject player;
    /// <summary>メインカメラ </summary>
    public Camera MainCamera;
    /// <summary>カメラの回転速度 </summary>
    public float rotate_speed = 1.5f;
    /// <summary>カメラのズーム速度 </summary>
    public float zoom_speed = 1.5f;

    void Start()
    {
        // Sets the facing before the first LateUpdate, which then reapplies it each frame.
        this.transform.LookAt(player.transform.position);
    }

    void LateUpdate()
    {
        // Both flags are static values owned by other classes, so this class only reads them.
        if (!enddialog.GetgameStop() && !Timer.GameoverFlg)
        {     // ゲームが一時停止状態では無いとき

            // 位置
            this.transform.position = player.transform.position;

            // キー入力でカメラ操作

            KeyOperation();

        }
        // This check runs on its own rather than as an else branch, and it re-aims the camera
        // every frame while the game is over.
        if(Timer.GameoverFlg == true)
        {
            // ゲームオーバー時はターゲット中心にズーム
            MainCamera.transform.LookAt(new Vector3(player.transform.position.x, player.transform.position.y + 1f, player.transform.position.z));
         
         
        }
    }


  

    /// <summary>カメラを回転させる </summary>
    void rotateCmaeraAngle()
    {
        // カメラの回転
        Vector3 rotatio_space = new Vector3(Input.GetAxis("Mouse X") * rotate_speed, Input.GetAxis("Mouse Y") * rotate_speed, 0);

        MainCamera.gameObject.transform.localEulerAngles += new Vector3(rotatio_space.y, rotatio_space.x);
    }


    /// <summary>キーでカメラ操作 </summary>
    void KeyOperation()
    {
        
        // キー入力でカメラ回転
        KeyCameraRotation();

        // キー入力でズーム
        KeyZoom();

        // カメラを毎フレーム プレイヤーの足元に向ける
       
        this.transform.LookAt(player.transform.position);
    }

    /// <summary>回転 </summary>
    void KeyCameraRotation()
    {
        // → ←のキーでプレイヤーを中心に左右に回転さ
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // rotate_speed is added per frame and is not scaled by deltaTime, so the orbit speed
            // is in degrees per frame.
            transform.eulerAngles +=new Vector3(0f,-rotate_speed,0f);
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.eulerAngles += new Vector3(0f, +rotate_speed, 0);
        }

        // ↓ ↑のキーでプレイヤーを中心に上下に回転させます。
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // eulerAngles.x reads from 0 to 360, so 60 to 329 covers the pitch past the lower
            // limit. With speed 1.5, pitch 59 becomes 60.5, the next frame snaps it to 60, and it
            // then stays there.
            if(transform.eulerAngles.x<=329 && transform.eulerAngles.x>=60)
            {
                // 下向きが60度以上になると自動で60度にする
                if (transform.eulerAngles.x >= 60)
                {
                    transform.eulerAngles = new Vector3(60, transform.eulerAngles.y, transform.eulerAngles.z);
                }
            }
            else
            {
                // 上下に回転
                transform.eulerAngles += new Vector3(rotate_speed, 0f, 0);
            }
           
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {

            // This mirrors the Up branch. From pitch 331, a press gives 329.5, which falls in the
            // range and snaps to 330. Pitches at 61 or below, such as 60 after the Up clamp,
            // simply decrease.
            if (transform.eulerAngles.x <=330 && transform.eulerAngles.x > 61)
            {

                // 上向きが330度以下になると自動で330度にする
                if (transform.eulerAngles.x <= 330)
                {
                    transform.eulerAngles = new Vector3(330, transform.eulerAngles.y, transform.eulerAngles.z);
                }
            }
            else
            {
             
                
                transform.eulerAngles += new Vector3(-rotate_speed, 0f, 0);
            }
           
        }
    }

    /// <summary>ズーム </summary>
    void KeyZoom()
    {
        // zキーでズームイン
        if (Input.GetKey(KeyCode.Z))
        {
            // A held key changes the field of view by zoom_speed each frame, kept between 3 and
            // 100 degrees.
            float adjustFieldOfview = (MainCamera.fieldOfView - zoom_speed);
            MainCamera.fieldOfView = Mathf.Clamp(adjustFieldOfview, 3.0f, 100.0f);
        }
        // xキーでズームアウト
        if (Input.GetKey(KeyCode.X))
        {
            float adjustFieldOfview = (MainCamera.fieldOfView + zoom_speed);
            MainCamera.fieldOfView = Mathf.Clamp(adjustFieldOfview, 3.0f, 100.0f);
        }
    }
}
