/*
 * Shows one decimal digit of the combo count read from the UI object as a sprite, choosing the
 * place by keta and hiding it when the count has no digit there.
 */
using UnityEngine;
using UnityEngine.UI;

public class Comb : MonoBehaviour {

    public Sprite[] Sp;
    Image image;
    GameObject UIObject;
    UI ui;
    public int keta;
    int LastImage;

    // Use this for initialization
    void Start () {
        
        image = GetComponent<Image>();
        UIObject = GameObject.Find("UIObject");
        ui = UIObject.GetComponent<UI>();
        int number = ui.GetCombCount();
        // With a count of 347 and keta 1 the loop leaves 34 and % 10 gives 4, so Sp needs ten
        // sprites indexed 0 to 9.
        for(int i = 0; i < keta; i++)
        {
            number /= 10;
        }
        number %= 10;
        LastImage = number;
        image.sprite = Sp[LastImage];
    }
	
	// Update is called once per frame
	void Update () {
        int number = ui.GetCombCount();
        for (int i = 0; i < keta; i++)
        {
            number /= 10;
        }
        // A zero quotient means no digit at this place, so leading zeros stay hidden.
        if (number <= 0)
        {
            image.enabled = false;
            return;
        }
        else
        {
            image.enabled = true;
        }
        number %= 10;
        if (LastImage != number)
        {
            LastImage = number;
            image.sprite = Sp[LastImage];
        }
    }
}
