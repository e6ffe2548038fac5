using UnityEngine;

/// <summary>
/// The player. HP starts at MaxHP when the scene starts; enemy attacks lower it.
/// </summary>
public class goriraController : MonoBehaviour
{
    const int MaxHP = 10;
    public static int HP;

    void Start()
    {
        HP = MaxHP;
    }
}
