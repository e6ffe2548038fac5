using UnityEngine;

/// <summary>
/// The truck. Its flag is up while its Rigidbody moves faster than 1 unit per second, which is
/// while a push from the player's hits carries it.
/// </summary>
public class trackcontroller : MonoBehaviour
{
    static bool trackflg;
    Rigidbody rb;

    void Start()
    {
        trackflg = false;
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        trackflg = rb.velocity.magnitude > 1.0f;
    }

    public static bool GetTrackFlg()
    {
        return trackflg;
    }
}
