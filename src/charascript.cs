using UnityEngine;

public class charascript : MonoBehaviour
{
    Vector3 velocity;
    public float forwardSpeed = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        // Built once here, so changing forwardSpeed later has no effect.
        velocity = new Vector3(forwardSpeed, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // Moves forwardSpeed along x each frame the key is held, so speed depends on frame
            // rate.
            transform.localPosition += velocity;
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
        }
    }
}
