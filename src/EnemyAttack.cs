/*
 * When a Player-tagged collider enters this trigger, it plays a one-shot clip, takes one from the
 * static goriraController.HP, and plays a half-scale effect at this position. It then disables the
 * SphereCollider found on this object or its children.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour
{

    private AudioSource audioSource;
    [SerializeField] AudioClip pantisound;




    // Start is called before the first frame update
    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
       

    }




    void OnTriggerEnter(Collider col)
    {


        //Playerに触れると
        if (col.gameObject.CompareTag("Player"))
        {
            audioSource.PlayOneShot(pantisound);
            // Nothing here bounds HP, so repeated hits keep lowering it, even below zero.
            goriraController.HP= goriraController.HP-1;
            // エフェクトを指定の座標で再生
            Vector3 position = transform.position;
            EffekseerHandle effectHandle = EffekseerSystem.PlayEffect("EnemyDamageef", position);
            effectHandle.SetScale(new Vector3(0.5f, 0.5f, 0.5f));

            // GetComponentInChildren checks this object before its children and returns null if
            // there is no SphereCollider.
            if (gameObject.GetComponentInChildren<SphereCollider>().enabled == true)
            {
                gameObject.GetComponentInChildren<SphereCollider>().enabled = false;
            }

        }
        else { return; }
    }

   


}
