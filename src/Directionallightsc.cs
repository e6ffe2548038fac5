using UnityEngine;

public class Directionallightsc : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The light turns about its local X axis at 3 degrees per second, which is a full cycle
        // every 120 seconds.
        transform.rotation = transform.rotation * Quaternion.Euler(Time.deltaTime * 3, 0, 0);
    }
}
