// Replaces NGUI's tools: NGUITools, NGUIMath, RealTime and BetterList<T>. Sounds play nothing.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    /// <summary>An instance of the prefab as the last child of parent, at its origin, on its layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    /// <summary>The T on go or on its nearest ancestor that has one.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : go.GetComponentInParent<T>();
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        return trans == null ? null : trans.GetComponentInParent<T>();
    }

    public static void PlaySound(AudioClip clip)
    {
    }

    public static void PlaySound(AudioClip clip, float volume, float pitch)
    {
    }

    public static void StopSound()
    {
    }

    /// <summary>The T on t (or, with parents, on its nearest ancestor that has one); unlike GetComponent it adds none to a blank layout.</summary>
    internal static T FindOwn<T>(Transform t, bool parents = true) where T : Component
    {
        for (; t != null; t = parents ? t.parent : null)
        {
            T[] found = t.GetComponents<T>();
            if (found.Length > 0) return found[0];
        }
        return null;
    }
}

public static class NGUIMath
{
    /// <summary>Where the pivot lies in a rectangle: (0, 0) bottom-left to (1, 1) top-right.</summary>
    internal static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
        return v;
    }

    /// <summary>
    /// Bounds of the active widgets under child, in the local space of relativeTo; an empty
    /// bounds at child's position when it has none.
    /// </summary>
    internal static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform child)
    {
        bool any = false;
        Bounds b = new Bounds(relativeTo.InverseTransformPoint(child.position), Vector3.zero);
        foreach (UIWidget w in child.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(corner);
                if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
                else b.Encapsulate(p);
            }
        }
        return b;
    }
}

public static class RealTime
{
    /// <summary>The frame's time, whatever the time scale.</summary>
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

/// <summary>A growing array; <c>size</c> is the count of items.</summary>
public class BetterList<T>
{
    T[] buffer = new T[8];

    public int size;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public void Add(T item)
    {
        if (size == buffer.Length) System.Array.Resize(ref buffer, size * 2);
        buffer[size++] = item;
    }

    public void Clear()
    {
        System.Array.Clear(buffer, 0, size);
        size = 0;
    }

    public bool Contains(T item)
    {
        return System.Array.IndexOf(buffer, item, 0, size) >= 0;
    }

    public bool Remove(T item)
    {
        int i = System.Array.IndexOf(buffer, item, 0, size);
        if (i < 0) return false;
        size--;
        System.Array.Copy(buffer, i + 1, buffer, i, size - i);
        buffer[size] = default(T);
        return true;
    }
}
