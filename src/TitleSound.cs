using UnityEngine;

public class TitleSound : MonoBehaviour
{
    [SerializeField] AudioClip Sound;
    

    AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();

        // Plays once on start. Needs an AudioSource on the same object.
        audioSource.PlayOneShot(Sound);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
