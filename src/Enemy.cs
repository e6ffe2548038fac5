/*
 * Drives one enemy as a state machine held in flag: wandering along its heading, chasing the
 * object named gorira2 within 30 units, attacking within 1.5 units, and a timed knockback state. A
 * trigger from a collider tagged Attack launches it away from that character and starts Count,
 * which plays and stops a particle effect and then destroys the enemy. Update does nothing while
 * enddialog.GetgameStop() returns true, and trackcontroller.GetTrackFlg() reverses the chase
 * direction and doubles the launch force.
 */
using UnityEngine;

public class Enemy : Base
{

    const float Speed = 2.0f;
    const float UpSpeed = 0.8f;
    int flag;
    GameObject UIObject;
    GameObject PlayChara;
    /// <summary>
    /// Count runs in frames, not seconds: the effect starts at Slip (10), stops at Slip + 40 (50),
    /// and the enemy is destroyed once Count passes Max (80).
    /// </summary>
    const int Max = 80;
    const int Slip = 10;
    int Count = 0;
    AudioSource audioSource;
    [SerializeField]
    AudioClip nagurisound;
    public GameObject yarareeffect;

    // Use this for initialization
    void Start()
    {
        yarareeffect = transform.FindChild("enemyef").gameObject;
        nockbacktime = 0.0f;
        Desflg = false;
        audioSource = gameObject.GetComponent<AudioSource>();
        // Every state uses PlayChara, so a scene without an active object named gorira2 makes
        // Update throw.
        PlayChara = GameObject.Find("gorira2");
    }

    // Update is called once per frame
    void Update()
    {
        if(enddialog.GetgameStop() == false)
        {
            // Once hit, Count is non-zero and only the effect timer runs; movement and state
            // changes stop until destruction.
            if (Count > 0)
            {
                Count += 1;
                if (Count == Slip)
                {
                    yarareeffect.GetComponent<ParticleSystem>().Play();
                }
                if (Count == Slip + 40)
                {
                    yarareeffect.GetComponent<ParticleSystem>().Stop();
                }
                if (Count > Max)
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                // Enemies that fall below y = -3 are put back at y = 3 with x and z kept.
                if (transform.position.y < -3.0f)
                {
                    transform.position = new Vector3(transform.position.x, 3.0f, transform.position.z);
                }
                // State 0 walks at 3 units per second along the current heading, setting only X
                // and Z so gravity still acts on Y.
                if (flag == 0)
                {
                    Vector3 v;
                    v.x = 0.0f;
                    v.y = 0.0f;
                    v.z = 3.0f;
                    v = Rotate * v;
                    SX = v.x;
                    SZ = v.z;
                    Animator an = GetComponent<Animator>();
                    an.Play("アーマチュア|Action_001");
                    float speed = PlayChara.GetComponent<Rigidbody>().velocity.magnitude * 100.0f;
                    speed = Mathf.Floor(speed) / 100.0f;
                    // On coming within 30 units, the heading is pointed from the player toward
                    // this enemy and the state switches to chase.
                    if (speed >= 0.0f && Vector3.Distance(this.gameObject.transform.position, PlayChara.transform.position) <= 30.0f)
                    {
                        Vector3 v2 = this.gameObject.transform.position - PlayChara.transform.position;
                        v2.y = 0.0f;
                        Rotate = Quaternion.LookRotation(v2, Vector3.up);
                        flag = 1;
                    }
                }
                else if (flag == 1)
                {
                    Vector3 v = PlayChara.transform.position - this.gameObject.transform.position;
                    // When the track flag is set, the enemy faces away from the player, so this
                    // state flees instead of chasing.
                    if (trackcontroller.GetTrackFlg())
                    {
                        v *= -1.0f;
                    }
                    v.y = 0.0f;
                    Rotate = Quaternion.LookRotation(v, Vector3.up);
                    Vector3 v2;
                    v2.x = 0.0f;
                    v2.y = 0.0f;
                    v2.z = 5.0f;
                    v2 = Rotate * v2;
                    SX = v2.x;
                    SZ = v2.z;
                    Animator an = GetComponent<Animator>();
                    an.Play("アーマチュア|raaaan");
                    // Beyond 30 units it picks a random heading and returns to state 0; within 1.5
                    // units on the ground plane it moves to state 2, and that later check wins if
                    // both hold.
                    if (Vector3.Distance(this.gameObject.transform.position, PlayChara.transform.position) >= 30.0f)
                    {
                        Rotate = Quaternion.AngleAxis(Random.Range(0, 360), Vector3.up);
                        flag = 0;
                    }
                    if (Vector2.Distance(new Vector2(this.gameObject.transform.position.x, this.gameObject.transform.position.z), new Vector2(PlayChara.transform.position.x, PlayChara.transform.position.z)) <= 1.5f)
                    {
                        flag = 2;
                    }
                }else if (flag == 2)
                {
                    Vector3 v = PlayChara.transform.position - this.gameObject.transform.position;
                    if (trackcontroller.GetTrackFlg())
                    {
                        v *= -1.0f;
                    }
                    v.y = 0.0f;
                    Rotate = Quaternion.LookRotation(v, Vector3.up);
                    Vector3 v2;
                    v2.x = 0.0f;
                    v2.y = 0.0f;
                    // A rotated zero vector stays zero, so the enemy stands still while it turns
                    // toward the player and plays the attack animation.
                    v2.z = 0.0f;
                    v2 = Rotate * v2;
                    SX = v2.x;
                    SZ = v2.z;
                    Animator an = GetComponent<Animator>();
                    an.Play("attack");
                    if (Vector3.Distance(this.gameObject.transform.position, PlayChara.transform.position) >= 30.0f)
                    {
                        Rotate = Quaternion.AngleAxis(Random.Range(0, 360), Vector3.up);
                        flag = 0;
                    }
                    // Leaving 1.5 units returns to chase, overriding the 30-unit check above when
                    // both hold.
                    if (Vector2.Distance(new Vector2(this.gameObject.transform.position.x, this.gameObject.transform.position.z), new Vector2(PlayChara.transform.position.x, PlayChara.transform.position.z)) >= 1.5f)
                    {
                        flag = 1;
                    }
                }else if (flag == 3)
                {
                    Vector3 v2;
                    v2.x = 0.0f;
                    v2.y = 0.0f;
                    v2.z = 0.0f;
                    v2 = Rotate * v2;
                    SX = v2.x;
                    SZ = v2.z;
                    Animator an = GetComponent<Animator>();
                    an.Play("アニメ2");
                    // Knockback lasts 1.5 seconds of game time before returning to state 0.
                    nockbacktime += Time.deltaTime;
                    if(nockbacktime > 1.5f)
                    {
                        nockbacktime = 0;
                        flag = 0;
                    }
                }
            }
        }
    }

    void OnCollisionStay(Collision c)
    {
        // Runs every physics step while touching, so contact with these tags keeps rerolling the
        // heading until the enemy slides clear.
        if (c.gameObject.tag == "Building" || c.gameObject.tag == "Enemy" || c.gameObject.tag == "Kabe")
        {
            Rotate = Quaternion.AngleAxis(Random.Range(0, 360), Vector3.up);
        }
    }

    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.tag == "Attack")
        {
            GameController.SlowDown();
            audioSource.PlayOneShot(nagurisound);
            // The launch vector points from the player to the enemy; its length is 50 with the
            // track flag, otherwise 25.
            Vector3 v = (this.gameObject.transform.position - PlayChara.transform.position).normalized;
            if (trackcontroller.GetTrackFlg())
            {
                v *= 50.0f;
            }
            else
            {
                v *= 25.0f;
            }
            Desflg = true;
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            // The magnitude is truncated to two decimals, so a length of 25 or 50 passes the
            // threshold of 10, while coinciding positions give a zero vector that does not.
            float speed = v.magnitude * 100.0f;
            speed = Mathf.Floor(speed) / 100.0f;
            if (speed >= 10.0f)
            {
                // Count == 0 applies the launch only once; later hits still slow time and play the
                // sound. With length 25, horizontal velocity is 50 along the push and SY = 0.8 *
                // 25 = 20.
                if (Count == 0)
                {
                    SX = v.x*2;
                    SZ = v.z*2;
                    SY = UpSpeed * v.magnitude;

                    Animator an = GetComponent<Animator>();
                    Vector3 nVector;
                    nVector = this.transform.rotation * new Vector3(0.0f, 0.0f, 30.0f);
                    nVector.Normalize();
                    float dot = Vector3.Dot(nVector, v.normalized);
                    Vector3 vec;
                    vec.x = v.x;
                    vec.y = 0.0f;
                    vec.z = v.z;

                    // dot compares the enemy's forward with the push. When it is not positive the
                    // enemy was facing the player, so vec is reversed to keep it facing the player
                    // while flying backwards; otherwise it faces along the push.
                    if (dot <= 0.0f)
                    {
                        vec.x *= -1.0f;
                        vec.z *= -1.0f;
                        if (an != null)
                        {
                            an.Play("アニメ");
                        }
                    }else if(an != null)
                    {
                        an.Play("アニメ2");
                    }

                    Rotate = Quaternion.LookRotation(vec);
                    Count = 1;
                }
            }
        }
    }


    void OnTriggerStay(Collider c)
    {

    }

    public GameObject EAtt;
    void AttackStart()
    {
        if(EAtt.GetComponent<SphereCollider>() != null)
        {
            EAtt.GetComponentInChildren<SphereCollider>().enabled = true;
        }
    }
    void AttackEnd()
    {
        if (EAtt.GetComponent<SphereCollider>() != null)
        {
            EAtt.GetComponentInChildren<SphereCollider>().enabled = false;
        }
    }

    public bool Desflg;

    float nockbacktime;
}
