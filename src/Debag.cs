using UnityEngine;

public class Debag : Base
{
    public GameObject body;

    // Use this for initialization
    void Start()
    {
        X = 1.0f;
        Y = 2.0f;
        Z = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Q))
        {
            // Holding Q spawns a copy every frame; the int Random.Range gives whole offsets 0 to
            // 19 in x and z and a random yaw.
            Instantiate(body,new Vector3(transform.position.x + Random.Range(0,20),transform.position.y, transform.position.z + Random.Range(0, 20)), Quaternion.AngleAxis(Random.Range(0, 360), Vector3.up));
        }
    }
}
