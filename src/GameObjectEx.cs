/*
 * Extension helpers for GameObject. They reset a transform to local identity, optionally
 * reparenting it and copying the parent's layer, and they look up components on the object or on a
 * named child, returning null when that child is absent.
 */
using UnityEngine;

public static class GameObjectEx
{
    #region Transform
    public static void ResetTransform(this GameObject go)
    {
        Transform t = go.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;

    }
    public static void ResetTransform(this GameObject go,GameObject parent)
    {
        Transform t = go.transform;
        // Setting parent keeps the world placement, so the local values below are reset afterwards
        // to put the object exactly at the parent's origin.
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }
    #endregion

    #region Child
    public static GameObject FindChild(this GameObject go,string name)
    {
        Transform t = go.transform.Find(name);
        
        return t ==null? null:t.gameObject;
    }
    #endregion
    /// <summary>
    /// Get component
    /// </summary>
    public static T Get<T>(this GameObject go) where T:Component
    {
        return go.GetComponent<T>();
    }
    public static T Get<T>(this GameObject go,string name) where T : Component
    {
        Transform t = go.transform.Find(name);
        return t == null ? null : t.GetComponent<T>();
    }
}
