/*
 * Moves a camera rig: Up and Down raise and lower it, Left and Right yaw MainCamera, and Z and X
 * move the rig forward and back along the camera's view, flattened to the ground plane.
 */
using UnityEngine;

public class MaiCame : Base
{

    public Camera MainCamera;

    public Vector3 ANGLE { get { return MainCamera.transform.localEulerAngles; } set { MainCamera.transform.localEulerAngles = value; } }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Height and yaw change by a fixed amount per frame, 0.3 units and 5 degrees, so their
            // rate depends on frame rate, unlike the Z and X moves.
            Y += 0.3f;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            Y -= 0.3f;
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            Vector3 v;
            v.x = 0;
            v.y = -5.0f;
            v.z = 0;
            ANGLE += v;
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            Vector3 v;
            v.x = 0;
            v.y = 5;
            v.z = 0;
            ANGLE += v;
        }
        if (Input.GetKey(KeyCode.Z))
        {
            Vector3 v = MainCamera.transform.rotation * new Vector3(0, 0, 30);
            // Dropping y keeps movement horizontal; with a pitched camera the remaining length is
            // under 30, so the rig moves more slowly.
            v.y = 0;
            gameObject.transform.position += v * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.X))
        {
            Vector3 v = MainCamera.transform.rotation * new Vector3(0, 0, -30);
            v.y = 0;
            gameObject.transform.position += v * Time.deltaTime;
        }
    }
}
