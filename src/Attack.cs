/*
 * Reacts to this object's trigger contacts by the other collider's tag. Start must run first,
 * because it caches the "track" object and the audio source and loads the effect that the hit
 * branches play. Enemy contacts only play the effect. Building contacts also play the sound and
 * call GameController.SlowDown. Track contacts do the same and also push the cached track body.
 */
using UnityEngine;

public class Attack : MonoBehaviour
{
    //Attackの動きに関して

    public float power; //攻撃力
    public float time;  //攻撃時間

    public GameObject player;

    private AudioSource audioSource;

    private Animator animator;

    private GameObject Track;

    int cnt=0;
    void Start()
    {
        // The body pushed on a Track hit is this object found by name, not necessarily the
        // collider that was touched.
        Track = GameObject.Find("track");
        audioSource = gameObject.GetComponent<AudioSource>();

        EffekseerSystem.LoadEffect("damegeef");
        animator = GetComponent<Animator>();
    }


    void Update()
    {

    }


    void OnTriggerEnter(Collider col) { //接触した時

       if (col.tag == "Player")
        {
        }
       
       //敵を倒すイベントが発生したら
       // Enemy hits only show the effect, with no sound and no slow motion.
       if (col.tag  == "Enemy" )
        {
            EffekseerSystem.PlayEffect("damegeef", transform.position);

        }


       if(col.tag == "Building")
        {
            audioSource.Play();
            EffekseerSystem.PlayEffect("damegeef", transform.position);
            GameController.SlowDown();
           
        }
       if(col.tag == "Track")
        {
            audioSource.Play();
            EffekseerSystem.PlayEffect("damegeef", transform.position);
            Vector3 hit = col.gameObject.transform.position;
            Vector3 pos = transform.position;
            // The offset points from the struck object to this one, and negating it pushes the
            // track away from the attack. With this object at (1,2,0) and the hit at (0,0,0), the
            // offset becomes (-1.15,-2.3,0), then y is scaled to -2.53.
            pos -= hit;
            pos *= -1.15f;
            pos.y *= 1.1f;
             Track.GetComponent<Rigidbody>().velocity += pos ;
            GameController.SlowDown();
        }
    }



    void OnCollisionEnter(Collision collision)
    { // 3D同士が接触した瞬間の１回のみ呼び出される処理
        Debug.Log(" 3D同士が接触した瞬間の１回のみ呼び出される処理");
    }
}
