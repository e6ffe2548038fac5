using UnityEngine;

public class GameScene : MonoBehaviour {

    bool EndFlag;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        // Y jumps straight to results; SetEnd switches on the next frame.
        if (Input.GetKey(KeyCode.Y))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("ResultScene");
        }
        if (EndFlag)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("ResultScene");
        }
    }

    public void SetEnd()
    {
        EndFlag = true;
    }
}
