/*
 * Gives derived components one-line access to their transform position and rotation, their
 * Rigidbody velocity and their RectTransform size. Two static helpers load a prefab and
 * instantiate it. Each property reads or writes one part of the underlying Unity value, so
 * subclasses can write X += 1 or SZ = 5 without handling vectors.
 */
using UnityEngine;
using System;

public class Base : MonoBehaviour {

    public float X
    {
        get { return transform.position.x; }
        // Position is a struct copy, so the setter reads the whole vector, changes one axis and
        // writes it back; assigning transform.position.x directly would not compile.
        set
        {
            var v = transform.position;
            v.x = value;
            transform.position = v;
        }
    }
    public float Y { get { return transform.position.y; } set { var v = transform.position; v.y = value; transform.position = v; } }
    public float Z { get { return transform.position.z; } set { var v = transform.position; v.z = value; transform.position = v; } }

    /// <summary>
    /// Each velocity accessor looks up the Rigidbody on every call and throws if the object has
    /// none; setters leave the other two axes unchanged.
    /// </summary>
    public float SX { get { var ri = GetComponent<Rigidbody>(); return ri.velocity.x; } set { var ri = GetComponent<Rigidbody>(); var v = ri.velocity; v.x = value; ri.velocity = v; } }
    public float SY { get { var ri = GetComponent<Rigidbody>(); return ri.velocity.y; } set { var ri = GetComponent<Rigidbody>(); var v = ri.velocity; v.y = value; ri.velocity = v; } }
    public float SZ { get { var ri = GetComponent<Rigidbody>(); return ri.velocity.z; } set { var ri = GetComponent<Rigidbody>(); var v = ri.velocity; v.z = value; ri.velocity = v; } }
    public Vector3 SVec { get { var ri = GetComponent<Rigidbody>(); return ri.velocity; } set { GetComponent<Rigidbody>().velocity = value; } }

    public Quaternion Rotate { get { return transform.rotation; } set { transform.rotation = value; } }

    public float WIDTH { get { var rt = GetComponent<RectTransform>(); return rt.sizeDelta.x; } set { var rt = GetComponent<RectTransform>(); var rts = rt.sizeDelta; rts.x = value; rt.sizeDelta = rts; } }
    public float HEIGHT { get { var rt = GetComponent<RectTransform>(); return rt.sizeDelta.y; } set { var rt = GetComponent<RectTransform>(); var rts = rt.sizeDelta; rts.y= value; rt.sizeDelta = rts; } }


    public static GameObject GetPrefab(GameObject prefab, string name)
    {
        GameObject obj = prefab;
        if (prefab == null)
        {
            // Falls back to Resources/Prefabs/ plus the name; the result is null if nothing is
            // found there or the asset is not a GameObject.
            obj = Resources.Load("Prefabs/" + name) as GameObject;
        }
        return obj;
    }

    public static T CreateInstance<T>(GameObject prefab, Vector3 p)
            where T : Base
    {
        GameObject obj = Instantiate(prefab, p, Quaternion.identity);
        // Returns null if the new instance has no T component.
        return obj.GetComponent<T>();
    }

    public void AdPosi(float dx, float dy, float dz)
    {
        X += dx;
        Y += dy;
        Z += dz;
    }
    public void SetPosi(float x, float y, float z)
    {
        Vector3 v = transform.position;
        v.Set(x, y, z);
        transform.position = v;
    }
}
