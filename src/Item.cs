/*
 * Moves its Rigidbody with the W, A, S and D keys at a speed that the Up and Down arrows change by
 * 0.1 per frame.
 */
using UnityEngine;

public class Item : Base {

    // Use this for initialization
    void Start () {
    }

    float speed = 40.0f;

    // Update is called once per frame
    void Update () {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            speed += 0.1f;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            speed -= 0.1f;
        }

        if(Input.GetKey(KeyCode.S))
        {
            SZ = speed;
            SX = 0;
        }
        if (Input.GetKey(KeyCode.W))
        {
            SZ = -speed;
            SX = 0;
        }
        // Keys are checked in order and each zeroes the other axis, so when several are held the
        // later check wins, A or D over W or S.
        if (Input.GetKey(KeyCode.A))
        {
            SX = speed;
            SZ = 0;
        }
        if (Input.GetKey(KeyCode.D))
        {
            SX = -speed;
            SZ = 0;
        }
    }
}
