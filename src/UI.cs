using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hit counter. Counts each enemy once, when its Desflg turns true.
/// </summary>
public class UI : MonoBehaviour
{
    List<Enemy> knocked = new List<Enemy>();

    // Update is called once per frame
    void Update()
    {
        foreach (Enemy enemy in FindObjectsOfType<Enemy>())
        {
            if (enemy.Desflg && !knocked.Contains(enemy))
            {
                knocked.Add(enemy);
            }
        }
    }

    public int GetCombCount()
    {
        return knocked.Count;
    }
}
